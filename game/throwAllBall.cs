/*
 * Lets the player grab the bowling ball with a click, slide it sideways and throw it down the
 * lane, then puts the ball and camera back after four seconds. Update casts a ray from the cursor
 * each frame while TimeController.gameRunning is true. A press on the ball sets isBallTouch[0],
 * and dragging then moves the ball's x. Either dragging high enough or releasing over a valid
 * point throws the ball. Each throw flips is_first_round and starts resetball.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable]
public class throwAllBall : MonoBehaviour {

	private RaycastHit hit;
	private Ray ray;
	public int power;
	public int speed;
	internal Vector3 position;
	internal Vector3 targetposition;
	private GameObject bowlingBall;
	internal bool[] isBallTouch;
	public int hitPointY = 25;
	internal int uperLimit = 20;
	internal int minLimitX = -9;
	internal int minLimitY = 6;
	internal int maxLimitX = 9;
	internal int maxLimitY = 80;
	internal int maxLimitZ = 40;
	private float timer;
	[NonSerialized]
	public static int ball_no;
	public int ballno_1user;
	public int ballno_2user;
	public bool is_first_round;

	public virtual void Start (){
	bowlingBall = GameObject.Find("bowlingBall");
		isBallTouch = new bool[4];
		
	}

	// Update is called once per frame
	public virtual void Update () {
		if(!TimeController.gameRunning)
			return;
	
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			// All input handling sits inside this hit test, so when the cursor ray hits nothing, a
			// release is not seen and the ball stays grabbed.
			if( Physics.Raycast(ray.origin,ray.direction,out hit)) {

			if( Input.GetButtonDown ("Fire1")){
				
				bowlingBall = GameObject.Find("bowlingBall");
				if(hit.collider.name == bowlingBall.name)
				{
										// A ball at z 40 or beyond cannot be grabbed.
										if(!(bowlingBall.transform.position.z >= maxLimitZ))
									isBallTouch[0] = true;

				}
			}
			if(isBallTouch[0])
			{
			// Drag is tracked only while the hit point is within x -9 to 9 and z up to 30.
			if(hit.point.x >=minLimitX && hit.point.x <=maxLimitX && hit.point.z <= 30)
			{
			// Dragging above uperLimit (20) throws at once; this path does not play the camera
			// animation, but toggles the round and starts the reset like a release.
			if(hit.point.y > uperLimit)
			{

				Vector3 aimPoint = hit.point;
				aimPoint.y = hitPointY;
				hit.point = aimPoint;
				bowlingBall.GetComponent<Rigidbody>().AddForce((hit.point-transform.position) * power);
				bowlingBall.GetComponent<Rigidbody>().velocity = (Vector3.forward*speed);
				isBallTouch[0]=false;
				is_first_round = !is_first_round;
				StartCoroutine(resetball());
			}
			else
			{
				Vector3 ballPosition = bowlingBall.transform.position;
				ballPosition.x = hit.point.x;
				bowlingBall.transform.position = ballPosition;
			}
			}

			}
			if (Input.GetButtonUp ("Fire1" ) && hit.collider.name != bowlingBall.name) {
				// A release point passes when y > 3.8 and z > 30, or when y > 7.8 and z < 20.
				// Example: (0, 5, 25) is rejected, while (0, 10, 15) throws.
				if (hit.point.y <= 3.8f || hit.point.z <= 30)
				{
					if (hit.point.y <= 7.8f)
						return;
					if (hit.point.z >= 20)
						return;
				}
				Vector3 releasePoint = hit.point;
				// The aim height is fixed at hitPointY, so only the x and z of the release point
				// steer the force.
				releasePoint.y = hitPointY;
				hit.point = releasePoint;

				if(isBallTouch[0])
				{
					
					bowlingBall.GetComponent<Rigidbody>().AddForce((hit.point-transform.position) * power);
					// Setting the velocity replaces the ball's current velocity; the force from
					// AddForce is applied in the following physics step.
					bowlingBall.GetComponent<Rigidbody>().velocity = (Vector3.forward*speed);
					isBallTouch[0]=false;
					GameObject.Find("Main Camera").GetComponent<Animation>().Play("camera_movement");
					is_first_round = !is_first_round;
					Debug.Log("is_first_round  = "+is_first_round);

					StartCoroutine(resetball());

				}
			}
				

		}
		
	}
	
	public virtual bool checkLimit(Vector3 curserPosition) {
			// Strict bounds: x between -9 and 9 and y between 6 and 80, with the endpoints
			// excluded.
			return ((curserPosition.x>minLimitX && curserPosition.x<maxLimitX) && curserPosition.y>minLimitY) && (curserPosition.y<maxLimitY);
	}

	public virtual IEnumerator resetball () {
		// After four seconds the ball is put to sleep so leftover motion stops. The ball and the
		// camera then return to fixed positions, and the Cube object receives destroy_pin.
		yield return new WaitForSeconds (4f);
		bowlingBall.GetComponent<Rigidbody>().Sleep();
		bowlingBall.transform.position = new Vector3(0.1837782f, 7.914799f, 14.86812f);
        GameObject.Find("Main Camera").transform.position = new Vector3(2.483471f, 35.48146f, -24.60332f);
		GameObject.Find("Cube").SendMessage("destroy_pin");
	}
}
