/*
 * Keeps the camera looking at target at a distance the scroll wheel adjusts. Holding the right
 * mouse button orbits the camera around target. On release, the orbit speed eases back to zero and
 * the camera is pulled along the line from target toward position, or toward its own spot if
 * position is unset.
 */
using UnityEngine;

public class OrbitCamera : MonoBehaviour {

	public Transform target;
	public Transform position;
	
	public float distance = 10.0f;
	public float distanceMin = 5.0f;
	public float distanceMax = 20.0f;
	
	public float Xsensitivity = 10.0f;
	public float Ysensitivity = 5.0f;
	
	private float XturnValue;
	private float YturnValue;

	void Start () {
		
	}
	
	void Update () {
		
		if(target) {
			
			// Each scroll unit changes the distance by 5, kept within distanceMin and distanceMax.
			distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel") * 5, distanceMin, distanceMax);
			
			if(Input.GetMouseButton(1)) {
				XturnValue = Mathf.Lerp(XturnValue, Input.GetAxis("Mouse X") * Xsensitivity, 4 * Time.deltaTime);
				YturnValue = Mathf.Lerp(YturnValue, Input.GetAxis("Mouse Y") * Ysensitivity, 4 * Time.deltaTime);
			}
			
			else {
				
				XturnValue = Mathf.Lerp(XturnValue, 0, 2 * Time.deltaTime);
				YturnValue = Mathf.Lerp(YturnValue, 0, 2 * Time.deltaTime);
				
				Vector3 positionDirection = transform.position;
				
				if(position) {
					positionDirection = position.position;
				}
				
				Vector3 direction = positionDirection - target.position;
				
				transform.position = target.position + direction.normalized * distance;
			}
			
			transform.LookAt(target);
			transform.RotateAround(target.position , Vector3.up , XturnValue);
			transform.RotateAround(target.position , Vector3.right , YturnValue);
		}
	}
}
