/*
 * A ship whose weapon is a MineDropper and whose dash pushes it backward.
 */
using UnityEngine;
using UnityEngine.UI;

public class LacheControl : HoverMotor {

	void Start() {
		weapon = new MineDropper(gameObject); 
	}
	
	protected override void DashStart(GameObject target) {
		initialPosition = transform.position;
		carRigidbody.AddRelativeForce(Vector3.back * dashPower);
		dashStatus = 1;
	}
	
}
