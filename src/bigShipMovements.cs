/*
 * Runs one enemy vehicle, whose tag (battleship, helicopter, supertank or bomberjet) picks its hit
 * points, score, movement, guns and rockets. OnEnable sets life and Kpoints and schedules
 * repeating calls: LifeReducer drains the hero each second, Open fires volleys and re-rolls the
 * chase target, and Rocket launches rockets. Update moves the ship toward that target until life
 * reaches zero. OnTriggerEnter2D lowers life when the hero's projectiles hit. At zero, Update
 * cancels the schedules, scores the kill once, shows digit popups, spawns a gun prefab and
 * destroys the ship after 2 s.
 */
using UnityEngine;

public class bigShipMovements : MonoBehaviour {

	public AudioClip HIT;
	public AudioClip BLAST;

	/// <summary>
	/// Hit points and the score given on death. OnEnable sets both to the same value per tag:
	/// battleship 30, helicopter 10, supertank 300, bomberjet 500.
	/// </summary>
	private int life;
	private int Kpoints;
	private float chaseOffsetX = 15;
	/// <summary>
	/// Stays 0 until Open first rolls it.
	/// </summary>
	private float chaseHeight; 

	private Vector3 chasePoint = new Vector3 (0, 0, 0);
	public float speed = 2f; 

	public Sprite s1;
	public Sprite s2;
	public Sprite s3;
	public Sprite s4;
	public Sprite s5;
	public Sprite s6;
	public Sprite s7;
	public Sprite s8;
	public Sprite s9;
	public Sprite s0;
	public Sprite plusSymbol;
	private float step;
	// Use this for initialization
	void Start () {
		Player = GameObject.Find ("Robot");
		
	}
	private GameObject Player;
	public Rigidbody2D bulletCal;
	public Rigidbody2D rocket;
	public GameObject gun1;
	public GameObject gun2;
	public GameObject gun3;
	public GameObject gun4;
	public GameObject PointsFly;
	/// <summary>
	/// These flags make the death work in Update run once, even though Update keeps running until
	/// the ship is destroyed.
	/// </summary>
	private bool madeGun = false;
	private bool shipDie;
	private Vector3 _lastVelocity;

	/// <summary>
	/// Only the four known tags start LifeReducer. Every tag gets Open every 2 s and Rocket every 5
	/// s, each with no initial delay.
	/// </summary>
	void OnEnable () {
		
		if (gameObject.tag == "battleship") {

			life = 30;
			Kpoints = 30;
			InvokeRepeating("LifeReducer", 1f, 1f);
			// The ship's own AudioSource is enabled only when DragonCaller.fx is 0, the same gate
			// every sound in this class uses.
			if(DragonCaller.fx == 0){
				GetComponent<AudioSource>().enabled = true;
			}
			
		} else if (gameObject.tag == "helicopter") {

			life = 10;
			Kpoints = 10;
			InvokeRepeating("LifeReducer", 1f, 1f);
			if(DragonCaller.fx == 0){
				GetComponent<AudioSource>().enabled = true;
			}

		} else if (gameObject.tag == "supertank") {

			life = 300;
			Kpoints = 300;
			InvokeRepeating("LifeReducer", 1f, 1f);

		} else if (gameObject.tag == "bomberjet") {

			life = 500;
			Kpoints = 500;
			InvokeRepeating("LifeReducer", 1f, 1f);
		}

		InvokeRepeating("Open",0f,2f);
		InvokeRepeating("Rocket",0f,5f);

	}

	public GameObject shootPlace1;
	public GameObject shootPlace2;

	void Update () {


		// While the hero is dead the ship freezes in place, even partway through its death.
		if(robomovement.DEAD){
			
			return;
		}

		// Chases a point chaseOffsetX ahead of the hero on x at height chaseHeight, moving at most
		// speed units per second; Open re-rolls both.
		if (life > 0) {
			chasePoint.y = chaseHeight;
			chasePoint.z = transform.position.z;
			chasePoint.x = Player.transform.position.x + chaseOffsetX;
			step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, chasePoint, step);
		} else if (life <= 0) {

			if(!shipDie){
				// A dead ship stops draining the hero and firing.
				CancelInvoke("LifeReducer");
				CancelInvoke("Open");
				CancelInvoke("Rocket");
				// StartDie fires at 1 s, before the 2 s Destroy below, so the wreck, die animation
				// and blast come first.
				Invoke("StartDie",1f);
				shipDie = true;
				robomovement.killPoints += Kpoints;
				TargetInc();
				GameObject temp; 

				// Popups are laid out right to left, 0.5 units apart: ones digit at the ship, then
				// tens, then hundreds for scores of 100 or more, then a plus sign. For 30: 30%10=0
				// at x, 30/10=3 at x-0.5, plus at x-1. For 500: 0, (500/10)%10=0, 500/100=5, plus
				// at x-1.5.
				if(Kpoints<100){
					temp = Instantiate(PointsFly,transform.position,transform.rotation) as GameObject;
					temp.GetComponent<SpriteRenderer>().sprite = AssignImage(Kpoints%10);
					Vector3 temPosition = transform.position;
					temPosition.x -= 0.5f;
					GameObject temp2 = Instantiate(PointsFly,temPosition,transform.rotation) as GameObject;
					temp2.GetComponent<SpriteRenderer>().sprite = AssignImage(Kpoints/10);
					Vector3 temPosition2 = transform.position;
					temPosition2.x -= 1;
					GameObject temp3 = Instantiate(PointsFly,temPosition2,transform.rotation) as GameObject;
					temp3.GetComponent<SpriteRenderer>().sprite = plusSymbol;
				} else{
					temp = Instantiate(PointsFly,transform.position,transform.rotation) as GameObject;
					temp.GetComponent<SpriteRenderer>().sprite = AssignImage(Kpoints%10);
					Vector3 temPosition = transform.position;
					temPosition.x -= 0.5f;
					GameObject temp2 = Instantiate(PointsFly,temPosition,transform.rotation) as GameObject;
					temp2.GetComponent<SpriteRenderer>().sprite = AssignImage((Kpoints/10)%10);
					Vector3 temPosition2 = transform.position;
					temPosition2.x -= 1;
					GameObject temp3 = Instantiate(PointsFly,temPosition2,transform.rotation) as GameObject;
					temp3.GetComponent<SpriteRenderer>().sprite = AssignImage(Kpoints/100);
					Vector3 temPosition3 = transform.position;
					temPosition3.x -= 1.5f;
					GameObject temp4 = Instantiate(PointsFly,temPosition3,transform.rotation) as GameObject;
					temp4.GetComponent<SpriteRenderer>().sprite = plusSymbol;
				}
				
				
			}

			// Flying ships fall with gravity scale 5, while the supertank keeps following its
			// chase point as it dies.
			if(gameObject.tag != "supertank"){
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 5f;
			} else {
				chasePoint.y = chaseHeight;
				chasePoint.z = transform.position.z;
				chasePoint.x = Player.transform.position.x + chaseOffsetX;
				step = speed * Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, chasePoint, step);
			}

			gameObject.GetComponent<Animator>().applyRootMotion = false;
			Destroy(gameObject,2f);

			// The gun prefab is spawned only once per death, guarded by madeGun.
			if(!madeGun){
				Invoke("makeGun",0f);
				madeGun = true;
			}

		}

	}

	void OnCollisionEnter2D(Collision2D collider){

	}
	
	void OnTriggerEnter2D(Collider2D collider){

		// A hit counts only while life > 0. The projectile then plays its die animation, turns
		// kinematic, loses its collider and is removed after 1 s.
		if(collider.gameObject.tag == "playerRocket" && life >0){
			Destroy(collider.gameObject,1F);
			collider.gameObject.GetComponent<Animator>().SetBool("die",true);
			collider.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			collider.gameObject.GetComponent<Collider2D>().enabled = false;

			// Rockets cost 3 × bulletPower, bullets 1× and lasers 2×. With robomovement.bulletO
			// set, life is instead assigned a negative value, so one hit with a positive
			// bulletPower kills.
			if(!robomovement.bulletO){
				life -= 3 * DragonCaller.bulletPower;
			}
			else{
				life = -5 * DragonCaller.bulletPower;
			}
			collider.gameObject.GetComponent<seeker>().enabled = false;
		}else if(collider.gameObject.tag == "bullet" && life>0){
			Destroy(collider.gameObject,1F);
			collider.gameObject.GetComponent<Animator>().SetBool("die",true);
			collider.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			collider.gameObject.GetComponent<Collider2D>().enabled = false;
			if(!robomovement.bulletO){
				life -= DragonCaller.bulletPower;
			}
			else{
				life = -3 * DragonCaller.bulletPower;
			}
			if(DragonCaller.fx == 0){
				Player.GetComponent<AudioSource>().PlayOneShot(HIT);
			}
		}
		else if(collider.gameObject.tag == "laser" && life>0){
			Destroy(collider.gameObject,1F);
			collider.gameObject.GetComponent<Animator>().SetBool("die",true);
			collider.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			collider.gameObject.GetComponent<Collider2D>().enabled = false;
			collider.transform.localScale = new Vector3(1,1,1);
			if(!robomovement.bulletO){
				life -= 2 * DragonCaller.bulletPower;
			}
			else{
				life = -3 * DragonCaller.bulletPower;
			}
			if(DragonCaller.fx == 0){
				Player.GetComponent<AudioSource>().PlayOneShot(HIT);
			}
		}


		else if (collider.gameObject.tag == "bullet" || collider.gameObject.tag == "laser") {
			collider.transform.localScale = new Vector3(1,1,1);
			Destroy(collider.gameObject,1F);
			collider.gameObject.GetComponent<Animator>().SetBool("die",true);
			collider.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			collider.gameObject.GetComponent<Collider2D>().enabled = false;
			collider.transform.localScale = new Vector3(1,1,1);
			if(DragonCaller.fx == 0){
				Player.GetComponent<AudioSource>().PlayOneShot(HIT);
			}

		}



		else if (collider.gameObject.tag == "floor") {

			// Only the flying types sound BLAST at volume 0.2 on a floor trigger. Supertanks stay
			// silent.
			if(gameObject.tag == "battleship" || gameObject.tag == "bomberjet" || gameObject.tag == "helicopter"){
				if(DragonCaller.fx == 0){
					Player.GetComponent<AudioSource>().PlayOneShot(BLAST,0.2F);
				}
			}

		}

	}


	/// <summary>
	/// Runs every 2 s. Battleships and bomberjets fire a volley, and every tag re-rolls its chase
	/// offset and height.
	/// </summary>
	void Open(){	

		if(robomovement.DEAD){
			return;
		}



		if (gameObject.tag == "battleship") {
			Invoke("Close",0.05f);
			shootPlace1.SetActive(true);
			shootPlace2.SetActive(true);
			// Only the first childCount-2 children fire, each shot starting 1.2 left and 5 forward
			// on z from its child. The aim vector runs from the ship's centre, so all shots are
			// parallel. It is not normalized, so force grows with distance: a hero 10 units away
			// gives a force of 3000.
			for (int i = 0; i < transform.childCount-2 ; i++){

				Vector3 tempPlayerPos = Player.transform.position - gameObject.transform.position;
				
				Vector3 startPos =  transform.GetChild(i).gameObject.transform.position;
				startPos.z += 5;
				startPos.x -= 1.2f;
				transform.GetChild(i).gameObject.SetActive(true);
				Rigidbody2D temp = Instantiate(bulletCal,startPos,transform.rotation) as Rigidbody2D;
				float angle = Mathf.Atan2(tempPlayerPos.y,tempPlayerPos.x) * Mathf.Rad2Deg;
				temp.transform.rotation = Quaternion.Euler(new Vector3(0,0,angle));
				temp.AddForce(tempPlayerPos * 300);
			
			}



			// Integer Random.Range excludes the max, so chaseOffsetX is 12, 13 or 14; the float
			// overload includes it.
			chaseOffsetX = Random.Range(12,15);
			chaseHeight = Random.Range(0.5f,3);
		} 
		
		else if (gameObject.tag == "bomberjet") {
			Invoke("Close",0.05f);
			shootPlace1.SetActive(true);
			shootPlace2.SetActive(true);
			// Same volley, with childCount-5 firing children and shots dropped 1.6 on y.
			for (int i = 0; i < transform.childCount-5 ; i++){
				
				Vector3 tempPlayerPos = Player.transform.position - gameObject.transform.position;
				
				Vector3 startPos =  transform.GetChild(i).gameObject.transform.position;
				startPos.z += 5;
				startPos.x -= 1.2f;
				startPos.y -= 1.6f;
				transform.GetChild(i).gameObject.SetActive(true);
				Rigidbody2D temp = Instantiate(bulletCal,startPos,transform.rotation) as Rigidbody2D;
				float angle = Mathf.Atan2(tempPlayerPos.y,tempPlayerPos.x) * Mathf.Rad2Deg;
				temp.transform.rotation = Quaternion.Euler(new Vector3(0,0,angle));
				temp.AddForce(tempPlayerPos * 300);
				
			}
			
			
			
			// Integer overload, so 5 to 14.
			chaseOffsetX = Random.Range(5,15);
			chaseHeight = Random.Range(2f,3.5f);


		} else if (gameObject.tag == "helicopter") {

			chaseOffsetX = Random.Range(6.5f,13f);
			chaseHeight = Random.Range(0f,3f);

		} else if (gameObject.tag == "supertank") {
			// Offset 8 to 14, with the tank held at ground height -3.
			chaseOffsetX = Random.Range(8,15);
			chaseHeight = -3;
		} else {
			chaseOffsetX = Random.Range(8,15);

			// Other tags alternate between heights 0.5 and 2.5 on each call. The first call sees
			// the default 0 and picks 0.5.
			if(chaseHeight == 0.5f){
				chaseHeight = 2.5f;
			}else {
				chaseHeight = 0.5f;
			}

		}
	}

	/// <summary>
	/// Hides the shoot places again 0.05 s after each volley.
	/// </summary>
	void Close(){
		shootPlace1.SetActive(false);
		shootPlace2.SetActive(false);
	}

	/// <summary>
	/// Snaps the wreck to y = -3, keeping x and z, hides every child and starts the die animation.
	/// </summary>
	void StartDie(){
		Vector3 temp = new Vector3(0,-3,0);
		temp.x = gameObject.transform.position.x;
		temp.z = gameObject.transform.position.z;
		gameObject.transform.position = temp;
		for (int i = 0; i < transform.childCount; i++){
			transform.GetChild(i).gameObject.SetActive(false);
		}
		GetComponent<Animator>().SetBool("die",true);
		if(DragonCaller.fx == 0){
			Player.GetComponent<AudioSource>().PlayOneShot(BLAST);
		}
	}

	/// <summary>
	/// Takes 2 from DragonCaller.life each second while the ship lives, unless robomovement.redRobo
	/// is set.
	/// </summary>
	void LifeReducer(){

		if(!robomovement.redRobo){
			DragonCaller.life -= 2;
		}

	}

	void Rocket(){

		if(robomovement.DEAD){
			return;
		}

		// Rockets spawn 3 up and 3 ahead at z 2. The supertank fires three turned 90°, the
		// bomberjet three at 90° and three at 150°, and other tags fire none.
		if (gameObject.tag == "supertank") {
			Vector3 temp = transform.position;
			temp.y += 3;
			temp.x += 3;
			temp.z = 2f;
			Instantiate(rocket,temp,Quaternion.AngleAxis(90,Vector3.forward));
			Instantiate(rocket,temp,Quaternion.AngleAxis(90,Vector3.forward));
			Instantiate(rocket,temp,Quaternion.AngleAxis(90,Vector3.forward));
		} 
		else if (gameObject.tag == "bomberjet") {
			Vector3 temp = transform.position;
			temp.y += 3;
			temp.x += 3;
			temp.z = 2f;
			Instantiate(rocket,temp,Quaternion.AngleAxis(90,Vector3.forward));
			Instantiate(rocket,temp,Quaternion.AngleAxis(90,Vector3.forward));
			Instantiate(rocket,temp,Quaternion.AngleAxis(90,Vector3.forward));
			Instantiate(rocket,temp,Quaternion.AngleAxis(150,Vector3.forward));
			Instantiate(rocket,temp,Quaternion.AngleAxis(150,Vector3.forward));
			Instantiate(rocket,temp,Quaternion.AngleAxis(150,Vector3.forward));
		}


	}

	/// <summary>
	/// Spawns at most one gun prefab where the ship died, and only when the tag matches
	/// topBody.weaponLvl: battleship for 1 or 2, supertank for 3, bomberjet for 4.
	/// </summary>
	void makeGun(){
		Vector3 pos = gameObject.transform.position;
		if (gameObject.tag == "battleship" && topBody.weaponLvl==1) {
			Instantiate(gun1,pos,transform.rotation);
			
		} else if (gameObject.tag == "battleship" && topBody.weaponLvl==2) {
			Instantiate(gun2,pos,transform.rotation);
			
		} else if (gameObject.tag == "supertank" && topBody.weaponLvl == 3) {
			Instantiate(gun3,pos,transform.rotation);
			
		} 
		else if (gameObject.tag == "bomberjet" && topBody.weaponLvl == 4) {
			Instantiate(gun4,pos,transform.rotation);
			
		} 
	}

	/// <summary>
	/// Returns the sprite for 0 to 8, and s9 for any other value, 9 included.
	/// </summary>
	Sprite AssignImage(int num){
		if(num == 0){
			return s0;
		} else if (num == 1){
			return s1;
		} else if (num == 2){
			return s2;
		} else if (num == 3){
			return s3;
		} else if (num == 4){
			return s4;
		} else if (num == 5){
			return s5;
		} else if (num == 6){
			return s6;
		} else if (num == 7){
			return s7;
		} else if (num == 8){
			return s8;
		}else{
			return s9;
		}
	}


	/// <summary>
	/// Adds one to MissionController.MissionStatusVal when the current mission is one of the four
	/// listed for this ship's tag.
	/// </summary>
	void TargetInc(){
		if (gameObject.tag == "battleship") {
			if(MissionController.CurrentMission == 3 || MissionController.CurrentMission == 16 || MissionController.CurrentMission == 26 || MissionController.CurrentMission == 36){
				MissionController.MissionStatusVal++;
			}
		} else if (gameObject.tag == "supertank") {
			if(MissionController.CurrentMission == 4 || MissionController.CurrentMission == 17 || MissionController.CurrentMission == 27 || MissionController.CurrentMission == 37){
				MissionController.MissionStatusVal++;
			}
		}else if (gameObject.tag == "helicopter") {
			if(MissionController.CurrentMission == 2 || MissionController.CurrentMission == 15 || MissionController.CurrentMission == 25 || MissionController.CurrentMission == 35){
				MissionController.MissionStatusVal++;
			}
		} else if (gameObject.tag == "bomberjet") {
			if(MissionController.CurrentMission == 10 || MissionController.CurrentMission == 22 || MissionController.CurrentMission == 32 || MissionController.CurrentMission == 42){
				MissionController.MissionStatusVal++;
			}
		}

	}

}
