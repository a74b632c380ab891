using UnityEngine;

public class PlasmaGun : Weapon {

	public PlasmaGun(GameObject ship) : base(ship, 10) {
	}

	public override void fire() {
		base.fire();
		// The last shot burns out once its delay is over.
		if(ammo == 0 && Time.time >= nextFire) {
			setEmission(false);
		}
	}

	protected override bool shoot() {
		setEmission(true);
		return true;
	}

	private void setEmission(bool enabled) {
		foreach(ParticleSystem particle in ship.GetComponentsInChildren<ParticleSystem>()) {
			ParticleSystem.EmissionModule module = particle.emission;
			module.enabled = enabled;
		}
	}
}
