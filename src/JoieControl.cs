 /*
  * A ship whose weapon is a PlasmaGun and whose dash pushes it forward; releasing fire turns off
  * emission on every child particle system, and the HUD ammo display is refreshed every frame.
  */
 using UnityEngine;
using UnityEngine.UI;


public class JoieControl : HoverMotor {
	
	void Start() {
		weapon = new PlasmaGun(gameObject); 
	}
	
	protected override void DashStart(GameObject target) {
		initialPosition = transform.position;
		carRigidbody.AddRelativeForce(Vector3.forward * dashPower);
		dashStatus = 1;
	}
	
	protected override void Update() {
		base.Update();
		if(Input.GetButtonUp("Fire" + playerID)==true && inputEnabled){ //desactivation des particule de plasmagun

				ParticleSystem[] liste=gameObject.GetComponentsInChildren<ParticleSystem>();

				foreach(ParticleSystem particle in liste)
				{
					ParticleSystem.EmissionModule module = particle.emission;
					module.enabled=false;
				}
		}    
		HUD.GetComponent<HUDManager>().refreshAmmo(weapon.ammo,weapon.maxAmmo);
		
	}	
}
