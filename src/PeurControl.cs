/*
 * A ship whose weapon is a Shield and whose dash pushes it straight up.
 */
using UnityEngine;
using UnityEngine.UI;

public class PeurControl : HoverMotor {

	void Start() {
		weapon = new Shield(gameObject); 
	}
	
	protected override void DashStart(GameObject target) {
		initialPosition = transform.position;
		carRigidbody.AddRelativeForce(Vector3.up * dashPower);
		dashStatus = 1;
	}
	
}
