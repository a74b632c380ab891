using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests {

	[Fact]
	public void SpaceOnTheTitleLoadsTheGame() {
		World.load("Title");
		Input.held.Add("Space");
		World.frames(1);
		Assert.NotNull(GameObject.Find("HUDGlobal"));
		Assert.Equal(new[] { "New_SoundBank" }, AkBankManager.unloaded);
	}

	[Fact]
	public void CountdownShowsThreeTwoOneThenTheShipsGo() {
		World.load("Game");
		string shown() => string.Join(",", Object.FindObjectsOfType<Image>().Where(i => i.enabled).Select(i => i.name));
		World.frames(25);
		Assert.Equal("3", shown());
		World.frames(50);
		Assert.Equal("2", shown());
		World.frames(50);
		Assert.Equal(("1", false), (shown(), World.ship(1).enabled));
		World.frames(28);
		Assert.Equal(("", true), (shown(), World.ship(1).enabled));
		Assert.Single(AkSoundEngine.posted, "Play_Pouin_Bay");
	}

	[Fact]
	public void HitOrFallCostsALifeAndSendsTheShipBack() {
		World.play();
		HoverMotor ship = World.ship(1);
		Vector3 spawn = GameObject.Find("Spawn1").transform.position;
		ship.gameObject.SendMessage("OnTriggerEnter", GameObject.Find("Crystal").GetComponent<Collider>());
		ship.gameObject.SendMessage("setHitted");
		ship.transform.position = new Vector3(0, 20, 0);
		ship.transform.Rotate(Vector3.up * 90);
		World.frames(1);
		Transform pv = GameObject.Find("HUD1/Canvas/PV").transform;
		Assert.Equal((2, false, 0f), (ship.health, ship.inputEnabled, World.hud<Slider>(1, "Ammo").value));
		Assert.Equal(new[] { false, true, true }, Enumerable.Range(0, 3).Select(i => pv.GetChild(i).gameObject.activeSelf));
		World.frames(140);
		Assert.False(ship.inputEnabled);
		World.frames(12);
		Assert.True(ship.inputEnabled && Vector3.Distance(ship.transform.position, spawn) < 0.5f);
		Assert.Equal(Quaternion.identity, ship.transform.rotation);
		ship.gameObject.SendMessage("setHitted");
		World.frames(1);
		ship.transform.position = new Vector3(0, -9, 0);
		ship.gameObject.SendMessage("OnParticleCollision", GameObject.Find("Player2/Mines"));
		World.frames(152);
		Assert.Equal((1, false), (ship.health, ship.isHitted));
		ship.health = 2;
		ship.transform.position = new Vector3(0, -9, 0);
		ship.transform.Rotate(Vector3.up * 90);
		World.frames(1);
		Assert.Equal((1, spawn, Vector3.zero, Quaternion.identity), (ship.health, ship.transform.position, ship.GetComponent<Rigidbody>().velocity, ship.transform.rotation));
		ship.health = 0;
		World.frames(1);
		Assert.False(ship.gameObject.activeSelf);
	}

	[Fact]
	public void LastShipLeftWins() {
		World.play();
		foreach(int id in new[] { 1, 2, 4 }) {
			World.ship(id).health = 0;
		}
		World.frames(3);
		Assert.Equal("Player3", PlayerPrefs.GetString("winner"));
		Assert.NotNull(GameObject.Find("VictoryScreen"));
		Assert.Equal(new[] { "New_SoundBank" }, AkBankManager.unloaded);
	}

	[Fact]
	public void EscapePausesAndResumes() {
		void escape() {
			Input.held.Add("Escape");
			World.frames(1);
			Input.held.Remove("Escape");
			World.frames(1);
		}
		World.load("Game");
		escape();
		escape();
		World.frames(160);
		Assert.True(World.ship(1).enabled);
		Transform ship = World.ship(1).transform;
		escape();
		Vector3 at = ship.position;
		World.frames(20);
		Assert.Equal((0f, at), (Time.timeScale, ship.position));
		escape();
		World.frames(5);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotEqual(at, ship.position);
	}

	[Fact]
	public void VictoryScreenShowsTheWinnerOnly() {
		bool[] shown(string winner) {
			PlayerPrefs.SetString("winner", winner);
			World.load("VictoryScreen");
			World.frames(1);
			Transform screen = GameObject.Find("VictoryScreen").transform;
			return Enumerable.Range(0, 4).Select(i => screen.GetChild(i).gameObject.activeSelf).ToArray();
		}
		Assert.Equal(new[] { false, false, true, false }, shown("Player3"));
		Assert.Equal(new[] { false, false, false, false }, shown("Nobody"));
		Input.held.Add("Space");
		World.frames(1);
		Assert.NotNull(GameObject.Find("HUDGlobal"));
		Assert.Equal(new[] { "New_SoundBank" }, AkBankManager.unloaded);
	}
}
