/*
 * Exercises ship behaviour in the Game scene through xunit facts, each starting past the countdown
 * with World.play. Each test drives ships by writing Input.axes and Input.held, or by sending
 * collision, trigger and particle messages straight to their objects. It then steps frames and
 * reads back rigidbody velocities, HUD sliders and texts, and the events and RTPC values recorded
 * by AkSoundEngine. Engine state is static, so each test relies on World.load clearing input and
 * sound records. Within a test, later assertions build on the state its earlier steps left behind.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShipTests {

	[Fact]
	public void HoverLiftsInProportionWithinHoverHeight() {
		World.play();
		HoverMotor ship = World.ship(1);
		Rigidbody body = ship.GetComponent<Rigidbody>();
		// Places the ship at the given height plus a 0.5 offset, zeroes its velocity and steps one
		// frame, so the returned vertical velocity is what one step alone produced.
		float climb(float height) {
			ship.transform.position = new Vector3(0, 0.5f + height, 0);
			body.velocity = Vector3.zero;
			World.frames(1);
			return body.velocity.y;
		}
		Assert.True(climb(ship.hoverHeight + 1) < 0);
		// The velocity after a step is scaled by one minus drag times the fixed step; for example,
		// drag 1 with a 0.02 step keeps 0.98 of it.
		float damping = 1 - body.drag * Time.fixedDeltaTime;
		// Subtracting the above-height result removes what both cases share and leaves the lift.
		// At half the hover height this is half of hoverForce over one step: hoverForce 10, step
		// 0.02 and no drag give 0.1, compared to three decimals.
		Assert.Equal(ship.hoverForce / 2 * Time.fixedDeltaTime * damping, climb(ship.hoverHeight / 2) - climb(ship.hoverHeight + 1), 3);
	}

	[Fact]
	public void DriveTurnAndStraffFollowInputWhileItIsOn() {
		World.play();
		HoverMotor ship = World.ship(1);
		Rigidbody body = ship.GetComponent<Rigidbody>();
		Input.axes["Vertical1"] = 1;
		World.frames(10);
		// Full forward input for ten frames must give forward speed with almost no sideways drift.
		Assert.True(body.velocity.z > 1 && Mathf.Abs(body.velocity.x) < 0.01f);
		// The speed RTPC must stay within ten percent either side of the actual speed.
		Assert.InRange(AkSoundEngine.rtpc["Vitesse_1"], body.velocity.magnitude * 0.9f, body.velocity.magnitude * 1.1f);
		Input.axes.Clear();
		Input.axes["Horizontal1"] = 1;
		World.frames(10);
		// A quaternion y component above 0.1 shows the ship turned about the up axis.
		Assert.True(ship.transform.rotation.y > 0.1f);
		Input.axes.Clear();
		Input.axes["Straff1"] = 1;
		body.velocity = Vector3.zero;
		World.frames(1);
		// Straff is checked in local space, so the turn from the previous step does not affect it.
		Assert.True(ship.transform.InverseTransformDirection(body.velocity).x > 0.1f);
		// With inputEnabled false, forward and turn input must leave horizontal velocity at zero
		// and the heading unchanged; y is not compared, so vertical motion may still occur.
		ship.inputEnabled = false;
		body.velocity = Vector3.zero;
		Quaternion heading = ship.transform.rotation;
		Input.axes["Vertical1"] = Input.axes["Horizontal1"] = 1;
		World.frames(10);
		Assert.Equal((0f, 0f, heading), (body.velocity.x, body.velocity.z, ship.transform.rotation));
	}

	[Fact]
	public void BoostDoublesForwardPushWhileFuelLasts() {
		World.play();
		// Ship 2 gets the same forward input without boost and is the reference speed.
		Rigidbody boosted = World.ship(1).GetComponent<Rigidbody>(), plain = World.ship(2).GetComponent<Rigidbody>();
		Slider gauge = World.hud<Slider>(1, "BoostSlider");
		Input.axes["Vertical1"] = Input.axes["Vertical2"] = 1;
		Input.held.Add("Boost1");
		World.frames(50);
		Assert.Equal(2, boosted.velocity.z / plain.velocity.z, 2);
		// Holding boost for 50 frames lowers the gauge to 0.98; releasing it for the next 50 lets
		// it climb back to 0.99.
		Assert.Equal(0.98f, gauge.value, 3);
		Input.held.Clear();
		World.frames(50);
		Assert.Equal(0.99f, gauge.value, 3);
		Input.held.Add("Boost1");
		// With boost held and full reverse input, ten frames from rest must leave forward velocity
		// at zero to three decimals.
		Input.axes["Vertical1"] = -1;
		World.frames(1);
		boosted.velocity = Vector3.zero;
		World.frames(10);
		Assert.Equal(0, boosted.velocity.z, 3);
	}

	[Fact]
	public void RamPushesAndALargeSpeedGapHitsTheSlowerShip() {
		World.play();
		HoverMotor fast = World.ship(1), slow = World.ship(2);
		Rigidbody fastBody = fast.GetComponent<Rigidbody>(), slowBody = slow.GetComponent<Rigidbody>();
		// The contact point is one unit to the left of the slow ship, and the collision must push
		// the slow ship along +x faster than 10.
		fast.gameObject.SendMessage("OnCollisionEnter", new Collision(slow.gameObject, slow.transform.position - Vector3.right));
		Assert.Contains("Play_SFX_vaisseaux_01_collision_intensite", AkSoundEngine.posted);
		Assert.True(slowBody.velocity.x > 10);
		// Simulates the ships separating: the slow ship is at rest and the fast one moves forward
		// at the given gap, and both receive OnCollisionExit.
		void part(float gap) {
			slowBody.velocity = Vector3.zero;
			fastBody.velocity = Vector3.forward * gap;
			fast.gameObject.SendMessage("OnCollisionExit", new Collision(slow.gameObject, Vector3.zero));
			slow.gameObject.SendMessage("OnCollisionExit", new Collision(fast.gameObject, Vector3.zero));
		}
		// A gap one below diffVelocity must mark no one hit and show no announcement on either
		// HUD.
		part(fast.diffVelocity - 1);
		Assert.Equal((false, null, null), (slow.isHitted, World.annonce(1), World.annonce(2)));
		// A gap well above diffVelocity marks only the slower ship hit, frees all its rigidbody
		// constraints and writes an announcement on both HUDs.
		part(fast.diffVelocity + 15);
		Assert.Equal((true, false, RigidbodyConstraints.None), (slow.isHitted, fast.isHitted, slowBody.constraints));
		Assert.Equal(("Player2 Detruit", "Detruit par Player1"), (World.annonce(1), World.annonce(2)));
	}

	[Fact]
	public void ChildColliderContactIsHandledByItsShip() {
		World.play();
		GameObject wing = World.child(GameObject.Find("Player1"), "Wing");
		// The component is added to a child object, and a collision sent to that child must still
		// post the ship's collision sound.
		wing.AddComponent<ChildCollisionEvent>();
		wing.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("Player2"), Vector3.zero));
		Assert.Contains("Play_SFX_vaisseaux_01_collision_intensite", AkSoundEngine.posted);
	}

	[Fact]
	public void ShipTriggerStartsOneDashInTheShipsDirection() {
		World.play();
		// A tagged trigger collider, moved five units to the right of each ship before it is sent.
		Collider trigger = new GameObject("Trigger") { tag = "Ship" }.AddComponent<Collider>();
		trigger.isTrigger = true;
		Vector3 dash(int id) {
			Rigidbody body = World.ship(id).GetComponent<Rigidbody>();
			Vector3 before = body.velocity;
			trigger.transform.position = body.transform.position + Vector3.right * 5;
			body.gameObject.SendMessage("OnTriggerEnter", trigger);
			return body.velocity - before;
		}
		// Although the trigger always sits on +x, each ship dashes along its own direction: ship 1
		// +z, ship 2 -z, ship 3 +y and ship 4 +x.
		Assert.True(dash(1).z > 1 && dash(2).z < -1 && dash(3).y > 1 && dash(4).x > 1);
		// A second trigger while ship 4 is still dashing adds nothing, so only four dash sounds
		// are posted.
		Assert.Equal(Vector3.zero, dash(4));
		Assert.Equal(4, AkSoundEngine.posted.Count(e => e == "Play_SFX_vaisseaux_dash"));
		// After 20 frames, ship 4's dash has faded below 1 and a new trigger starts another.
		World.frames(20);
		Rigidbody rage = World.ship(4).GetComponent<Rigidbody>();
		Assert.True(rage.velocity.x < 1);
		Assert.True(dash(4).x > 1);
	}

	[Fact]
	public void FireUsesEachShipsWeaponWhileItHasAmmo() {
		World.play();
		ParticleSystem plasma = GameObject.Find("Player1/Plasma").GetComponent<ParticleSystem>();
		ParticleSystem mines = GameObject.Find("Player2/Mines").GetComponent<ParticleSystem>();
		GameObject shield = World.ship(3).transform.FindChild("Shield").gameObject;
		Rigidbody rage = World.ship(4).GetComponent<Rigidbody>();
		World.ship(2).transform.position = new Vector3(10, 3, 0);
		Input.held.UnionWith(new[] { "Fire1", "Fire2", "Fire3", "Fire4" });
		World.frames(1);
		// Fire is held before any ammo exists, so no weapon may act yet.
		Assert.Equal((false, 0, false), (plasma.emission.enabled, mines.emitted, shield.activeSelf));
		for(int id = 1; id <= 4; id++) {
			// Each ship touches the crystal to receive ammo before the next frame fires.
			World.ship(id).gameObject.SendMessage("OnTriggerEnter", GameObject.Find("Crystal").GetComponent<Collider>());
		}
		float before = rage.velocity.z;
		World.frames(1);
		Assert.Equal((true, 1, true), (plasma.emission.enabled, mines.emitted, shield.activeSelf));
		// Ship 4's weapon pushes it back along z by more than 5 in a single frame.
		Assert.True(rage.velocity.z - before < -5);
		// One shot leaves ship 1's ammo gauge at 0.9.
		Assert.Equal(0.9f, World.hud<Slider>(1, "Ammo").value, 3);
		Input.held.Clear();
		World.frames(1);
		Assert.False(plasma.emission.enabled);
		// The shield turns off on its own within 150 frames after fire is released.
		World.frames(150);
		Assert.False(shield.activeSelf);
	}

	[Fact]
	public void CrystalRefillsAndComesBackAfterItsCoolDown() {
		World.play();
		GameObject crystal = GameObject.Find("Crystal");
		GameObject ship = GameObject.Find("Player1");
		// The pickup is sent from both sides, to the ship and to the crystal.
		ship.SendMessage("OnTriggerEnter", crystal.GetComponent<Collider>());
		crystal.SendMessage("OnTriggerEnter", ship.GetComponent<Collider>());
		World.frames(1);
		Assert.Equal(1f, World.hud<Slider>(1, "Ammo").value);
		Assert.False(crystal.GetComponent<MeshRenderer>().enabled || crystal.GetComponent<BoxCollider>().enabled);
		// Steps coolDown times 50 frames plus one; for example, a coolDown of 3 gives 151 steps.
		// The crystal must then be visible and solid again at one of the CrystalRespawn positions.
		World.frames(crystal.GetComponent<CrystalBehaviour>().coolDown * 50 + 1);
		Assert.True(crystal.GetComponent<MeshRenderer>().enabled && crystal.GetComponent<BoxCollider>().enabled);
		Assert.Contains(crystal.transform.position, GameObject.FindGameObjectsWithTag("CrystalRespawn").Select(r => r.transform.position));
	}

	[Fact]
	public void AnotherShipsParticlesHitAShipOnce() {
		World.play();
		HoverMotor ship = World.ship(1);
		// A ship's own plasma must not hit it. Another ship's mines hit it once, fling it faster
		// than 10 and name the shooter. A repeat hit posts no second explosion.
		ship.gameObject.SendMessage("OnParticleCollision", GameObject.Find("Player1/Plasma"));
		Assert.False(ship.isHitted);
		ship.gameObject.SendMessage("OnParticleCollision", GameObject.Find("Player2/Mines"));
		Assert.True(ship.isHitted && ship.GetComponent<Rigidbody>().velocity.magnitude > 10);
		Assert.Equal("Detruit par Player2", World.annonce(1));
		ship.gameObject.SendMessage("OnParticleCollision", GameObject.Find("Player2/Mines"));
		Assert.Single(AkSoundEngine.posted, "Play_Explosion_mine_01");
	}
}
