using UnityEngine;
public class powerBuilding : MonoBehaviour {
	int type;
	public AudioClip HIT , BLAST; //collide sound and death sound
	public GameObject orb1, orb2, orb3; //orb to generate after destroying building
	public GameObject money; //gold
	public Sprite p1 , q1 , r1 , s1; //building random options
	SpriteRenderer bill;
	Vector3 pos;
	private GameObject Player;
	private int hit ;//how many times do you have to hit building for it to be destroyed
	// Use this for initialization
	void Start () {
		Player = GameObject.FindGameObjectWithTag ("Player"); //player
		pos =new Vector3(0f,0f,0f); //position assignment
		//Random sprite first ...
		type = Random.Range (1, 5);
		bill = GetComponent<SpriteRenderer> ();
		if (type == 1) {
			bill.sprite = p1;
		}else if (type == 2) {
			bill.sprite = q1;
		} else if (type == 3) {
			bill.sprite = r1;
		} else {
			bill.sprite = s1;
		}
	}
	
	void OnTriggerEnter2D (Collider2D collider){ //when building gets hit
		pos=transform.position; //get building position
		pos.z=-5f; //z depth position fro effect (building back to animation)
		if (collider.gameObject.tag == "bullet" || collider.gameObject.tag == "laser") { //hit by user bullet or laser
			//sound effect
			if(DragonCaller.fx==0){Player.GetComponent<AudioSource> ().PlayOneShot (BLAST, 0.5F);}

			collider.transform.localScale = new Vector3 (1, 1, 1); //rescale bullet for effect
			// bullet is stopped and its collider disabled so it can't hit again during its 0.5s
			// death animation before Destroy
			collider.gameObject.GetComponent<Rigidbody2D> ().isKinematic = true; //stop bullet
			collider.gameObject.GetComponent<Collider2D>().enabled=false; //disable its colliders
			collider.gameObject.GetComponent<Animator> ().SetBool ("die", true); //enable some effect animation
			//object is a quick animation that ends up kaboom effect
			Destroy(collider.gameObject,0.5f);
			hit++; //add to the number of time this building hit
			// hit starts at 0, so the building is destroyed on the fifth hit
			if (hit > 4) { //if hit more than 4 times
				makeorb (); //gerate an orb before the building is destroyed
				//MISSIONS
				if (MissionController.CurrentMission==7 || MissionController.CurrentMission==19 || MissionController.CurrentMission==29 || MissionController.CurrentMission==39) {
					MissionController.MissionStatusVal++;
				}
				Destroy (gameObject); //destroy building
			}
		}
	}
	void makeorb () { //generate orb on building destruction
		int random;
		// 1-4, so orb1 only appears on a 1 in 4 roll and only while bulletPower is below 4
		random=Random.Range(1,5); //random orb style
		Vector3 pos = transform.position; //position where to generate orb
		// z -1 is in front of buildings, which spawn at z 4
		pos.z=-1f; //layer where this orb appears so it flashes over buildings once generated
		if(random==1 && DragonCaller.bulletPower<4){ //ornb style based on current usr upgrade , number 3 is centered 
			Instantiate(orb1, pos, Quaternion.AngleAxis(90, Vector3.forward));
		}else{
				//All mixed orbs are instaid set to centered orb3
				Instantiate(orb3, pos, Quaternion.AngleAxis(90, Vector3.forward));
		}
	}
}
