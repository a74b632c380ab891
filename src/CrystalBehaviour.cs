/*
 * Places the pickup at a random "CrystalRespawn"-tagged object at start; when a "Player"-tagged
 * collider enters it, it hides its mesh and collider, then after coolDown seconds moves to a fresh
 * random spawn and shows again.
 */
using System.Collections;

using UnityEngine;

public class CrystalBehaviour : MonoBehaviour {


   public int coolDown = 10;

	void Start () {
		GameObject[] respawns = GameObject.FindGameObjectsWithTag("CrystalRespawn");
		// Random.Range with ints excludes the upper bound, so the index runs from 0 to
		// respawns.Length - 1.
		int random = Random.Range(0,respawns.Length);
		transform.position = respawns[random].transform.position;
	}
	void OnTriggerEnter(Collider other){
		if(other.transform.tag == "Player"){	
			hide();
		}
	}
	private void hide(){
		GetComponent<MeshRenderer>().enabled = false;
		GetComponent<BoxCollider>().enabled=false;
		StartCoroutine(RespawnCoroutine());
	}

	public IEnumerator RespawnCoroutine()
	{
		yield return new WaitForSeconds(coolDown);
		GameObject[] respawns = GameObject.FindGameObjectsWithTag("CrystalRespawn");
		int random = Random.Range(0,respawns.Length);
		transform.position = respawns[random].transform.position;
		GetComponent<MeshRenderer>().enabled = true;
		GetComponent<BoxCollider>().enabled=true;
	}
}
