using UnityEngine;

public class ShootGauge : MonoBehaviour {

	[Range(0,1)]
	public float value;
	public GameObject player;
	private GameObject gauge;
	public float maxDist=20;
	// Use this for initialization
	void Start () {
		// Requires a child named Gauge and an object at path Player/Character.
		gauge = transform.FindChild("Gauge").gameObject;
		player=GameObject.Find("Player/Character");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
