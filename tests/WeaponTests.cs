/*
 * Tests weapons in isolation on a bare object in the Empty scene. Time.time is advanced by hand
 * past each weapon's delay, and the tests read the ammo and the emitted count or emission state of
 * a named child particle system.
 */
using UnityEngine;
using Xunit;

public class WeaponTests {

	[Fact]
	public void AmmoIsUsedOncePerDelayAndRefilledOrEmptied() {
		World.load("Empty");
		GameObject ship = new GameObject("Ship");
		ParticleSystem mines = World.child(ship, "Mines").AddComponent<ParticleSystem>();
		Weapon weapon = new MineDropper(ship);
		weapon.fire();
		// Firing before addAmmo emits nothing.
		Assert.Equal(0, mines.emitted);
		weapon.addAmmo();
		weapon.fire();
		weapon.fire();
		// Two fires within one delay use a single charge, so addAmmo must have given three.
		Assert.Equal((2, 1), (weapon.ammo, mines.emitted));
		Time.time += weapon.delay;
		weapon.fire();
		Assert.Equal(1, weapon.ammo);
		weapon.resetAmmo();
		Time.time += weapon.delay;
		weapon.fire();
		Assert.Equal((0, 2), (weapon.ammo, mines.emitted));
	}

	[Fact]
	public void PlasmaBurnsOutWhenEmpty() {
		World.load("Empty");
		GameObject ship = new GameObject("Ship");
		ParticleSystem plasma = World.child(ship, "Plasma").AddComponent<ParticleSystem>();
		Weapon gun = new PlasmaGun(ship);
		gun.addAmmo();
		// Each loop pass advances time by one delay, so every fire counts until maxAmmo is spent.
		for(int i = 0; i < gun.maxAmmo; i++, Time.time += gun.delay) {
			gun.fire();
			Assert.True(plasma.emission.enabled);
		}
		gun.fire();
		Assert.False(plasma.emission.enabled);
	}

	[Fact]
	public void AugmentedDashWithoutTargetKeepsItsAmmo() {
		World.load("Empty");
		GameObject ship = new GameObject("Ship") { tag = "Player" };
		ship.AddComponent<Rigidbody>();
		ship.AddComponent<RageControl>();
		Weapon dash = new AugmentedDash(ship);
		dash.addAmmo();
		dash.fire();
		// With no other ship to aim at, the dash keeps all three charges.
		Assert.Equal(3, dash.ammo);
	}
}
