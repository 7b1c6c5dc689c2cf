using UnityEngine;

public class parachutFly : MonoBehaviour {

	private bool floatUp=true , hit , Drop;
	public Sprite orb1 , orb2 , orb3 , orb4 , orb5; //all orb options
	public GameObject orb;
	private float step;
	private int orbStyle;
	private GameObject Player;
	//Invoke function starts bool opption to make it look like the object is floaty
	void Start () {
		// floatUp flips every 0.5s, so the float target switches between 0.5 above and 0.5 below,
		// and at 0.3 units/s the orb drifts about 0.15 per half second
		InvokeRepeating ("BOOL",0.5f,0.5f);
		Player = GameObject.FindGameObjectWithTag ("Player");
		// int range gives 1-5, so each of the five orb types has a 1 in 5 chance
		orbStyle = Random.Range (1, 6); //Random orb sprite and tag based on sprite
		if (orbStyle == 1) {
			orb.GetComponent<SpriteRenderer> ().sprite = orb1;
			orb.tag = "lifeorb";
		}else if (orbStyle == 2) {
			orb.GetComponent<SpriteRenderer> ().sprite = orb2;
			orb.tag = "bullet3orb";
		}else if (orbStyle == 3) {
			orb.GetComponent<SpriteRenderer> ().sprite = orb3;
			orb.tag = "bulletOorb";
		}else if (orbStyle == 4) {
			orb.GetComponent<SpriteRenderer> ().sprite = orb4;
			orb.tag = "bulletFastorb";
		} else {
			orb.GetComponent<SpriteRenderer> ().sprite = orb5;
			orb.tag = "redRoboorb";
		}
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = new Vector3 ();
		//bool to make orb float up and down in the air, or move towards the player once hit
		if (hit) {
			step = 1f * Time.deltaTime; //fast speed towards the player
			pos = Player.transform.position; //the player's position position
		} else {
			pos = gameObject.transform.position; //current position

			if (floatUp) {
				pos.y += 0.5f;
			} else {
				pos.y -= 0.5f;
			}
			step = 0.3f * Time.deltaTime; //slow down go (up and down)of object floating in air
		}
		// hit and Drop are set together on a bullet hit, so after that this object stops moving
		// and only the orb falls
		if (!Drop) { //only move while not dropped
			transform.position = Vector3.MoveTowards (transform.position, pos, step);
		}
	}
	//the parachut gets hit by an user bullet
	void OnTriggerEnter2D (Collider2D collider){
		if (collider.gameObject.tag == "bullet") {
			hit = true;
			Drop = true;
			//remove parachut from inside the orb and orb falls
			gameObject.GetComponent<SpriteRenderer>().sprite = null;
			// the orb has its own Rigidbody2D; gravity is only turned on once the parachute is
			// shot
			orb.GetComponent<Rigidbody2D> ().gravityScale = 1f;
		}
	}
	//used to enforc floaty go up and down affect
	void BOOL () {
		floatUp = !floatUp;
	}
}
