/*
 * Steers this object toward a point 3 units above the object named "Robot". It turns at a capped
 * rate and always moves along its own right axis, so it curves in rather than snapping; each
 * instance gets random speeds within the inspector ranges.
 */
using UnityEngine;

public class seeker : MonoBehaviour
{
	public Transform target;

	private Vector3 v;
	private Quaternion qTo;

	//these are the default settings, you should 
	//always set these from inspector
	public float minRotationSpeed = 250.0F; 
	public float maxRotationSpeed = 300.0F; 
 
	public float minMovementSpeed = 4.0F; 
	public float maxMovementSpeed = 10.0F; 


	private float rotationSpeed = 75.0F; 
	private float movementSpeed = 2.0F;

	void Start()
	{
		// If no object named "Robot" exists, reading .transform throws.
		target=GameObject.Find ("Robot").transform;
		rotationSpeed=Random.Range (minRotationSpeed, maxRotationSpeed);
		movementSpeed=Random.Range(minMovementSpeed,maxMovementSpeed);
	}

	void Update()
	{
		v = target.position;
		v.y+=3f;
		if (gameObject.tag == "playerRocket") {
			v.x+=10f; //adjust coordinates to fit landing straight peform affect
		}
		Vector3 dir = v - transform.position;
		// Atan2 gives the angle from +x; for example, dir (0,5) gives 90 degrees, which aims the
		// local right axis straight up.
		float angleForStupidUnityRotationFunction = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
		qTo = Quaternion.AngleAxis (angleForStupidUnityRotationFunction, Vector3.forward );
		// At 300 degrees per second and 60 fps, it turns at most 5 degrees per frame.
		transform.rotation=Quaternion.RotateTowards(transform.rotation, qTo, rotationSpeed * Time.deltaTime); 
		transform.Translate(  Vector3.right  * movementSpeed * Time.deltaTime  ); 
	}
}
