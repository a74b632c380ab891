using UnityEngine;

public class TriggerWwiseEvent : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Space posts the pan event on this object.
		if(Input.GetKeyUp(KeyCode.Space))
		{
			AkSoundEngine.PostEvent("pan", this.gameObject);
		}
	}
}
