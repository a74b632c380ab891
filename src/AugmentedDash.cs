using UnityEngine;

public class AugmentedDash : Weapon {

	public AugmentedDash(GameObject ship) : base(ship, 3) {
	}

	// Dashes at the nearest other ship still in the match.
	protected override bool shoot() {
		GameObject nearest = null;
		foreach(GameObject other in GameObject.FindGameObjectsWithTag("Player")) {
			if(other != ship && (nearest == null || Vector3.Distance(ship.transform.position, other.transform.position) < Vector3.Distance(ship.transform.position, nearest.transform.position))) {
				nearest = other;
			}
		}
		if(nearest == null) {
			return false;
		}
		ship.GetComponent<RageControl>().LaunchAugmentedDash(nearest);
		return true;
	}
}
