using UnityEngine;

public class StartGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Space)){
			UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
			// Space starts the game scene and unloads the sound bank.
			AkBankManager.UnloadBank("New_SoundBank");
		}
	}
}
