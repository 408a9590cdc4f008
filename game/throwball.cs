/*
 * Launches the basketball toward the cursor's x at a fixed height and depth when the mouse button
 * is released, provided touchonfootball has flagged a grab. The shared static flag is cleared
 * after each launch.
 */
using System;
using UnityEngine;

[Serializable]
public class throwball : MonoBehaviour {

	private RaycastHit hit;
	private Ray ray;
	public int power;
	public int speed;
	public Vector3 position;
	public Vector3 targetposition;
	public GameObject basketballObject;
	private float timer;

	// Use this for initialization
	public virtual void Start () {
	

		
	}
	
	// Update is called once per frame
	public virtual void Update () {
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			if( Physics.Raycast(ray.origin,ray.direction,out hit)) {

			// touchonfootball clears the same flag on a release over Basketball_2, so whether such
			// a release throws depends on which Update runs first in the frame.
			if(touchonfootball.islaunch_ball&&Input.GetButtonUp ("Fire1")){
Debug.Log(hit.point);
				Vector3 targetPoint = hit.point;
				targetPoint.y = 28.1f;
				targetPoint.z = 38.9f;
				hit.point = targetPoint;

				basketballObject.GetComponent<Rigidbody>().AddForce((hit.point-transform.position) * power);
				basketballObject.GetComponent<Rigidbody>().velocity = (Vector3.up*speed);
				touchonfootball.islaunch_ball=false;
			}
				

		}
		
	}
}
