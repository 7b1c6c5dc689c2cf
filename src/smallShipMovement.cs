/*
 * Drives one enemy unit (soldier, jeep, tank, jet or turret, chosen by its tag) as it slides left
 * across the screen, drains the player's shared life or fires rockets on timers, takes damage from
 * player projectiles, and plays its death, score popup and mission progress. Start picks per-tag
 * speed, hit points, score value and which repeating timer to run; Update moves the unit and
 * watches for life dropping below 1; OnTriggerEnter2D lowers life or handles a ram by the player.
 * Shared state lives in static fields of DragonCaller, robomovement and MissionController, which
 * this class both reads and changes.
 */
using UnityEngine;

public class smallShipMovement : MonoBehaviour {
	
	/// <summary>
	/// Units moved left per frame, so the speed depends on frame rate; zero keeps turrets in place.
	/// </summary>
	private float val;
	public AudioClip HIT;
	public AudioClip BLAST;
	public Sprite s1,s2,s3,s4,s5,s6,s7,s8,s9,s0,plusSymbol;


	/// <summary>
	/// Hit points; any value below 1 counts as dead in Update.
	/// </summary>
	private int life;
	/// <summary>
	/// Score awarded on death, also shown as floating digit sprites; only values below 100 get a
	/// popup.
	/// </summary>
	private int Kpoints;
	public GameObject fire,rocket,PointsFly;
	private GameObject Player;
	/// <summary>
	/// shipDie keeps the jet's blast sound to a single play; pointAdded keeps the death scoring to
	/// a single run even though Update re-enters the death branch every frame until the object is
	/// gone.
	/// </summary>
	private bool shipDie,pointAdded;



	void Start () {

		Player = GameObject.Find ("Robot");
		if(this.gameObject.tag=="soldier"){
			val = Random.Range(0.005f,0.03f);
			life=1;
			Kpoints = 1;
			// Soldiers drain the player once a second from the first second on; jeeps and tanks
			// drain twice a second after two seconds.
			InvokeRepeating("LifeReducer",1f,1f);
			if(DragonCaller.fx==0){
				gameObject.GetComponent<AudioSource>().enabled=true;
			}

		}
		else if(this.gameObject.tag=="jeep"){
			val = 0.05f;
			life=6;
			Kpoints = 6;
			InvokeRepeating("LifeReducer",2f,0.5f);

		}
		else if(this.gameObject.tag=="tank"){
			val = 0.003f;
			life=20;
			Kpoints = 9;
			InvokeRepeating("LifeReducer",2f,0.5f);

		}
		else if(this.gameObject.tag=="jet"){
			val = 0.02f;
			life=6;
			Kpoints = 10;
			InvokeRepeating("makeRocket",1f,1f);
		}
		else if(this.gameObject.tag=="turret"){
			val = 0f;
			life=6;
			Kpoints = 10;
			InvokeRepeating("makeRocket",1f,1.5f);
		}
	}
	
	void Update () {
		if(deadScript.pause || MissionController.showMission)
			return;

		// move left by val each frame
		Vector3 v = new Vector3 ();
		v.y = this.transform.position.y;
		v.z = this.transform.position.z;
		v.x = this.transform.position.x - val;
		this.transform.position = v;


		// This branch runs on every frame after death, not just the first, so the per-tag teardown
		// below repeats until Destroy takes effect.
		if (life < 1) {
			
			if(!pointAdded){

				// A dead unit stops draining the player and firing.
				CancelInvoke();
				TargetInc();
				// Digits are laid out right to left in half-unit steps: Kpoints 6 puts s6 at x and
				// the plus at x-0.5, reading "+6".
				if(Kpoints<10){
					GameObject glance,glanceSecond;
					glance = Instantiate(PointsFly,this.transform.position,this.transform.rotation) as GameObject;
					glance.GetComponent<SpriteRenderer>().sprite = AssignImage(Kpoints);
					Vector3 v1 = this.transform.position;
					v1.x -= 0.5f;
					glanceSecond = Instantiate(PointsFly,v1,this.transform.rotation) as GameObject;
					glanceSecond.GetComponent<SpriteRenderer>().sprite = plusSymbol;

				}
				else if(Kpoints<100){
					GameObject glance,glanceSecond,glanceThird;
					glance = Instantiate(PointsFly,this.transform.position,this.transform.rotation) as GameObject;
					glance.GetComponent<SpriteRenderer>().sprite = AssignImage(Kpoints%10);
					Vector3 v1 = this.transform.position;
					v1.x -= 0.5f;
					glanceSecond = Instantiate(PointsFly,v1,this.transform.rotation) as GameObject;
					glanceSecond.GetComponent<SpriteRenderer>().sprite = AssignImage(Kpoints/10);
					Vector3 v2 = this.transform.position;
					v2.x--;
					glanceThird = Instantiate(PointsFly,v2,this.transform.rotation) as GameObject;
					glanceThird.GetComponent<SpriteRenderer>().sprite = plusSymbol;
				}
				robomovement.killPoints+=Kpoints;
				pointAdded = true;
			}

			if(this.gameObject.tag=="jeep"){
				this.gameObject.GetComponent<Collider2D>().enabled=false;
				fire.SetActive(false);
				GetComponent <Animator>().SetBool ("die", true); 
				Destroy(this.gameObject,1f);
			}
			else if(this.gameObject.tag=="jet"){
				// A shot-down jet is not destroyed here: gravity pulls it down and StartDie
				// finishes it half a second later.
				Invoke("StartDie",0.5f);
				gameObject.GetComponent<Rigidbody2D>().gravityScale=5;
			}

			else {
				this.gameObject.GetComponent<Collider2D>().enabled=false;
				// Turrets leave fire untouched; every other tag reaching this branch switches it
				// off.
				if(this.gameObject.tag!="turret")
					fire.SetActive(false);
				GetComponent <Animator>().SetBool ("die", true); 
				Destroy(this.gameObject,0.5f);
			}
		}

	}

	void OnTriggerEnter2D (Collider2D collider)
	{
		// Player bullet
		if (collider.gameObject.tag == "bullet") {
			// Bullets cost bulletPower and lasers twice that; with robomovement.bulletO set, any
			// hit drops life to -1. The projectile is frozen, made non-colliding, and given half a
			// second to play its own die animation before removal.
			if(this.gameObject.tag=="jeep" || this.gameObject.tag=="jet" || this.gameObject.tag=="tank")
			{
				if(!robomovement.bulletO)
					life -= DragonCaller.bulletPower;
				else 
					life=-1;
				collider.gameObject.GetComponent<Rigidbody2D>().isKinematic=true;
				collider.gameObject.GetComponent<Collider2D>().enabled=false;
				Destroy(collider.gameObject,0.5f);
				collider.gameObject.GetComponent<Animator>().SetBool("die",true);
				if(DragonCaller.fx==0){
					Player.GetComponent<AudioSource>().PlayOneShot(HIT);
				}
			}
		}
		if (collider.gameObject.tag == "laser") {
			if(this.gameObject.tag=="jeep" || this.gameObject.tag=="jet" || this.gameObject.tag=="tank")
			{
				if(!robomovement.bulletO)
					life -= 2*DragonCaller.bulletPower;
				else 
					life=-1;
				collider.transform.localScale = new Vector3(1f,1f,1f);
				collider.gameObject.GetComponent<Rigidbody2D>().isKinematic=true;
				collider.gameObject.GetComponent<Collider2D>().enabled=false;
				Destroy(collider.gameObject,0.5f);
				collider.gameObject.GetComponent<Animator>().SetBool("die",true);
				if(DragonCaller.fx==0){
					Player.GetComponent<AudioSource>().PlayOneShot(HIT);
				}
			}
		}

		//Soldier bullet
		if(collider.gameObject.tag == "bullet" && this.gameObject.tag=="soldier"){
			life -= DragonCaller.bulletPower;
			Destroy(collider.gameObject);
			if(DragonCaller.fx==0){
				Player.GetComponent<AudioSource>().PlayOneShot(HIT);
			}
		}
		else if(collider.gameObject.tag == "laser" && this.gameObject.tag=="soldier"){
			life -= 2*DragonCaller.bulletPower;
			Destroy(collider.gameObject);
			if(DragonCaller.fx==0){
				Player.GetComponent<AudioSource>().PlayOneShot(HIT);
			}
		}


		else if(collider.gameObject.tag == "laser" && this.gameObject.tag=="turret"){
			if(!robomovement.bulletO)
				life -= 2*DragonCaller.bulletPower;
			else 
				life=-1;
			collider.transform.localScale = new Vector3(1f,1f,1f);
			collider.gameObject.GetComponent<Rigidbody2D>().isKinematic=true;
			collider.gameObject.GetComponent<Collider2D>().enabled=false;
			Destroy(collider.gameObject,0.5f);
			collider.gameObject.GetComponent<Animator>().SetBool("die",true);
			if(DragonCaller.fx==0){
				Player.GetComponent<AudioSource>().PlayOneShot(HIT);
			}
		}

		// A player rocket kills any tag outright, but only while it is still alive, so it is not
		// spent on a unit already dying.
		if(collider.gameObject.tag=="playerRocket" && life > 0){
			life = -5;
			collider.transform.localScale = new Vector3(1f,1f,1f);
			collider.gameObject.GetComponent<Rigidbody2D>().isKinematic=true;
			collider.gameObject.GetComponent<Collider2D>().enabled=false;
			Destroy(collider.gameObject,0.5f);
			collider.gameObject.GetComponent<Animator>().SetBool("die",true);
			if(DragonCaller.fx==0){
				Player.GetComponent<AudioSource>().PlayOneShot(HIT);
			}
		}
		else if(collider.gameObject.tag=="bullet" && this.gameObject.tag=="turret")
		{
			if(!robomovement.bulletO)
				life -= DragonCaller.bulletPower;
			else 
				life=-1;
			collider.transform.localScale = new Vector3(1f,1f,1f);
			collider.gameObject.GetComponent<Rigidbody2D>().isKinematic=true;
			collider.gameObject.GetComponent<Collider2D>().enabled=false;
			Destroy(collider.gameObject,0.5f);
			collider.gameObject.GetComponent<Animator>().SetBool("die",true);
			if(DragonCaller.fx==0){
				Player.GetComponent<AudioSource>().PlayOneShot(HIT);
			}
		}


		
		// A ram by the player kills jeeps, soldiers and tanks at once and scores them here instead
		// of in Update, since life stays above 0 on this path.
		if (collider.gameObject.tag == "Player") {
			if(this.gameObject.tag=="jeep" || this.gameObject.tag=="soldier" || this.gameObject.tag=="tank"){
				this.gameObject.GetComponent<Collider2D>().enabled=false;
				CancelInvoke();

				if(Kpoints<10){
					GameObject glance,glanceSecond;
					glance = Instantiate(PointsFly,this.transform.position,this.transform.rotation) as GameObject;
					glance.GetComponent<SpriteRenderer>().sprite = AssignImage(Kpoints);
					Vector3 v = this.transform.position;
					v.x -= 0.5f;
					glanceSecond = Instantiate(PointsFly,v,this.transform.rotation) as GameObject;
					glanceSecond.GetComponent<SpriteRenderer>().sprite = plusSymbol;

				}
				else if(Kpoints<100){
					GameObject glance,glanceSecond,glanceThird;
					glance = Instantiate(PointsFly,this.transform.position,this.transform.rotation) as GameObject;
					glance.GetComponent<SpriteRenderer>().sprite = AssignImage(Kpoints%10);
					Vector3 v = this.transform.position;
					v.x -= 0.5f;
					glanceSecond = Instantiate(PointsFly,v,this.transform.rotation) as GameObject;
					glanceSecond.GetComponent<SpriteRenderer>().sprite = AssignImage(Kpoints/10);
					Vector3 v2 = this.transform.position;
					v2.x--;
					glanceThird = Instantiate(PointsFly,v2,this.transform.rotation) as GameObject;
					glanceThird.GetComponent<SpriteRenderer>().sprite = plusSymbol;
				}

				robomovement.killPoints+=Kpoints;

				if(this.gameObject.tag!="soldier"){
					// The player loses ten times the unit's remaining life: an unhurt tank with 20
					// costs 200, and a jeep with 4 left costs 40.
					DragonCaller.life -= 10*life;
					if(DragonCaller.fx==0){
						Player.GetComponent<AudioSource>().PlayOneShot(BLAST);
					}
				}
				else if(this.gameObject.tag=="soldier" && DragonCaller.fx==0){
					Player.GetComponent<AudioSource>().PlayOneShot(HIT);
				}
				GetComponent <Animator>().SetBool ("die", true);
				if(this.gameObject.tag=="jeep")
					Destroy(this.gameObject,1f);
				else 
					Destroy(this.gameObject,0.5f);
				// Stopping movement keeps the dying unit where the collision happened.
				val = 0f;
				fire.SetActive(false);
			}
		}

	}

	void StartDie(){
		
		// Snaps the jet to height -3 while keeping its x and z, then plays its death animation.
		Vector3 v = new Vector3 (0f, -3f, 0f);
		v.x = this.gameObject.transform.position.x;
		v.z = this.gameObject.transform.position.z;
		this.gameObject.transform.position=v;
		GetComponent <Animator>().SetBool ("die", true);
		Destroy(this.gameObject,1f);

		// Update keeps scheduling StartDie on each frame while the jet is dying, so this guard
		// lets the blast sound play only once.
		if(!shipDie){
			if(DragonCaller.fx==0){
				Player.GetComponent<AudioSource>().PlayOneShot(BLAST);
			}
			shipDie = true;
		}
	}


	/// <summary>
	/// Each tick takes one point from the shared player life, except when the player is dead or
	/// robomovement.redRobo is set.
	/// </summary>
	void LifeReducer(){
		if(robomovement.DEAD)
			return;
		if(!robomovement.redRobo)
			DragonCaller.life--;
	}
	

	void makeRocket(){
		if(robomovement.DEAD)
			return;
		// Fires only while this unit is level with or to the right of the player, so nothing is
		// launched once the player has passed it.
		if(this.gameObject.transform.position.x < Player.transform.position.x)
			return;
		// Jets launch from their own position rotated -90 degrees about z; turrets launch from 1.5
		// up and 0.5 left, rotated +90 degrees.
		if(this.gameObject.tag=="jet")
			Instantiate (rocket,transform.position,Quaternion.AngleAxis(-90f,Vector3.forward));
		else{
			Vector3 v = transform.position;
			v.y+=1.5f;
			v.x-=0.5f;
			Instantiate (rocket,v,Quaternion.AngleAxis(90f,Vector3.forward));
		}
	}


	/// <summary>
	/// Maps a digit 0 to 8 to its sprite; any other value, including 9, negatives or numbers above
	/// 9, returns s9.
	/// </summary>
	Sprite AssignImage(int num){

		if(num==0)
			return s0;
		else if(num==1)
			return s1;
		else if(num==2)
			return s2;
		else if(num==3)
			return s3;
		else if(num==4)
			return s4;
		else if(num==5)
			return s5;
		else if(num==6)
			return s6;
		else if(num==7)
			return s7;
		else if(num==8)
			return s8;
		else 
			return s9;

	}


	/// <summary>
	/// Adds one to the mission counter when the current mission number is in this tag's list of
	/// four; other tags and missions leave it unchanged.
	/// </summary>
	void TargetInc(){
		if(this.gameObject.tag=="soldier"){
			if(MissionController.CurrentMission==1 || MissionController.CurrentMission==14 || MissionController.CurrentMission==24 || MissionController.CurrentMission==34)
				MissionController.MissionStatusVal++;
		}
		else if(this.gameObject.tag=="jeep"){
			if(MissionController.CurrentMission==8 || MissionController.CurrentMission==20 || MissionController.CurrentMission==30 || MissionController.CurrentMission==40)
				MissionController.MissionStatusVal++;
		}
		else if(this.gameObject.tag=="tank"){
			if(MissionController.CurrentMission==9 || MissionController.CurrentMission==21 || MissionController.CurrentMission==31 || MissionController.CurrentMission==41)
				MissionController.MissionStatusVal++;
		}
		else if(this.gameObject.tag=="turret"){
			if(MissionController.CurrentMission==6 || MissionController.CurrentMission==18 || MissionController.CurrentMission==28 || MissionController.CurrentMission==38)
				MissionController.MissionStatusVal++;
		}
	}
}
