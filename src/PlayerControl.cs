/*
 * Drives a CharacterController with smoothed turn and forward input, turning around pivot, while a
 * downward raycast adds hover lift to the Rigidbody in the physics step.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {

	public Transform pivot;
	
	public float speed = 1;
	public float turnSpeed = 2;
	public float hoverForce = 65;
	public float hoverHeight = 3.5f;
	
	private Rigidbody rigidbody;
	
	private Vector3 move;
	private float turn;
	
	void Start() {
		
		rigidbody = GetComponent<Rigidbody>();
		
		move = Vector3.zero;
	}
	
	void Update() {
		
		// Lerping at rate Time.deltaTime makes the turn and move values approach the input
		// gradually instead of following it at once.
		turn = Mathf.Lerp(turn , turnSpeed * Input.GetAxis("Horizontal"), Time.deltaTime * 1);
		transform.RotateAround(pivot.transform.position , Vector3.up , turn);
		
		move = Vector3.Lerp(move , Vector3.forward * speed * Input.GetAxis("Vertical") , Time.deltaTime * 1);
		move.y -= 0.1f * Time.deltaTime;
		
		GetComponent<CharacterController>().Move(transform.TransformVector(move));
	}
	
	void FixedUpdate() {
		Ray ray = new Ray(transform.position, -transform.up);
		RaycastHit hit; 
		
		if(Physics.Raycast(ray, out hit, hoverHeight))
		{
			// Same lift rule as the ships: zero at hoverHeight, rising to full hoverForce at
			// contact.
			float proportionalHeight = (hoverHeight - hit.distance) / hoverHeight;
			Vector3 appliedHoverForce = Vector3.up * proportionalHeight * hoverForce;
			rigidbody.AddForce(appliedHoverForce , ForceMode.Acceleration);
		}
	}
}
