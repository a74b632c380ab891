using UnityEngine;
using UnityEngine.UI;

public class RageControl : HoverMotor {

	/// <summary>
	/// The starting dashDistance is saved so an augmented dash can override it and have it put back
	/// later.
	/// </summary>
	private float defaultDashDistance;
	
	void Start() {
		defaultDashDistance = dashDistance;
		weapon = new AugmentedDash(gameObject); 
	}
	
	protected override void DashStart(GameObject target) {
		//On recupere la position initiale, on la stock pour pouvoir le comparer a la position actuelle dans DashDistance, la position initiale te permet de on le l endroit ou tu duhes te stop (quand tu atteinds la distance du dash)
		initialPosition = transform.position;
		
		//Normalized = nombre entre -1 et 1
		Vector3 direction = (target.transform.position - initialPosition).normalized;
		
		//Le nombre doit etêre entre -1 et 1 .normalized te permet d'avoir le nombre entre 1 et -1 
		direction = transform.InverseTransformDirection(direction);
		// Only the sideways part of the direction to the target is used, so this ship strafes
		// toward it.
		carRigidbody.AddRelativeForce(new Vector3(direction.x * dashPower , 0 , 0));
		dashStatus = 1;
	}
	
	public void LaunchAugmentedDash(GameObject target) {
		// Sets the stopping distance to the current gap, so the dash is braked about when it
		// reaches the target.
		dashDistance = Vector3.Distance(transform.position , target.transform.position);
		initialPosition = transform.position;
		
		Vector3 direction = (target.transform.position - initialPosition).normalized;
		direction = transform.InverseTransformDirection(direction);
		// Twice dashPower, along the full direction including height.
		carRigidbody.AddRelativeForce(direction * dashPower * 2f);
		dashStatus = 1;
	}
	
	protected override void DashDistanceCheck() {
		if(dashStatus == 1 && Vector3.Distance(initialPosition , transform.position) > dashDistance) {
			
			Vector3 velocity = transform.InverseTransformDirection(carRigidbody.velocity);
			velocity.y = 0;
			velocity.z = 0;
			// The sideways speed is braked while forward and vertical speed are kept.
			carRigidbody.AddRelativeForce(-velocity*200);
			dashStatus = 0;
			// After the dash ends, the distance goes back to the saved default.
			dashDistance = defaultDashDistance;
		}
	}
}
