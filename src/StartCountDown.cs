/*
 * Steps the start countdown images under "Canvas", one step per decrementCounter call, which
 * GameMode makes once per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartCountDown : MonoBehaviour {
	
	private int counter;
	// Use this for initialization
	void Start () {
		// Starts at 5 so the first decrement reaches 4 and shows the 3 image.
		counter = 5;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void decrementCounter(){
		counter--;

		// Traced from 5: the first call shows image 3; the next hides 3 and shows 2; the next
		// hides 3 and 2 and shows 1; the next hides 3, 2, 1 and go. Counters below 1 match no
		// case.
		switch(counter){
			case 4:
				transform.FindChild("Canvas/"+(counter-1)).GetComponent<Image>().enabled=true;
				break;
			case 3:
				transform.FindChild("Canvas/"+counter).GetComponent<Image>().enabled=false;
				transform.FindChild("Canvas/"+(counter-1)).GetComponent<Image>().enabled=true;
				break;
			case 2:
				transform.FindChild("Canvas/"+(counter+1)).GetComponent<Image>().enabled=false;
				transform.FindChild("Canvas/"+counter).GetComponent<Image>().enabled=false;
				transform.FindChild("Canvas/1").GetComponent<Image>().enabled=true;
				break;
			case 1:
				transform.FindChild("Canvas/"+(counter+2)).GetComponent<Image>().enabled=false;
				transform.FindChild("Canvas/"+(counter+1)).GetComponent<Image>().enabled=false;
				transform.FindChild("Canvas/"+counter).GetComponent<Image>().enabled=false;
				transform.FindChild("Canvas/go").GetComponent<Image>().enabled=false;
				break;
		}

    }
}
