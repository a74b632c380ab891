using UnityEngine;

public class ChildCollisionEvent : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision other) {
		// Forwards this child's collisions to the parent's HoverMotor, so this object must sit
		// directly under a ship that has one.
		transform.parent.GetComponent<HoverMotor>().childCollisionEnter(other);
	}
}
