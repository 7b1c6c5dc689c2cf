using UnityEngine;

/// <summary>
/// Player: constant forward walk, power-up pickup, bomb damage, level/time counters and on-screen
/// HUD
/// </summary>
public class robomovement : MonoBehaviour {
	/// <summary>
	/// statics outlive scene reloads, which is why Start resets them
	/// </summary>
	public static bool DEAD = false;
	public GameObject gun1, gun2, gun3, electric, allBody, top, legs , elec, ads ; //different guns
	public static bool bulletO , bullet3 , bulletFast , redRobo; //different guns from orb
	public AudioClip magic , BLAST; //magic orb photon sound
	private float forwardSpeed=5f; //contineous left right no need to control as maximus speed in left direction
	public static int bomberJetCount , superTankCount , battleShipCount ; //bomberJet in for missions
	Vector3 PlayerPosition;
	public static int money;
	public static int killPoints;
	public static int time;
	public int level = 1;
	private bool moneyDone=false;
	//next section is for on screen messages when user has colected orb or some achieved some mission 
	private string UpgradeMsg = "LEVEL 1";
	private bool showMsg = true;
	private GUIStyle myStyle = new GUIStyle();
	private GUIStyle myStylered = new GUIStyle();
	private GUIStyle myStylegreen = new GUIStyle();
	public Font font;

	void Start () {
		//all this here to reset buil in case the user comes quit and comes back
		DragonCaller.life=2099;
		DEAD = false;
		killPoints = 0 ;
		time = 0 ;
		Time.timeScale = 1;
		bullet3=false;
		bulletO=false;
		bulletFast=false;
		redRobo=false;
		if (DragonCaller.fx == 1) { //fx is Sound Effects which has two options on and off 0 is on 1 is off
			legs.GetComponent<AudioSource> ().enabled = false; //make legs stop making impact foot sounds
		}
		myStyle.font = font; //set message fonts
		// sizes scale with screen height, e.g. 1080px gives 108 for messages and 36 for the HUD
		myStyle.fontSize = Screen.height / 10; //set messages size
		myStylered.font = font;
		myStylered.normal.textColor = Color.red; //red
		myStylered.fontSize = Screen.height / 30;
		myStylegreen.font = font;
		myStylegreen.normal.textColor = Color.green;
		myStylegreen.fontSize = Screen.height / 30;
		//show message for two secs only, then raise the level at fixed times
		Invoke ("stopShow", 2f); 
		// nine one-off calls raise level to 10 by 220s, then one more level every 30s from 250s
		Invoke ("LevelSetter", 10f);
		Invoke ("LevelSetter", 20f);
		Invoke ("LevelSetter", 45f);
		Invoke ("LevelSetter", 75f);
		Invoke ("LevelSetter", 110f);
		Invoke ("LevelSetter", 135f);
		Invoke ("LevelSetter", 160f);
		Invoke ("LevelSetter", 190f);
		Invoke ("LevelSetter", 220f);
		InvokeRepeating ("LevelSetter", 250f, 30f);
		//repeated function counting the number of seconds
		InvokeRepeating ("times", 0, 1); 
	}

	void Update () {
		//touch is handled in touchcontroller, just to make sure foot sound is turned off when user off game
		if (deadScript.pause || MissionController.showMission) {
			legs.GetComponent<AudioSource> ().enabled = false;
		}
		//just acivate extra body parts in case robot dies event in death script user health bar is less than 0
		//to blow it up and display ads interstitial (full screen ad)
		if (DragonCaller.life < 0) {
			allBody.SetActive (true);
			top.SetActive (false);
			legs.SetActive (false);
			elec.SetActive(false);
			DEAD = true;
			ads.SetActive(true);
		} else if (DragonCaller.life < 200) { //if user particularlt life is low activate belt effect
			electric.SetActive (true);
		} else {
			electric.SetActive (false);
		}
	}
	/* FIXED UPDATE ALIGN YOU WITH FIXED FRAME RATE ALWAYS */
	void FixedUpdate () {
		if (DEAD) {
			return;
		}
		// 5/100 = 0.05 units per fixed step, about 2.5 units/s at Unity's default 0.02s step
		PlayerPosition.x = transform.position.x+(forwardSpeed/100);
		PlayerPosition.y=transform.position.y;
		PlayerPosition.z=transform.position.z;
		transform.position = PlayerPosition;
	}
	/* OnGUI Message , blink between red and green over time !! */
	void OnGUI(){
		if (DEAD) {
			return;
		}
		GUI.Label (new Rect (Screen.width / 7, Screen.height / 7, (Screen.width / 4), (Screen.height / 5)), "LEVEL : " + level.ToString () ,myStylegreen);
		GUI.Label (new Rect (Screen.width / 7, Screen.height / 5.5f, (Screen.width / 4), (Screen.height / 5)), "KILL POINTS : " + killPoints.ToString () ,myStylered);
		GUI.Label (new Rect (Screen.width / 7, Screen.height / 4.5f, (Screen.width / 4), (Screen.height / 5)), "TIME : " + time.ToString () ,myStylegreen);

		if(!DEAD && showMsg){
			// PingPong swings 0 to 1 and back each second, so the message fades red to green and
			// back
			float lerp = Mathf.PingPong (Time.time, 1) / 1;
			myStyle.normal.textColor = Color.Lerp (Color.red, Color.green, lerp);
			GUI.Label (new Rect (Screen.width / 7, Screen.height / 3, (Screen.width / 4), (Screen.height / 5)), UpgradeMsg, myStyle);
		}
	}
	void OnTriggerEnter2D (Collider2D collider){ //collider with touchabel feature , enemy bombs and enemy bullets
		if (collider.gameObject.tag == "bomb") { //colloid with permit(enemy) bombs
			//shows message for 3 seconds
			showMsg=true;
			// earlier pending stopShow calls are not cancelled, so an older one can hide this
			// message sooner
			Invoke("stopShow",3);
			if (!redRobo) {
				UpgradeMsg = "Heavy Damage";
			}
			else{UpgradeMsg = "No Damage";}
			// delayed one second so the crash animation can play before removal
			Destroy (collider.gameObject, 1);
			collider.gameObject.GetComponent<Animator> ().SetBool ("die", true); //make effect like crashing
			collider.gameObject.GetComponent<Collider2D> ().enabled = false; //disable its collider
			if (!redRobo) { //if you didn't pick red Orb, player will be damaged considerblly
				// from full 2099, four bombs leave 99 (electric effect), the fifth gives -401 and
				// kills
				DragonCaller.life -= 500;
			}
			if(DragonCaller.fx==0){GetComponent<AudioSource> ().PlayOneShot (BLAST);}
		}
	}
	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.tag == "powerup") {
			topBody.weaponLvl++; //weapon level 
			// guns switch on only when weaponLvl reaches exactly 3, 4 or 5
			if (topBody.weaponLvl == 3) {
				gun1.SetActive (true);
				if(MissionController.CurrentMission==5){
					MissionController.MissionStatusVal++;
				}
			} else if (topBody.weaponLvl == 4) {
				gun2.SetActive (true);
				if(MissionController.CurrentMission==12){
					MissionController.MissionStatusVal++;
				}
			} else if (topBody.weaponLvl == 5) {
				gun3.SetActive (true);
				if(MissionController.CurrentMission==13){
					MissionController.MissionStatusVal++;
				}
			}
			Destroy (collision.gameObject);
		}
		//empty orbs
		else if (collision.gameObject.tag == "lifeorb") {
			showMsg=true;
			Invoke("stopShow",3);
			UpgradeMsg="LIFE+";
			Destroy (collision.gameObject);
			// life never passes 2099: above 1500 snaps to 2099 (1600 -> 2099), otherwise +300
			// (1000 -> 1300)
			if(DragonCaller.life>1500){DragonCaller.life=2099;}else{DragonCaller.life+=300;} //boost player life energy
			if(DragonCaller.fx==0){GetComponent<AudioSource> ().PlayOneShot (magic);}	//play sound from magic made from orb
		}else if (collision.gameObject.tag == "rateorb") {
			showMsg=true;
			Invoke("stopShow",3);
			UpgradeMsg="RATE+";
			Destroy (collision.gameObject);
			// each rate orb lowers shootRate by 0.1 with no lower bound here
			DragonCaller.shootRate-=0.1f; //boost speed for gun if you pick rateorb will boost bullets as well
			if(DragonCaller.fx==0){GetComponent<AudioSource> ().PlayOneShot (magic);}
		}else if (collision.gameObject.tag == "strengthorb") {
			showMsg=true;
			Invoke("stopShow",3);
			UpgradeMsg="POWER+";
			Destroy (collision.gameObject);
			DragonCaller.bulletPower++; //damage booster
			if(DragonCaller.fx==0){GetComponent<AudioSource> ().PlayOneShot (magic);}
		}
		//timed magical orbs
		else if (collision.gameObject.tag == "bullet3orb") {
			bullet3=true;
			showMsg=true;
			Invoke("stopShow",7);
			// stopSuperPower clears all four timed powers at once, so a pending stop from an
			// earlier orb can end a newer one early
			Invoke("stopSuperPower",7);
			UpgradeMsg="Bullet++";
			Destroy (collision.gameObject);
			DragonCaller.bulletPower++;
			if(DragonCaller.fx==0){GetComponent<AudioSource> ().PlayOneShot (magic);}
		}else if (collision.gameObject.tag == "bulletFastorb") {
			bulletFast=true;
			showMsg=true;
			Invoke("stopShow",7);
			Invoke("stopSuperPower",7);
			UpgradeMsg="Rate++++";
			Destroy (collision.gameObject);
			DragonCaller.bulletPower++;
			if(DragonCaller.fx==0){GetComponent<AudioSource> ().PlayOneShot (magic);}
		}else if (collision.gameObject.tag == "bulletOorb") {
			bulletO=true;
			showMsg=true;
			Invoke("stopShow",7);
			Invoke("stopSuperPower",7);
			UpgradeMsg="O-Bullet";
			Destroy (collision.gameObject);
			DragonCaller.bulletPower++;
			if(DragonCaller.fx==0){GetComponent<AudioSource> ().PlayOneShot (magic);}
		}else if (collision.gameObject.tag == "redRoboorb") {
			redRobo=true;
			Invoke("stopSuperPower",15);
			showMsg=true;
			Invoke("stopShow",15);
			UpgradeMsg="Zero Damage Mode";
			Destroy (collision.gameObject);
			DragonCaller.bulletPower++;
			// red tint stays until stopSuperPower sets top and legs back to white
			top.GetComponent<Renderer>().material.color=new Color(0.8f, 0.2f, 0f); //red color orb
			legs.GetComponent<Renderer>().material.color=new Color(0.8f, 0.2f, 0f);
			if(DragonCaller.fx==0){GetComponent<AudioSource> ().PlayOneShot (magic);}
		}
	}
	//stop msg function
	void stopShow(){
		showMsg = false;
	}
	//increase level , this is counter based once ruuning 
	void LevelSetter(){
		// calls that land while paused, dead or showing a mission are lost, not retried, so level
		// falls behind the schedule
		if(deadScript.pause || DEAD || MissionController.showMission){return;}

		showMsg=true;
		level++;
		UpgradeMsg="LEVEL "+ level.ToString ();
		Invoke("stopShow",2);
	}
	//boost time here , counter
	void times(){
		// only unpaused, alive seconds are counted
		if(deadScript.pause || DEAD || MissionController.showMission){return;}
		time++;
	}
	//when orb power stops, set robo colors back to normal mode
	void stopSuperPower(){
		bullet3 = false;
		bulletO = false;
		bulletFast = false;
		redRobo=false;
		top.GetComponent<Renderer>().material.color=new Color(1f, 1f, 1f);
		legs.GetComponent<Renderer>().material.color=new Color(1f, 1f, 1f);
	}
}
