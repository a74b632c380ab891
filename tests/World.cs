/*
 * Helpers for the tests that reset the static engine, load scenes, step frames, find ships and HUD
 * elements by name, and create child objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class World {

	public static void load(string scene) {
		Program.register();
		// Registers a scene with no content so that weapon tests can load a bare world.
		SceneManager.scenes["Empty"] = delegate { };
		Time.timeScale = 1;
		// Input and sound records persist between tests, so each load clears them first.
		Input.held.Clear();
		Input.axes.Clear();
		AkSoundEngine.posted.Clear();
		AkBankManager.unloaded.Clear();
		Engine.Load(scene);
	}

	public static void frames(int count) {
		for(int i = 0; i < count; i++) {
			Engine.Step();
		}
	}

	// The Game scene once its countdown is over.
	public static void play() {
		load("Game");
		frames(160);
	}

	public static HoverMotor ship(int id) {
		// Ships are named Player followed by their id, which is 1 to 4 in these tests.
		return GameObject.Find("Player" + id).GetComponent<HoverMotor>();
	}

	public static T hud<T>(int id, string path) {
		// HUD objects are named HUD followed by the id, and paths are resolved below their Canvas.
		return GameObject.Find("HUD" + id + "/Canvas/" + path).GetComponent<T>();
	}

	public static string annonce(int id) {
		return hud<Text>(id, "Annonce/Background/Text").text;
	}

	public static GameObject child(GameObject parent, string name) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		return g;
	}
}
