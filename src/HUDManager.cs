/*
 * Shows one ship's health, ammo and kill or loss announcements on children found by name under
 * "Canvas"; those lookups happen in Start, so the refresh and announce methods rely on Start
 * having run.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HUDManager : MonoBehaviour {
	
	private Transform canvas;
	private Transform pv;
	private Transform ammo;
	private Transform annonce;
	// Use this for initialization
	void Start () {
		canvas = transform.FindChild("Canvas");
		pv = canvas.FindChild("PV");

		ammo = canvas.FindChild("Ammo");

		annonce = canvas.FindChild("Annonce");

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void refreshPV(int nbPV){
		// All three health icons are hidden, then shown from the last child upward, so nbPV = 2
		// leaves children 2 and 1 visible and 0 or less shows none.
		pv.GetChild(0).gameObject.SetActive(false);
		pv.GetChild(1).gameObject.SetActive(false);
		pv.GetChild(2).gameObject.SetActive(false);
		if(pv){	
			if(nbPV>0)
				pv.GetChild(2).gameObject.SetActive(true);
			if(nbPV>1)
				pv.GetChild(1).gameObject.SetActive(true);
			if(nbPV>2)
				pv.GetChild(0).gameObject.SetActive(true);
		}	
		

	}

	public void refreshAmmo(int nbAmmo , int maxAmmo){
		if(ammo){		
			if(ammo.GetComponent<Slider>()){
				// A maxAmmo of zero or less leaves the slider unchanged, avoiding a division by
				// zero; otherwise 3 of 6 shots gives 0.5.
				if(maxAmmo>0)
				ammo.GetComponent<Slider>().value = (float)nbAmmo/(float)maxAmmo;
			}
			else {
				ammo.GetChild(0).gameObject.SetActive(false);
				ammo.GetChild(1).gameObject.SetActive(false);
				ammo.GetChild(2).gameObject.SetActive(false);
				if(pv){			
					if(nbAmmo>0)
						ammo.GetChild(2).gameObject.SetActive(true);
					if(nbAmmo>1)
						ammo.GetChild(1).gameObject.SetActive(true);
					if(nbAmmo>2)
						ammo.GetChild(0).gameObject.SetActive(true);
				}
			}
		}
			
	}

	public void displayAnnonceWin(GameObject target){
		if(annonce){
			annonce.FindChild("Background/Text").GetComponent<Text>().text = target.name +" Detruit";
			annonce.FindChild("Background").GetComponent<Animation>().Play("AnnonceStart");
			StartCoroutine(waitAndAnim(1f));
		}
	}

	public void displayAnnonceLoose(GameObject killer){
		if(annonce){
			annonce.FindChild("Background/Text").GetComponent<Text>().text ="Detruit par "+ killer.name ;
			annonce.FindChild("Background").GetComponent<Animation>().Play("AnnonceStart");
			StartCoroutine(waitAndAnim(1f));

		}
	}
	/// <summary>
	/// Plays the closing animation after the given delay in scaled time, so the announcement stays
	/// up for one second.
	/// </summary>
	private IEnumerator waitAndAnim(float time){
		yield return new WaitForSeconds(time);
		annonce.FindChild("Background").GetComponent<Animation>().Play("AnnonceEnd");
	}

}
