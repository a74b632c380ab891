using UnityEngine;

public class MineDropper : Weapon {

	public MineDropper(GameObject ship) : base(ship, 3) {
	}

	// A mine is one particle; it hits other ships through HoverMotor.OnParticleCollision.
	protected override bool shoot() {
		ship.GetComponentsInChildren<ParticleSystem>()[0].Emit(1);
		return true;
	}
}
