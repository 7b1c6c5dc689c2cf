/*
 * Runs a robot selection and shop screen. Each click on this object moves the static index btnVal
 * through six robots, with a 1.7-second cooldown. Update slides the current robot to a display
 * point, moves the previous one out and parks the next one at the start point. OnMouseDown writes
 * the chosen robot's stats into public static fields. OnGUI draws the stats, the money balance,
 * the music and FX toggles, and the unlock and gun buttons, storing ownership and money in
 * PlayerPrefs. Pressing Play hides the menu and turns on the tutorial object, and from then on a
 * full-screen button loads scene 2.
 */
using UnityEngine;

public class DragonCaller : MonoBehaviour
{

	private Transform target;
	public Font font28;
	public float fast = 10.0f;
	/// <summary>
	/// The selected robot, from 1 to 6. Start sets it to 1, and each click that passes the cooldown
	/// raises it by one, wrapping from 7 back to 1.
	/// </summary>
	public static int btnVal;
	/// <summary>
	/// The initializer of 2 is overwritten: Start sets this to 600 and OnMouseDown sets it again
	/// for each robot.
	/// </summary>
	public static int life = 2;
	/// <summary>
	/// WL1 to WL3 are set true by BuyGun when the shown robot owns that gun, and are cleared on
	/// every click that passes the cooldown.
	/// </summary>
	public static bool WL1;
	public static bool WL2;
	public static bool WL3;
	public static int bulletPower = 1;
	public static int defence = 1;
	public static float shootRate = 1.1f;
	/// <summary>
	/// Stays 0 until the first click passes the cooldown. In state 1 this keeps roboBlack from
	/// being moved to endPos on first load; it leaves only after the cycle returns from robot 6.
	/// </summary>
	int start ;
	/// <summary>
	/// For both music and fx, 0 means on and 1 means off. Both are read from PlayerPrefs with a
	/// default of 0, so they start on.
	/// </summary>
	public static int music ;
	public static int fx ;
	/// <summary>
	/// The earliest Time.time at which a click may advance the selection. Its starting value of 5
	/// ignores advancing clicks for the first five seconds of play.
	/// </summary>
	public float shootTime = 5.0f;
	public GameObject roboBlack ;
	public GameObject roboBlue ;
	public GameObject roboGreen ;
	public GameObject roboRed ;
	public GameObject roboOrange ;
	public GameObject roboDef ;
	public GameObject rytPos ;
	public GameObject StartPos ;
	public GameObject endPos ;
	public GameObject Music ;
	public GameObject tuts ;
	string Names ;
	string lifeS ;
	string defenceS ;
	string power ;
	string rate ;
	public Camera cam ;
	public AudioClip btn_yes;
	public AudioClip btn_no;
	/// <summary>
	/// True while the shop menu is drawn. UnlockRobot's Play button sets it false, which switches
	/// OnGUI to the single full-screen button.
	/// </summary>
	bool YESGUI = true ;
	/// <summary>
	/// While true, OnGUI shows "Low Money!" in place of the balance. A failed purchase sets it, and
	/// InsufficientBoolFunc clears it two seconds later.
	/// </summary>
	bool InsufficientBool ;
	GUIStyle bigStyle = new GUIStyle();
	GUIStyle smallStyle = new GUIStyle();
	GUIStyle smallColorStyle = new GUIStyle();
	void Start ()
	{
		// Restores normal time so Time.deltaTime and the delayed Invoke calls advance.
		Time.timeScale = 1;
		btnVal = 1;
		Names = "STEEL BOT" ;
		lifeS = "***";
		defenceS = "***";
		power = "***";
		rate = "***";
		life =600 ;
		bulletPower = 1;
		shootRate = 1.1f;
		defence = 1;
		music = PlayerPrefs.GetInt ("music", 0);
		// Music on (0) means the Music object is enabled.
		if (music == 0) {
			Music.SetActive (true);
		} else {
			Music.SetActive (false);
		}
		fx = PlayerPrefs.GetInt ("fx", 0);
	}

	void Update ()
	{

		// The distance each robot may move this frame. With fast 10 at 60 fps that is about 0.17
		// units, and MoveTowards stops exactly at the target without overshooting.
		float step = fast * Time.deltaTime;
		// Each state moves the previous robot to endPos and the current one to rytPos, and snaps
		// the next one to StartPos ready to slide in. The order is roboDef, roboGreen, roboRed,
		// roboBlue, roboOrange, roboBlack. For example, at state 3 green leaves, red arrives and
		// blue waits.
		if (btnVal == 1) {
			if (start ==1) {
				roboBlack.transform.position = Vector3.MoveTowards (roboBlack.transform.position, endPos.transform.position, step);
			}
			roboDef.transform.position = Vector3.MoveTowards (roboDef.transform.position, rytPos.transform.position, step);
			roboGreen.transform.position = StartPos.transform.position;
		} else if (btnVal == 2) {
			roboDef.transform.position = Vector3.MoveTowards (roboDef.transform.position, endPos.transform.position, step);
			roboGreen.transform.position = Vector3.MoveTowards (roboGreen.transform.position, rytPos.transform.position, step);
			roboRed.transform.position = StartPos.transform.position;
		} else if (btnVal == 3) {
			roboGreen.transform.position = Vector3.MoveTowards (roboGreen.transform.position, endPos.transform.position, step);
			roboRed.transform.position = Vector3.MoveTowards (roboRed.transform.position, rytPos.transform.position, step);
			roboBlue.transform.position = StartPos.transform.position;
		} else if (btnVal == 4) {
			roboRed.transform.position = Vector3.MoveTowards (roboRed.transform.position, endPos.transform.position, step);
			roboBlue.transform.position = Vector3.MoveTowards (roboBlue.transform.position, rytPos.transform.position, step);
			roboOrange.transform.position = StartPos.transform.position;
		} else if (btnVal == 5) {
			roboBlue.transform.position = Vector3.MoveTowards (roboBlue.transform.position, endPos.transform.position, step);
			roboOrange.transform.position = Vector3.MoveTowards (roboOrange.transform.position, rytPos.transform.position, step);
			roboBlack.transform.position = StartPos.transform.position;
		} else if (btnVal == 6) {
			roboOrange.transform.position = Vector3.MoveTowards (roboOrange.transform.position, endPos.transform.position, step);
			roboBlack.transform.position = Vector3.MoveTowards (roboBlack.transform.position, rytPos.transform.position, step);
			roboDef.transform.position = StartPos.transform.position;
		}
	}

	/// <summary>
	/// Unity calls this when this object's collider is clicked. The click sound plays even when the
	/// cooldown blocks the selection change.
	/// </summary>
	void OnMouseDown ()
	{
		if (fx == 0) {
			GetComponent<AudioSource> ().PlayOneShot (btn_yes);
		}
		if (Time.time >= shootTime) {
			WL1 = false;
			WL2 = false;
			WL3 = false;
			start = 1;
			// For example, from robot 6 the index goes to 7 and is wrapped back to 1, starting the
			// cycle again.
			btnVal++;
			if (btnVal == 7) {
				btnVal = 1;
			}
			shootTime = Time.time + 1.7f;
		}

		// Applies the stats for the current index whether or not the click advanced it. Life rises
		// from 600 to 2000 across the six robots. Lower shootRate values (0.8 for robot 2, 0.6 for
		// robot 6) appear with the longest rate star strings.
		if (btnVal == 1) {
			lifeS = "***";
			Names = "STEEL BOT" ;
			defenceS = "***";
			power = "***";
			rate = "***";
			life =600 ;
			bulletPower = 1;
			shootRate = 1.1f;
			defence = 1;
		} else if (btnVal == 2) {
			lifeS = "****";
			Names = "NICKEL BOT" ;
			defenceS = "***";
			power = "***";
			rate = "******";
			life = 900;
			bulletPower = 1;
			shootRate = 0.8f;
			defence = 1;
		} else if (btnVal == 3) {
			lifeS = "*****";
			Names = "COPPER BOT" ;
			defenceS = "***";
			power = "******";
			rate = "****";
			life = 1200;
			bulletPower = 3;
			shootRate = 1f;
			defence = 1;
		} else if (btnVal == 4) {
			lifeS = "******";
			Names = "CHROMIUM BOT" ;
			defenceS = "******";
			power = "***";
			rate = "****";
			life =1500 ;
			bulletPower = 1;
			shootRate = 1f;
			defence = 3;
		} else if (btnVal == 5) {
			lifeS = "*******";
			Names = "GOLDEN BOT" ;
			defenceS = "****";
			power = "****";
			rate = "****";
			life = 1800;
			bulletPower = 2;
			shootRate = 1f;
			defence = 2;
		} else if (btnVal == 6) {
			lifeS = "********";
			Names = "BLACK ALLOY BOT" ;
			defenceS = "*****";
			power = "*****";
			rate = "*****";
			life =2000 ;
			bulletPower = 3;
			shootRate = 0.6f;
			defence = 3;
		}
	}

	/// <summary>
	/// Unity may call this several times per frame, so the styles are rebuilt on each call. Font
	/// sizes scale with the screen height: at 1080 pixels, displayStyle gets 1080/19 = 56 by
	/// integer division and bigStyle gets 120.
	/// </summary>
	void OnGUI ()
	{
		
		// t moves from 0 to 1 and back over two seconds, which makes the NEXT text and the small
		// buttons pulse between red and green.
		float t = Mathf.PingPong (Time.time, 1f) / 1f;
		GUIStyle displayStyle = new GUIStyle();
			displayStyle.font = font28;
			displayStyle.alignment = TextAnchor.MiddleCenter;
		displayStyle.normal.textColor = new Color (0.3f, 0.6f, 0);
		displayStyle.fontSize = Screen.height / 19;
		smallColorStyle.font = font28;
		smallColorStyle.alignment = TextAnchor.MiddleCenter;
		smallColorStyle.normal.textColor = Color.Lerp (new Color (1f, 0.0f, 0.0f), new Color (0.0f, 1f, 0.0f), t);
		smallColorStyle.fontSize = Screen.height / 22;
		smallStyle.font = font28;
		smallStyle.normal.textColor = new Color (1f, 0.4f, 0);
		smallStyle.fontSize = Screen.height / 25;
		GUIStyle displayStyle2 = new GUIStyle();
			displayStyle2.font = font28;
		displayStyle2.normal.textColor = new Color (0.2f, 0.5f, 0);
		displayStyle2.fontSize = Screen.height / 10;
			bigStyle.font = font28;

	
		bigStyle.normal.textColor = Color.Lerp (new Color (1f, 0.0f, 0.0f), new Color (0.2f, 0.8f, 0f), t);
		bigStyle.fontSize = Screen.height / 9;
		if (YESGUI)//start of yesGUI
		{
			// Each robot pairs a PlayerPrefs lock suffix and unlock price with three gun prices.
			// Robot 1 costs 0, so its Buy button always succeeds.
			if (btnVal == 1) {
				UnlockRobot ("b1", 0);
				BuyGun (roboDef, 5000, 10000, 15000);
			} else if (btnVal == 2) {
				UnlockRobot ("g1", 50000);
				BuyGun (roboGreen, 10000, 15000, 20000);
			} else if (btnVal == 3) {
				UnlockRobot ("r1", 100000);
				BuyGun (roboRed, 15000, 20000, 25000);
			} else if (btnVal == 4) {
				UnlockRobot ("b2", 500000);
				BuyGun (roboBlue, 25000, 30000, 35000);
			} else if (btnVal == 5) {
				UnlockRobot ("g2", 1000000);
				BuyGun (roboOrange, 30000, 35000, 40000);
			} else if (btnVal == 6) {
				UnlockRobot ("r2", 5000000);
				BuyGun (roboBlack, 35000, 40000, 50000);
			}
			if (InsufficientBool) {
			
				GUI.Label (new Rect (Screen.width / 1.67f, Screen.height / 4.2f, Screen.width / 5.3f, Screen.height / 12), "Low Money!", displayStyle); 
			} else {
				// The balance shown is the stored MONEY value, which defaults to 0.
				GUI.Label (new Rect (Screen.width / 1.76f, Screen.height / 4.2f, Screen.width / 5.3f, Screen.height / 12), PlayerPrefs.GetInt ("MONEY", 0).ToString (), displayStyle); 
			}
				GUI.Label (new Rect (Screen.width / 1.20f, Screen.height / 10f, Screen.width / 3, Screen.height / 5), "NEXT", bigStyle); 

			GUI.Label (new Rect (Screen.width / 1.9f, Screen.height - Screen.height / 2.2f, Screen.width / 5, Screen.height / 12), "Life ", smallStyle);		//Life
			GUI.Label (new Rect (Screen.width / 1.9f, Screen.height - Screen.height / 2.7f, Screen.width / 5, Screen.height / 12), "Defence ", smallStyle);	//Defence
			GUI.Label (new Rect (Screen.width / 1.9f, Screen.height - Screen.height / 3.5f, Screen.width / 5, Screen.height / 12), "Power ", smallStyle);	//Attack
			GUI.Label (new Rect (Screen.width / 1.9f, Screen.height - Screen.height / 4.7f, Screen.width / 5, Screen.height / 12), "Rate ", smallStyle);		//Rate

			GUI.Label (new Rect (Screen.width / 1.75f, Screen.height - Screen.height / 1.95f, Screen.width / 3f, Screen.height / 12), Names, smallStyle);
			GUI.Label (new Rect (Screen.width / 1.55f, Screen.height - Screen.height / 2.2f, Screen.width / 3f, Screen.height / 12), lifeS, smallStyle);
			GUI.Label (new Rect (Screen.width / 1.55f, Screen.height - Screen.height / 2.7f, Screen.width / 3.8f, Screen.height / 12), defenceS, smallStyle);
			GUI.Label (new Rect (Screen.width / 1.55f, Screen.height - Screen.height / 3.5f, Screen.width / 5.2f, Screen.height / 12), power, smallStyle);
			GUI.Label (new Rect (Screen.width / 1.55f, Screen.height - Screen.height / 4.7f, Screen.width / 8f, Screen.height / 12), rate, smallStyle);

			// Because of the &&, GUI.Button is evaluated for only one of the two states, so only
			// one music button is drawn. A press flips the stored value, the Music object and the
			// field together.
			if (music == 0 && GUI.Button (new Rect (Screen.width / 12f, Screen.height / 1.27f, Screen.width / 7, Screen.height / 20), "Music: On", smallColorStyle)) {
				PlayerPrefs.SetInt ("music", 1);
				Music.SetActive (false);
				music = 1;
			} else if (music == 1 && GUI.Button (new Rect (Screen.width / 12f, Screen.height / 1.27f, Screen.width / 7, Screen.height / 20), "Music: OFF", smallColorStyle)) {	
				PlayerPrefs.SetInt ("music", 0);
				Music.SetActive (true);
				music = 0;
			}
			if (fx == 0 && GUI.Button (new Rect (Screen.width / 12f, Screen.height / 1.17f, Screen.width / 7, Screen.height / 20), "FX: On", smallColorStyle)) {
				PlayerPrefs.SetInt ("fx", 1);
				fx = 1;
			} else if (fx ==1 && GUI.Button (new Rect (Screen.width / 12f, Screen.height / 1.17f, Screen.width / 7, Screen.height / 20), "FX: OFF", smallColorStyle)) {
				PlayerPrefs.SetInt ("fx", 0);
				fx = 0;
				GetComponent<AudioSource> ().PlayOneShot (btn_yes);
			}








		} else {
			// After Play, the whole screen is one invisible button, and a click anywhere loads
			// scene 2.
			if (GUI.Button (new Rect (0, 0, Screen.width, Screen.height), " ", bigStyle)) {
				Application.LoadLevel (2);
				if (fx == 0) {
					GetComponent<AudioSource> ().PlayOneShot (btn_yes);
				}
			}
		}// end of Yes GUI
	}

	/// <summary>
	/// Reads the key "lock" + n, where 1 means owned and 0 means not owned. An owned robot gets a
	/// Play button. An unowned one gets a Buy button with its price. A stored value other than 0 or
	/// 1 draws neither.
	/// </summary>
	void UnlockRobot (string n, int val)
	{ 

		if (PlayerPrefs.GetInt ("lock" + n, 0) == 1) {
			if (GUI.Button (new Rect (Screen.width / 1.225f, Screen.height / 1.26f, Screen.width / 3, Screen.height / 5), "Play", bigStyle)) {
				YESGUI = false ;
				tuts.SetActive (true);
				if (fx == 0) {
					GetComponent<AudioSource> ().PlayOneShot (btn_yes);
				}
			}
		} else if (PlayerPrefs.GetInt ("lock" + n, 0) == 0) {
			bigStyle.fontSize = Screen.height / 9;
			if (GUI.Button (new Rect (Screen.width / 1.225f, Screen.height / 1.29f, Screen.width / 3, Screen.height / 5), " Buy", bigStyle))
			{
				// A purchase needs a balance of at least the price. For example, 60000 spent on
				// "g1" at 50000 leaves 10000 and marks the robot owned. With too little money, the
				// money is left unchanged and the low-money message shows for two seconds.
				if (PlayerPrefs.GetInt ("MONEY")>=val) {
					if (fx == 0) {
						GetComponent<AudioSource> ().PlayOneShot (btn_yes);
					}
					PlayerPrefs.SetInt ("MONEY", PlayerPrefs.GetInt ("MONEY", 0) - val);

					PlayerPrefs.SetInt ("lock" + n, 1);

				} else {
					InsufficientBool = true ;
					Invoke ("InsufficientBoolFunc", 2.0f);

					if (fx == 0) {
						GetComponent<AudioSource> ().PlayOneShot (btn_no);
					}
				}	
			}
			GUI.Label (new Rect (Screen.width / 1.22f, Screen.height / 1.15f, Screen.width / 3, Screen.height / 5), "For " + val.ToString () + " $", smallStyle); 
	
		}
	}

	/// <summary>
	/// Handles three guns per robot, using keys made of the robot object's name plus "gun1", "gun2"
	/// or "gun3". They must be bought in order: gun2 is offered only once gun1 is owned, and gun3
	/// only once both are owned. The three conditions exclude each other, so at most one purchase
	/// button is drawn in their shared rectangle.
	/// </summary>
	void BuyGun (GameObject Robo, int c1, int c2, int c3)
	{
		
		if (PlayerPrefs.GetInt (Robo.gameObject.name.ToString () + "gun2", 0) == 1 && PlayerPrefs.GetInt (Robo.gameObject.name.ToString () + "gun1", 0) == 1 && PlayerPrefs.GetInt (Robo.gameObject.name.ToString () + "gun3", 0) == 0) {
			if (GUI.Button (new Rect (Screen.width / 3.4f, Screen.height / 4.9f, Screen.width / 7, Screen.height / 7), "Unlock\nPlazma Ray\ncost :" + c3.ToString () + "$", smallColorStyle)) {
				if (PlayerPrefs.GetInt ("MONEY", 0) >= c3) {
					if (fx == 0) {
						GetComponent<AudioSource> ().PlayOneShot (btn_yes);
					}
					PlayerPrefs.SetInt (Robo.gameObject.name.ToString () + "gun3", 1);

					PlayerPrefs.SetInt ("MONEY", PlayerPrefs.GetInt ("MONEY", 0) - c3);
				} else {
					if (fx == 0) {
						GetComponent<AudioSource> ().PlayOneShot (btn_no);
					}
					InsufficientBool = true ;
					Invoke ("InsufficientBoolFunc", 2.0f);
				}
			}
		} else if (PlayerPrefs.GetInt (Robo.gameObject.name.ToString () + "gun3", 0) == 1) {
			// For an owned gun, the model under "gun" is hidden and the matching one under
			// "player_top" is shown. The matching WL flag is also set; clicks that pass the
			// cooldown clear these flags.
			Robo.transform.FindChild ("gun").gameObject.transform.FindChild ("gun_3").gameObject.SetActive (false);
			Robo.transform.FindChild ("player_top").gameObject.transform.FindChild ("gun_3").gameObject.SetActive (true);
			DragonCaller.WL3 = true;
		}


//***********************************gun2**************
		if (PlayerPrefs.GetInt (Robo.gameObject.name.ToString () + "gun1", 0) == 1 && PlayerPrefs.GetInt (Robo.gameObject.name.ToString () + "gun2", 0) == 0) {

			if (GUI.Button (new Rect (Screen.width / 3.4f, Screen.height / 4.9f, Screen.width / 7, Screen.height / 7), "Unlock\nLauncher\ncost :" + c2.ToString () + "$", smallColorStyle)) {
				if (PlayerPrefs.GetInt ("MONEY", 0) >= c2) {
					if (fx == 0) {
						GetComponent<AudioSource> ().PlayOneShot (btn_yes);
					}
					PlayerPrefs.SetInt (Robo.gameObject.name.ToString () + "gun2", 1);

					PlayerPrefs.SetInt ("MONEY", PlayerPrefs.GetInt ("MONEY", 0) - c2);
				} else {
					InsufficientBool = true ;
					if (fx == 0) {
						GetComponent<AudioSource> ().PlayOneShot (btn_no);
					}
					Invoke ("InsufficientBoolFunc", 2.0f);
				}
			}

		} else if (PlayerPrefs.GetInt (Robo.gameObject.name.ToString () + "gun2", 0) == 1) {
			Robo.transform.FindChild ("gun").gameObject.transform.FindChild ("gun_2").gameObject.SetActive (false);
			Robo.transform.FindChild ("player_top").gameObject.transform.FindChild ("gun_2").gameObject.SetActive (true);
			DragonCaller.WL2 = true;
		}
//**********************************gun1***************

		if (PlayerPrefs.GetInt (Robo.gameObject.name.ToString () + "gun1", 0) == 0) {
			// The first gun has no prerequisite. For roboGreen the prices are 10000, 15000 and
			// 20000, so buying all three costs 45000.
			if (GUI.Button (new Rect (Screen.width / 3.4f, Screen.height / 4.9f, Screen.width / 7, Screen.height / 7), "Unlock\n50Caliber\ncost :" + c1.ToString () + "$", smallColorStyle)) {
				if (PlayerPrefs.GetInt ("MONEY", 0) >= c1) {
					if (fx == 0) {
						GetComponent<AudioSource> ().PlayOneShot (btn_yes);
					}
					PlayerPrefs.SetInt (Robo.gameObject.name.ToString () + "gun1", 1);

					PlayerPrefs.SetInt ("MONEY", PlayerPrefs.GetInt ("MONEY", 0) - c1);
				} else {
					if (fx == 0) {
						GetComponent<AudioSource> ().PlayOneShot (btn_no);
					}
					InsufficientBool = true;
					Invoke ("InsufficientBoolFunc", 2.0f);
				}
			}
		} else if (PlayerPrefs.GetInt (Robo.gameObject.name.ToString () + "gun1", 0) == 1) {
			Robo.transform.FindChild ("gun").gameObject.transform.FindChild ("gun_1").gameObject.SetActive (false);
			Robo.transform.FindChild ("player_top").gameObject.transform.FindChild ("gun_1").gameObject.SetActive (true);
			DragonCaller.WL1 = true;
		}

	}

	/// <summary>
	/// Called by name through Invoke two seconds after a failed purchase, putting the balance label
	/// back.
	/// </summary>
	void InsufficientBoolFunc ()
	{
		InsufficientBool = false ;
	}
}
