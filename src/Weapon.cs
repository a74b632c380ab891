using UnityEngine;

/// <summary>
/// A ship's weapon. A ship starts with no ammo; fire() comes every frame while Fire is held, so each
/// use waits delay seconds after the last.
/// </summary>
public abstract class Weapon {

	protected GameObject ship;
	public int ammo;
	public int maxAmmo;
	public float delay = 0.5f;
	protected float nextFire;

	public Weapon(GameObject ship, int maxAmmo) {
		this.ship = ship;
		this.maxAmmo = maxAmmo;
	}

	public virtual void fire() {
		if(ammo > 0 && Time.time >= nextFire && shoot()) {
			ammo--;
			nextFire = Time.time + delay;
		}
	}

	// Returns false when there was nothing to fire at, so no ammo is used.
	protected abstract bool shoot();

	public void addAmmo() {
		ammo = maxAmmo;
	}

	public void resetAmmo() {
		ammo = 0;
	}
}
