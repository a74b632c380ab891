using UnityEngine;
using System.Collections;

public class Shield : Weapon {

	public float duration = 3f;

	public Shield(GameObject ship) : base(ship, 3) {
		delay = duration;
	}

	protected override bool shoot() {
		ship.GetComponent<HoverMotor>().StartCoroutine(show());
		return true;
	}

	private IEnumerator show() {
		GameObject shield = ship.transform.FindChild("Shield").gameObject;
		shield.SetActive(true);
		yield return new WaitForSeconds(duration);
		shield.SetActive(false);
	}
}
