/*
 * Sets the static islaunch_ball when a press starts over the object named Basketball_2 and clears
 * it on a release over that object.
 */
using System;
using UnityEngine;

[Serializable]
public class touchonfootball : MonoBehaviour {

		 [NonSerialized]
		public static bool islaunch_ball;
		public virtual void Start () => islaunch_ball = false;
		public virtual void Update () {
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			// The return value is ignored; the null collider checks below cover a missed ray.
			Physics.Raycast(ray.origin,ray.direction,out hit);
			if(Input.GetButtonDown ("Fire1")&&hit.collider != null&&hit.collider.name == "Basketball_2"){
				islaunch_ball=true;
			}
			if(Input.GetButtonUp ("Fire1")&&hit.collider != null&&hit.collider.name == "Basketball_2"){
				islaunch_ball=false;
			}
		}
	}
