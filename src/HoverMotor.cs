/*
 * Base behaviour for a player ship. Update reads the inputs suffixed with playerID and fires the
 * weapon that a subclass assigns in its Start. FixedUpdate hovers, steers, boosts and strafes the
 * Rigidbody. Collision, trigger and particle callbacks push ships, mark this one hit and show
 * announcements on its HUD, while GameMode reads health, isHitted and inputEnabled and drives
 * respawn and resetAmmo.
 */
using UnityEngine;
using UnityEngine.UI;


public class HoverMotor : MonoBehaviour {
	
	//Variables abstraites necessaires au controle directeur
	public int playerID;

	protected float powerInput;
	protected float turnInput;
	private float boostFuel;
	
	public GameObject HUD;

	

	/// <summary>
	/// Set through setHitted when a collision or particle hit beats this ship, and cleared by
	/// respawn; while it is true, GameMode skips the fall-out check.
	/// </summary>
	public bool isHitted;


	//Variable du mouvement Tank
	protected Rigidbody carRigidbody;

	//Variables du dash
	protected Weapon weapon;
	/// <summary>
	/// Set to 1 while a dash is in progress and 0 otherwise; a new dash starts only from 0.
	/// </summary>
	protected int dashStatus;
	protected Vector3 initialPosition;
	
	/// <summary>
	/// Cleared by GameMode when it handles a hit and set again by respawn; while it is false,
	/// firing and all driving forces stop, but hovering continues.
	/// </summary>
	public bool inputEnabled=true;

	//Variable du mouvement Tank a modifier
	public float speed = 200f;
	public float turnSpeed = 2f;
	public float hoverForce = 30f;
	public float hoverHeight = 3.5f;
	public float speedStraffe = 100f;
	public float boostGauge = 100f;
	public float boostRegen = 1f;
	public float boostConsomation = 2f;
	public float boostMaxPower = 2f;
	public int health= 3;
	public int maxHealth =3;
	public float  diffVelocity= 5f;
	
	
	//Variables du dash a modifier
	public float dashPower = 1000;
	public float dashDistance = 1;

	void Awake() {
		boostFuel = boostGauge;
		carRigidbody = GetComponent<Rigidbody>();
		
	}
	
	protected virtual void Update() {
		powerInput = Input.GetAxis("Vertical" + playerID);
		turnInput = Input.GetAxis("Horizontal" + playerID);


		if(Input.GetButton("Fire" + playerID) == true && inputEnabled)
		{
			weapon.fire();
		}
		DashDistanceCheck();
	}
	
	void FixedUpdate() {
		Ray ray = new Ray(transform.position, -transform.up);
		RaycastHit hit; 
		
		if(Physics.Raycast(ray, out hit, hoverHeight))
		{
			// Lift scales with how far the ground is inside hoverHeight: with hoverHeight 3.5 and
			// ground 1.75 below, the factor is 0.5, giving an acceleration of 15 for hoverForce
			// 30; at hoverHeight or beyond, no force is applied.
			float proportionalHeight = (hoverHeight - hit.distance) / hoverHeight;
			Vector3 appliedHoverForce = Vector3.up * proportionalHeight * hoverForce;
			carRigidbody.AddForce(appliedHoverForce , ForceMode.Acceleration);
		}
		
		if(inputEnabled) {
			transform.Rotate(Vector3.up * turnInput * turnSpeed);
			// boost runs before the forward force because it can rewrite powerInput for this step.
			boost();
			carRigidbody.AddRelativeForce(0 , 0 , powerInput * speed );
			
			if(Input.GetAxis("Straff" + playerID) < -0.1) {
				carRigidbody.AddRelativeForce(Vector2.left * speedStraffe);
			}
			
			if(Input.GetAxis("Straff" + playerID) > 0.1) {
				carRigidbody.AddRelativeForce(Vector2.right * speedStraffe);
			}
		}

        AkSoundEngine.SetRTPCValue("Vitesse_" + playerID, carRigidbody.velocity.magnitude);
	}

	public void childCollisionEnter(Collision other) {
		OnCollisionEnter(other);
	}
	
	private void boost() {
		if(Input.GetButton("Boost" + playerID)) {
			// While boost is held, fuel drains, and if any is left the throttle doubles and is
			// clamped to 0..boostMaxPower, so 0.8 becomes 1.6, 1 becomes 2 with the default cap,
			// and any reverse input becomes 0.
			boostFuel = Mathf.Clamp(boostFuel - boostConsomation * Time.deltaTime, 0, boostGauge);
			
			if(boostFuel > 0) {
				powerInput = powerInput * 2;
				powerInput = Mathf.Clamp(powerInput, 0, boostMaxPower);
			}
		}
		
		else {
			if(boostFuel < boostGauge) {
				boostFuel = Mathf.Clamp(boostFuel + boostRegen * Time.deltaTime, 0, boostGauge);
			}
		}
		HUD.transform.FindChild("Canvas/BoostSlider").GetComponent<Slider>().value = boostFuel / boostGauge;
	}
	
	void OnCollisionEnter(Collision collision) {
		
		if(collision.transform.tag == "Player") {

            AkSoundEngine.PostEvent("Play_SFX_vaisseaux_0"+playerID+"_collision_intensite", this.gameObject);

			collision.rigidbody.AddExplosionForce(10000 , collision.contacts[0].point , 1000 );
				
		}
		

	}

	void OnCollisionExit(Collision collision) {
		if(collision.transform.tag == "Player") {
	  		// A winner is decided only when the two speeds differ by more than diffVelocity, for
	  		// example 3 against 10 with the default 5. The slower ship loses its rotation
	  		// constraints, is marked hit and shows a loss; the faster ship shows a win.
	  		if(Mathf.Abs(carRigidbody.velocity.magnitude - collision.rigidbody.velocity.magnitude) > diffVelocity) {


				  
				if(collision.transform.tag == "Player") {
					if(carRigidbody.velocity.magnitude < collision.rigidbody.velocity.magnitude) {
						carRigidbody.constraints = RigidbodyConstraints.None;
						gameObject.SendMessage("setHitted");
						HUD.GetComponent<HUDManager>().displayAnnonceLoose(collision.gameObject);
						return;
					}
				}
				if(collision.transform.tag == "Player") {
					HUD.GetComponent<HUDManager>().displayAnnonceWin(collision.gameObject);
				}
			}
		}

	}
	
	protected virtual void DashDistanceCheck() {
		if(dashStatus == 1 && Vector3.Distance(initialPosition , transform.position) > dashDistance) {
			
			// Only the local sideways velocity is opposed, so forward and vertical motion carry on
			// when the dash ends.
			Vector3 velocity = transform.InverseTransformDirection(carRigidbody.velocity);
			velocity.y = 0;
			velocity.z = 0;
			carRigidbody.AddRelativeForce(-velocity*200);
			dashStatus = 0;
		}
	}
	
	protected virtual void DashStart(GameObject target) {
		
	}
	
	void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Ship" && dashStatus == 0) {
            AkSoundEngine.PostEvent("Play_SFX_vaisseaux_dash", this.gameObject);
			DashStart(other.gameObject);
		}
		if(other.transform.tag == "Ammo"){	
			Debug.Log("Cristal trigger : " + weapon);
			weapon.addAmmo();
		}
	}
	void OnParticleCollision(GameObject other) {
		// Particles whose system's parent has a different name from this ship hit it unless it is
		// already hit; otherwise the win announcement is shown, naming that parent.
		if(other.GetComponent<ParticleSystem>().transform.parent.transform.name != gameObject.transform.name && isHitted == false){
            AkSoundEngine.PostEvent("Play_Explosion_mine_01", this.gameObject);

			carRigidbody.AddExplosionForce(10000 , transform.position , 1000 );
			
			carRigidbody.constraints = RigidbodyConstraints.None;
			gameObject.SendMessage("setHitted");

			if(other.transform.parent != transform){
				HUD.GetComponent<HUDManager>().displayAnnonceLoose(other.transform.parent.gameObject);
			}
		}
		else{
			HUD.GetComponent<HUDManager>().displayAnnonceWin(other.transform.parent.gameObject);
		}
	}
	/// <summary>
	/// Run by GameMode after a hit; input stays off and the ship stays hit for these 3 seconds.
	/// </summary>
	public System.Collections.IEnumerator respawn(){
		yield return new WaitForSeconds(3);
		carRigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		transform.position = GameObject.Find("Spawn" + playerID).transform.position;
		transform.rotation = Quaternion.identity;
		inputEnabled=true;
		isHitted=false;
	}
	public void resetAmmo(){
		weapon.resetAmmo();
		
	}
	public void setHitted(){
		isHitted=true;
	}
}
