// Plays the engine's part: makes the scenes' objects, reads lines "<frames> <held>..." from standard
// input, steps the frames and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {

	public static void Main() {
		register();
		Engine.Load("Title");
		string line;
		while((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0) continue;
			Input.held.Clear();
			Input.axes.Clear();
			foreach(string word in words.Skip(1)) {
				string[] axis = word.Split('=');
				if(axis.Length > 1) Input.axes[axis[0].Replace('_', ' ')] = float.Parse(axis[1], CultureInfo.InvariantCulture);
				else Input.held.Add(word);
			}
			for(int i = int.Parse(words[0]); i > 0; i--) Engine.Step();
			show();
		}
	}

	public static void register() {
		scene("Title", () => make("Title").AddComponent<StartGame>());
		scene("Game", game);
		scene("VictoryScreen", victory);
	}

	static void scene(string name, Action build) {
		SceneManager.scenes[name] = () => {
			Console.WriteLine("-- scene " + name);
			build();
		};
	}

	static GameObject make(string name, GameObject parent = null, string tag = "Untagged") {
		GameObject g = new GameObject(name) { tag = tag };
		if(parent) g.transform.parent = parent.transform;
		return g;
	}

	static void game() {
		make("GameMode").AddComponent<GameMode>();
		GameObject hud = make("HUDGlobal");
		hud.AddComponent<StartCountDown>();
		GameObject canvas = make("Canvas", hud);
		foreach(string image in new[] { "3", "2", "1", "go" }) make(image, canvas).AddComponent<Image>().enabled = false;
		make("Ground").AddComponent<BoxCollider>().size = new Vector3(60, 1, 60);
		make("CrystalRespawn", null, "CrystalRespawn").transform.position = new Vector3(-5, 1, 0);
		make("CrystalRespawn", null, "CrystalRespawn").transform.position = new Vector3(5, 1, 0);
		GameObject crystal = make("Crystal", null, "Ammo");
		crystal.AddComponent<MeshRenderer>();
		crystal.AddComponent<BoxCollider>().isTrigger = true;
		crystal.AddComponent<CrystalBehaviour>();
		make("Plasma", ship<JoieControl>(1, new Vector3(-10, 1, -10))).AddComponent<ParticleSystem>();
		make("Mines", ship<LacheControl>(2, new Vector3(10, 1, -10))).AddComponent<ParticleSystem>();
		hidden(ship<PeurControl>(3, new Vector3(-10, 1, 10)), "Shield");
		ship<RageControl>(4, new Vector3(10, 1, 10));
		GameObject camera = make("Main Camera");
		camera.transform.position = new Vector3(0, 10, -30);
		camera.AddComponent<OrbitCamera>().target = GameObject.Find("Player1").transform;
	}

	static GameObject ship<T>(int id, Vector3 spawn) where T : HoverMotor, new() {
		make("Spawn" + id).transform.position = spawn;
		GameObject ship = make("Player" + id, null, "Player");
		ship.transform.position = spawn;
		Rigidbody body = ship.AddComponent<Rigidbody>();
		body.mass = 5;
		body.drag = 2;
		body.constraints = RigidbodyConstraints.FreezeRotation;
		ship.AddComponent<BoxCollider>().size = new Vector3(2, 1, 3);
		T motor = ship.AddComponent<T>();
		motor.playerID = id;
		motor.HUD = make("HUD" + id);
		GameObject canvas = make("Canvas", motor.HUD);
		icons(make("PV", canvas), true);
		GameObject ammo = make("Ammo", canvas);
		if(motor is JoieControl) ammo.AddComponent<Slider>();
		else icons(ammo, false);
		GameObject background = make("Background", make("Annonce", canvas));
		background.AddComponent<Animation>();
		make("Text", background).AddComponent<Text>();
		make("BoostSlider", canvas).AddComponent<Slider>().value = 1;
		motor.HUD.AddComponent<HUDManager>();
		return ship;
	}

	static void icons(GameObject parent, bool lit) {
		for(int i = 0; i < 3; i++) make("Icon" + i, parent).SetActive(lit);
	}

	static GameObject hidden(GameObject parent, string name) {
		GameObject g = make(name, parent);
		g.SetActive(false);
		return g;
	}

	static void victory() {
		GameObject root = make("VictoryScreen");
		SelectVictoryScreen screen = root.AddComponent<SelectVictoryScreen>();
		screen.Player1 = hidden(root, "Player1");
		screen.Player2 = hidden(root, "Player2");
		screen.Player3 = hidden(root, "Player3");
		screen.Player4 = hidden(root, "Player4");
	}

	static int lit(Transform icons) {
		return Enumerable.Range(0, 3).Count(i => icons.GetChild(i).gameObject.activeSelf);
	}

	static void show() {
		foreach(HoverMotor ship in UnityEngine.Object.FindObjectsOfType<HoverMotor>().OrderBy(s => s.playerID)) {
			Transform canvas = ship.HUD.transform.FindChild("Canvas");
			Slider ammo = canvas.FindChild("Ammo").GetComponent<Slider>();
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} at {1} lives {2} ammo {3} boost {4:0.00} \"{5}\"",
				ship.name, ship.transform.position, lit(canvas.FindChild("PV")), ammo ? ammo.value.ToString("0.0", CultureInfo.InvariantCulture) : lit(canvas.FindChild("Ammo")).ToString(),
				canvas.FindChild("BoostSlider").GetComponent<Slider>().value, canvas.FindChild("Annonce/Background/Text").GetComponent<Text>().text));
		}
		foreach(Image image in UnityEngine.Object.FindObjectsOfType<Image>().Where(i => i.enabled)) Console.WriteLine("countdown " + image.name);
		foreach(SelectVictoryScreen screen in UnityEngine.Object.FindObjectsOfType<SelectVictoryScreen>()) {
			foreach(GameObject winner in new[] { screen.Player1, screen.Player2, screen.Player3, screen.Player4 }.Where(p => p.activeSelf)) Console.WriteLine("winner shown " + winner.name);
		}
	}
}
