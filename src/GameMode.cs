/*
 * Runs the match as a per-frame state machine. Starting keeps every HoverMotor component disabled
 * for three seconds, and Started enables them. Processing applies hits, fall-out resets and
 * eliminations until at most one ship is left. End writes the winner's name to PlayerPrefs and
 * loads the victory scene. Escape toggles Pause, which remembers the interrupted state and freezes
 * time until Unpause restores both.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameMode : MonoBehaviour {

	private enum GameState
	{
		Starting,
		Started,
		Processing,
		Pause,
		Unpause,
		End
	} ;
	
	//Variable du mode de jeu	
	private GameState state;
	private GameState pausedState;
	public int zKill= -8;			//Position minimale en dessous de laquelle on retire des points
	//Variable du joueur
	public GameObject[] playerList;
	private HoverMotor[] controllerList;

	private float timeStart;
	private bool gamePaused;
	private int nbPlayerAlive;
	public string winner=string.Empty;

	// Use this for initialization
	void Start () {
		playerList=null;
		state = GameState.Starting;
		// Calls countdown every second from now on to step the HUD countdown images;
		// StartCountDown ignores the calls once its counter drops below 1.
		InvokeRepeating("countdown", 0, 1);

	}
	
	private IEnumerator Countdown(int time){
		while (time > 0)
		{
			Debug.Log(time--);
			yield return new WaitForSeconds(1);
		}
		Debug.Log("Countdown Complete!");
		state = GameState.Started;
		AkSoundEngine.PostEvent("Play_Pouin_Bay",this.gameObject);
	}
	// Update is called once per frame
	void Update () {
		if(playerList == null){
			playerList = GameObject.FindGameObjectsWithTag("Player");
			nbPlayerAlive = playerList.Length;
		}
		if(controllerList==null){
			controllerList=FindObjectsOfType<HoverMotor>();
		}
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(state!=GameState.Pause){
				pauseGame(true);
			}else{
				pauseGame(false);
			}
		}
		switch(state){
			case GameState.Starting :
				setControlsActive(false);
				// timeStart is zero only before the first Starting frame, so the start time is
				// recorded once.
				if(timeStart == 0){
				   timeStart = Time.time;
				}
				if(Time.time - timeStart > 3){
					state = GameState.Started;
					AkSoundEngine.PostEvent("Play_Pouin_Bay",this.gameObject);
				}

				break;
			case GameState.Started :
				setControlsActive(true);
				state = GameState.Processing;
				break;
			case GameState.Processing :
				if(nbPlayerAlive<=1){
					state = GameState.End;
				}
				foreach(HoverMotor car in controllerList){
					if(car.health == 0 && car.gameObject.active){
						car.gameObject.SetActive(false);
						nbPlayerAlive--;
					}
					// A ship that falls below zKill without being hit loses one health and is put
					// back at the object named "Spawn" plus its playerID, upright and with zero
					// velocity.
					if(!car.isHitted){
						if(car.transform.position.y < zKill){
							car.health--;

							car.HUD.GetComponent<HUDManager>().refreshPV(car.health);
							car.resetAmmo();
							car.transform.position = GameObject.Find("Spawn" + car.playerID).transform.position;
							car.transform.rotation = Quaternion.identity;
							car.GetComponent<Rigidbody>().velocity = Vector3.zero;
						}
					}
					// Clearing inputEnabled makes this branch run once per hit, because input
					// stays off until the respawn coroutine turns it back on.
					if(car.isHitted && car.inputEnabled && car.gameObject.active){
						StartCoroutine(car.respawn());
						car.health--;
						car.HUD.GetComponent<HUDManager>().refreshPV(car.health);
						car.resetAmmo();
						car.inputEnabled=false;
					}
				}
				break;
			case GameState.Pause:
				Time.timeScale=0;
				break;
			case GameState.Unpause:
				Time.timeScale=1;
				state = pausedState;
				break;
			case GameState.End :
				setControlsActive(false);
				// If several players are still active, the last one in playerList becomes the
				// winner; if none are, winner keeps its previous value.
				foreach(GameObject player in playerList){
					if(player.active){
						winner =  player.transform.name;
					}
				}
				Debug.Log("GM : "+winner);
				PlayerPrefs.SetString("winner",winner);
				SceneManager.LoadScene("VictoryScreen");
				AkBankManager.UnloadBank("New_SoundBank");
				break;
		}
	}
	private void setControlsActive(bool b){
		foreach(HoverMotor car in controllerList){
			car.enabled=b;
		}
	}
	public void pauseGame(bool b){
		// The state is saved only when the game is not already paused, so a repeated pause call
		// cannot overwrite pausedState with Pause.
		if(b && state != GameState.Pause){
			pausedState = state;
			state = GameState.Pause;
		}else if(!b && state == GameState.Pause){
			state = GameState.Unpause;
		}
	}


	private void countdown(){
		GameObject.Find("HUDGlobal").GetComponent<StartCountDown>().decrementCounter();


	}
}
