/*
 * Shows the winner that GameMode saved under the "winner" key by activating the matching player
 * object; any other name, including an empty one, activates nothing. Space loads the "Game" scene.
 */
using UnityEngine;

public class SelectVictoryScreen : MonoBehaviour {
    public GameObject Player1;
    public GameObject Player2;
    public GameObject Player3;
    public GameObject Player4;
    // Use this for initialization
    void Start () {
		string winner= PlayerPrefs.GetString("winner");
		Debug.Log(winner);
		switch(winner){
			case "Player1":
				Player1.SetActive(true);
				break;
			case "Player2":
				Player2.SetActive(true);
				break;
			case "Player3":
				Player3.SetActive(true);
				break;
			case "Player4":
				Player4.SetActive(true);
				break;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKey(KeyCode.Space)){
			UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
			AkBankManager.UnloadBank("New_SoundBank");
		}

	}
}
