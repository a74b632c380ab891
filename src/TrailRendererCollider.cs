/*
 * Samples the object's path at minVertexDistance spacing and, every frame, destroys whatever
 * non-CharacterController collider a linecast hits first along each stored segment.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrailRendererCollider : MonoBehaviour {
	List <Vector3> vertex;
	RaycastHit hit;

	public float minVertexDistance;

	// Use this for initialization
	void Start () {
		vertex = new List<Vector3>();
		vertex.Add(transform.position);

	}
	
	// Update is called once per frame
	void Update () {
		if(Vector3.Distance(vertex[vertex.Count -1], transform.position) > minVertexDistance){
			vertex.Add(transform.position);
		}
		checkCollision();
	}

	private void checkCollision(){
		// The loop stops before the newest segment, so fewer than three samples check nothing.
		for(int i = 1; i<vertex.Count-1;i++){
			if(Physics.Linecast(vertex[i-1], vertex[i], out hit) && hit.collider.GetType() != typeof(CharacterController))
				GameObject.Destroy(hit.collider.gameObject );
		}
	}
}
