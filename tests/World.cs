using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class World {

	public static void load(string scene) {
		SceneManager.scenes["Empty"] = delegate { };
		Time.timeScale = 1;
		Input.held.Clear();
		Input.axes.Clear();
		AkSoundEngine.posted.Clear();
		Engine.Load(scene);
	}

	public static void frames(int count) {
		for(int i = 0; i < count; i++) {
			Engine.Step();
		}
	}

	public static GameObject child(GameObject parent, string name) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		return g;
	}
}
