/*
 * Scrolls a background layer right by a per-tag amount each physics step, and stops once
 * robomovement.DEAD is set.
 */
using UnityEngine;

public class backgroundMove : MonoBehaviour {
	

	private float val;
	// Use this for initialization
	void Start () {
		if(this.gameObject.tag == "sky")
		{
			val=0.045f;
		}
		else if(this.gameObject.tag == "bldglvl1")
		{
			val = 0.01f;
		}
		else if(this.gameObject.tag == "bldglvl2")
		{
			val= 0.02f;
		}
		else if(this.gameObject.tag == "bldglvl3")
		{
			val = 0.03f;
		}
	}
	
	
	void FixedUpdate () 
	{
		if(robomovement.DEAD == true)
			return;
		
		Vector3 temp = new Vector3();
		temp.y = transform.position.y;
		temp.z = transform.position.z;

		// Untagged layers keep val at 0 and stay still; at the default 50 steps per second, sky
		// moves 2.25 units per second.
		temp.x = transform.position.x + val;
		
		transform.position = temp;
	}
}
