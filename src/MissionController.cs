/*
 * Chooses one mission per run, tracks progress against a target and draws the mission banner and a
 * scrollable list of all 43 missions. Start picks an unfinished mission from the tier set by the
 * persisted MissionsCompleted count and sets CurrMissText and MissionTargetVal. Other scripts,
 * Killme among them, raise the static MissionStatusVal. Update marks the mission done in
 * PlayerPrefs once the status reaches the target, and shows the result on death. OnMouseDown
 * pauses the game and toggles the list, which OnGUI draws with a check or uncheck mark for each
 * PlayerPrefs key "MissionNumber" plus the mission number.
 */
using UnityEngine;

public class MissionController : MonoBehaviour {
	
	public Font font;
	/// <summary>
	/// Static and reset in Start; toggled by OnMouseDown and read by OnGUI to draw the mission
	/// list.
	/// </summary>
	public static bool showMission = false;
    public GameObject Board;
	/// <summary>
	/// Scroll offset of the list, passed into and returned from GUI.BeginScrollView each frame and
	/// also moved by touch drags in Update.
	/// </summary>
	public Vector2 scrollPosition = Vector2.zero;
	/// <summary>
	/// Controls the banner; it is cleared ten seconds after Start and again ten seconds after a
	/// success.
	/// </summary>
	bool showCurrMissionText = true;
	public GameObject DeadScreen2;
	/// <summary>
	/// Kept as a field and restyled on every OnGUI call, while myStyle is built fresh each call.
	/// </summary>
	GUIStyle myStyle1 = new GUIStyle();
	
	public Texture2D uncheck;
	public Texture2D check;
	public Texture2D medal;
	/// <summary>
	/// Makes the completion block in Update run once, so the mission is saved and counted a single
	/// time.
	/// </summary>
	bool MissionCompleted;
	
	/// <summary>
	/// In strXY, X picks the objective (1 men, 2 helicopters, and so on up to 10 shields) and Y the
	/// tier from 1 to 4; str01 to str03 are the weapon missions.
	/// </summary>
	string str11;
	string str21;
	string str31;
	string str41;
	string str51;
	string str61;
	string str71;
	string str81;
	string str91;
	string str101;
	
	
	string str12;
	string str22;
	string str32;
	string str42;
	string str52;
	string str62;
	string str72;
	string str82;
	string str92;
	string str102;
	string str13;
	string str23;
	string str33;
	string str43;
	string str53;
	string str63;
	string str73;
	string str83;
	string str93;
	string str103;
	string str14;
	string str24;
	string str34;
	string str44;
	string str54;
	string str64;
	string str74;
	string str84;
	string str94;
	string str104;

	string str01;
	string str02;
	string str03;

	
	/// <summary>
	/// These statics outlive a single instance; Start resets the counters, and Killme raises
	/// MissionStatusVal on shield blocks.
	/// </summary>
	public static int CurrentMission;
	public static int MissionTargetVal;
	public static int MissionStatusVal;
	
	// target / current val;
	
	string CurrMissText;

	Touch touch;


	void Start () {

		// Static fields keep their values across scene loads, so they are cleared here before a
		// new mission is chosen.
		showMission = false;
		MissionTargetVal = 0;
		MissionStatusVal = 0;
		// Invoke runs on scaled time, so this ten-second timer halts while the list has
		// Time.timeScale at 0.
		Invoke ("stopShowCurrMissionText", 10);
		// Tiers follow the completion count: below 13 draws from missions 1 to 13, below 23 from
		// 14 to 23, below 33 from 24 to 33 and below 43 from 34 to 43.
		if (PlayerPrefs.GetInt ("MissionsCompleted", 0) < 13) 
		{
			// Random.Range with int arguments leaves out the upper bound, so this returns 1 to 13.
			CurrentMission = Random.Range (1, 14);

			// Walks forward from the random pick and wraps 13 back to 1; the loop ends only when
			// it reaches a mission in the band with no completion flag.
			while(PlayerPrefs.GetInt("MissionNumber"+CurrentMission,0)!=0)
			{
					CurrentMission++;
					if(CurrentMission==14)
							CurrentMission = 1;

			}
				
		}
		else if (PlayerPrefs.GetInt ("MissionsCompleted", 0) < 23) 
		{
			CurrentMission = Random.Range (14, 24);

		while(PlayerPrefs.GetInt("MissionNumber"+CurrentMission,0)!=0)
			{
				CurrentMission++;
				if(CurrentMission==24)
					CurrentMission = 14;
				
			}
		}
		else if (PlayerPrefs.GetInt ("MissionsCompleted", 0) < 33) 
		{
			CurrentMission = Random.Range (24, 34);

		while(PlayerPrefs.GetInt("MissionNumber"+CurrentMission,0)!=0)
			{
				CurrentMission++;
				if(CurrentMission==34)
					CurrentMission = 24;
				
			}
		}
		else if (PlayerPrefs.GetInt ("MissionsCompleted", 0) < 43) 
		{
			CurrentMission = Random.Range (34, 44);

		while(PlayerPrefs.GetInt("MissionNumber"+CurrentMission,0)!=0)
			{
				CurrentMission++;
				if(CurrentMission==44)
					CurrentMission = 34;
				
			}
		}
		else
		{
			// Once 43 missions are counted, any mission from 1 to 43 can be drawn, finished ones
			// included.
			CurrentMission = Random.Range(1, 44);
		}
		

		
		str11 = "Kill 10 Men" ;
		str12= "Kill 20 Men";
		str13= "Kill 50 Men";
		str14= "Kill 100 Men";
		
		str21= "Blast 5 Helicopters";
		str22= "Blast 10 Helicopters";
		str23= "Blast 20 Helicopters";
		str24= "Blast 50 Helicopters";
		
		str31= "Blast a Battle Ship";
		str32= "Blast 5 Battle Ship";
		str33= "Blast 10 Battle Ship";
		str34= "Blast 20 Battle Ship";
		
		str41= "Blast a Super Tank";
		str42= "Blast 2 Super Tank";
		str43= "Blast 3 Super Tank";
		str44= "Blast 5 Super Tank";
		
		str51= "Blast 5 Launchers";
		str52= "Blast 10 Launchers";
		str53= "Blast 20 Launchers";
		str54= "Blast 50 Launchers";
		
		str61= "Blast a building";
		str62= "Blast 5 building";
		str63= "Blast 10 building";
		str64= "Blast 30 building";
		
		str71= "Blast 5 Jeeps";
		str72= "Blast 10 Jeeps";
		str73= "Blast 20 Jeeps";
		str74= "Blast 50 Jeeps";
		
		str81= "Blast 3 small Tanks";
		str82= "Blast 5 small Tanks";
		str83= "Blast 10 small Tanks";
		str84= "Blast 30 small Tanks";
		
		str91= "Blast a Bomber Jet";
		str92= "Blast 2 Bomber Jet";
		str93= "Blast 3 Bomber Jet";
		str94= "Blast 5 Bomber Jet";
		
		str101= "Use Shiels 5 times";
		str102= "Use Shiels 10 times";
		str103= "Use Shiels 30 times";
		str104= "Use Shiels 50 times";

		str01="Obtain 50-Caliber Gun";
		str02="Obtain Missile Launcher";
		str03="Obtain Lazer Gun";


		// Mission numbers must match the order of the showMissionText calls in OnGUI; for example
		// mission 5 is str01 and mission 11 is str101 with target 5.
		if(CurrentMission==1)
		{
			CurrMissText = str11;
			MissionTargetVal = 10;
		}
		else if(CurrentMission==2)
		{
			CurrMissText = str21;
			MissionTargetVal= 5;
		}
		else if(CurrentMission==3)
		{
			CurrMissText = str31;
			MissionTargetVal= 1;
		}
		else if(CurrentMission==4)
		{
			CurrMissText = str41;
			MissionTargetVal= 1;
		}
		else if(CurrentMission==5)
		{
			CurrMissText = str01;
			MissionTargetVal= 1;
		}
		else if(CurrentMission==6)
		{
			CurrMissText = str51;
			MissionTargetVal= 5;
		}
		else if(CurrentMission==7)
		{
			CurrMissText = str61;
			MissionTargetVal= 1;
		}
		else if(CurrentMission==8)
		{
			CurrMissText = str71;
			MissionTargetVal= 5;
		}
		else if(CurrentMission==9)
		{
			CurrMissText = str81;
			MissionTargetVal= 3;
		}
		else if(CurrentMission==10)
		{
			CurrMissText = str91;
			MissionTargetVal= 1;
		}
		else if(CurrentMission==11)
		{
			CurrMissText = str101;
			MissionTargetVal= 5;
		}
		else if(CurrentMission==12)
		{
			CurrMissText = str02;
			MissionTargetVal= 1;
		}
		else if(CurrentMission==13)
		{
			CurrMissText = str03;
			MissionTargetVal= 1;
		}




		else if(CurrentMission==14)
		{
			CurrMissText = str12;
			MissionTargetVal= 20;
		}
		else if(CurrentMission==15)
		{
			CurrMissText = str22;
			MissionTargetVal= 10;
		}
		else if(CurrentMission==16)
		{
			CurrMissText = str32;
			MissionTargetVal= 5;
		}
		else if(CurrentMission==17)
		{
			CurrMissText = str42;
			MissionTargetVal= 2;
		}
		else if(CurrentMission==18)
		{
			CurrMissText = str52;
			MissionTargetVal= 10;
		}
		else if(CurrentMission==19)
		{
			CurrMissText = str62;
			MissionTargetVal= 5;
		}
		else if(CurrentMission==20)
		{
			CurrMissText = str72;
			MissionTargetVal= 10;
		}
		else if(CurrentMission==21)
		{
			CurrMissText = str82;
			MissionTargetVal= 5;
		}
		else if(CurrentMission==22)
		{
			CurrMissText = str92;
			MissionTargetVal= 2;
		}
		else if(CurrentMission==23)
		{
			CurrMissText = str102;
			MissionTargetVal= 10;
		}
		else if(CurrentMission==24)
		{
			CurrMissText = str13;
			MissionTargetVal= 50;
		}
		else if(CurrentMission==25)
		{
			CurrMissText = str23;
			MissionTargetVal= 20;
		}
		else if(CurrentMission==26)
		{
			CurrMissText = str33;
			MissionTargetVal= 10;
		}
		else if(CurrentMission==27)
		{
			CurrMissText = str43;
			MissionTargetVal= 3;
		}
		else if(CurrentMission==28)
		{
			CurrMissText = str53;
			MissionTargetVal= 20;
		}
		else if(CurrentMission==29)
		{
			CurrMissText = str63;
			MissionTargetVal= 10;
		}
		else if(CurrentMission==30)
		{
			CurrMissText = str73;
			MissionTargetVal= 20;
		}
		else if(CurrentMission==31)
		{
			CurrMissText = str83;
			MissionTargetVal= 10;
		}
		else if(CurrentMission==32)
		{
			CurrMissText = str93;
			MissionTargetVal= 3;
		}
		else if(CurrentMission==33)
		{
			CurrMissText = str103;
			MissionTargetVal= 30;
		}
		else if(CurrentMission==34)
		{
			CurrMissText = str14;
			MissionTargetVal= 100;
		}
		else if(CurrentMission==35)
		{
			CurrMissText = str24;
			MissionTargetVal= 50;
		}
		else if(CurrentMission==36)
		{
			CurrMissText = str34;
			MissionTargetVal= 20;
		}
		else if(CurrentMission==37)
		{
			CurrMissText = str44;
			MissionTargetVal= 5;
		}
		else if(CurrentMission==38)
		{
			CurrMissText = str54;
			MissionTargetVal= 50;
		}
		else if(CurrentMission==39)
		{
			CurrMissText = str64;
			MissionTargetVal= 30;
		}
		else if(CurrentMission==40)
		{
			CurrMissText = str74;
			MissionTargetVal= 50;
		}

		else if(CurrentMission==41)
		{
			CurrMissText = str84;
			MissionTargetVal= 30;
		}
		else if(CurrentMission==42)
		{
			CurrMissText = str94;
			MissionTargetVal= 5;
		}
		else if(CurrentMission==43)
		{
			CurrMissText = str104;
			MissionTargetVal= 50;
		}

	}
	
	
	void Update () 
	{
		// With a target of 5, the frame MissionStatusVal reaches 5 sets the flag, shows
		// "Successful!!" for ten seconds and adds one to MissionsCompleted.
		if(MissionTargetVal<=MissionStatusVal && MissionCompleted==false)
		{
			MissionCompleted = true;
			showCurrMissionText = true;
			CurrMissText = "Successful!!";
			Invoke ("stopShowCurrMissionText", 10);
			PlayerPrefs.SetInt("MissionNumber"+CurrentMission.ToString(),1);
			int a = PlayerPrefs.GetInt("MissionsCompleted",0);
			PlayerPrefs.SetInt("MissionsCompleted",a+1);
		}
		
		else if(MissionTargetVal>MissionStatusVal && robomovement.DEAD)
		{
			CurrMissText = "Failed";
			// GUI calls throw outside OnGUI, so Update only sets the text and OnGUI shows it.
			showCurrMissionText = true;
		}
		else if(MissionTargetVal<MissionStatusVal && robomovement.DEAD)
		{
			CurrMissText = "Successful";
			showCurrMissionText = true;
		}

		/*Mobile Controls *********************************************************/
		if(Input.touchCount > 0)
		{
			touch = Input.touches[0];  
			
			if(touch.phase == TouchPhase.Moved)
			{
				// The vertical finger movement is doubled, so a 15-pixel drag scrolls the list by
				// 30.
				scrollPosition.y += touch.deltaPosition.y*2;
			}
		}
	}
	
	void OnMouseDown()
	{
		// Opening the list freezes the game through Time.timeScale, and closing it also clears
		// deadScript.pause and hides DeadScreen2.
		showMission = !showMission;
		if(showMission==true)
		{
			Time.timeScale = 0;
            Board.SetActive(true);
		}
		else
		{
			Time.timeScale = 1;
            Board.SetActive(false);
			deadScript.pause = false;
			DeadScreen2.SetActive(false);
		}
	}
	
	void OnGUI()
	{
		
		// PingPong with length 1 sweeps t from 0 to 1 and back every 2 seconds; it tints this
		// object's material from white to magenta and the banner text from blue to yellow.
		float t = Mathf.PingPong(Time.time, 1 / 1);
		GetComponent<Renderer>().material.color = Color.Lerp(new Color(1, 1, 1), new Color(1, 0, 1), t);
		
		GUIStyle myStyle = new GUIStyle();
		myStyle.font = font;
		myStyle.alignment = TextAnchor.MiddleCenter;
		myStyle.normal.textColor = new Color(1,1,1);
		// Integer division, so a 1080-pixel-high screen gives a font size of 49.
		myStyle.fontSize= Screen.height/22;
		
		
		myStyle1.font = font;
		myStyle1.alignment = TextAnchor.MiddleCenter;
		myStyle1.normal.textColor =  Color.Lerp(new Color(0, 0, 1), new Color(1,1,0), t);
		myStyle1.fontSize= Screen.height/15;
		
		if(showCurrMissionText== true)
			GUI.Label( new Rect(Screen.width/1.8f,Screen.height/10f, Screen.width/4f ,Screen.height/5), "Mission:\n "+CurrMissText, myStyle1 );
		
		if(showMission == true)
		{
			// The content area is 4.5 screen heights tall so that all 43 rows fit; at 1080 pixels
			// the last row starts at 4752, below the 4860 limit.
			scrollPosition=GUI.BeginScrollView ( new Rect (Screen.width/2.5f,Screen.height/3,Screen.width/2,Screen.height/2), scrollPosition, new Rect (-Screen.width/50,-Screen.height/50,Screen.width/2f,(4.5f)*Screen.height));

			GUI.Label( new Rect(Screen.width/10,0, Screen.width/5.3f ,Screen.height/12), "--ALL MISSIONS--", myStyle );
			GUI.Label( new Rect(Screen.width/10,Screen.width/15, Screen.width/5.3f ,Screen.height/12), "Medals Obtained : "+PlayerPrefs.GetInt("MissionsCompleted",0), myStyle );
			GUI.DrawTexture(new Rect(Screen.width/2.8f,Screen.width/13,Screen.height/20,Screen.height/10), medal, ScaleMode.StretchToFill, true, 10f);
			
			// Each call passes the text together with the mission number used in Start, which
			// selects the row position and the PlayerPrefs key checked for the mark.
			showMissionText(str11, 1, myStyle);
			showMissionText(str21, 2, myStyle);
			showMissionText(str31, 3, myStyle);
			showMissionText(str41, 4, myStyle);
			showMissionText(str01, 5, myStyle);
			showMissionText(str51, 6, myStyle);
			showMissionText(str61, 7, myStyle);
			showMissionText(str71, 8, myStyle);
			showMissionText(str81, 9, myStyle);
			showMissionText(str91, 10, myStyle);
			showMissionText(str101, 11, myStyle);
			showMissionText(str02, 12, myStyle);
			showMissionText(str03, 13, myStyle);
			
			showMissionText(str12, 14, myStyle);
			showMissionText(str22, 15, myStyle);
			showMissionText(str32, 16, myStyle);
			showMissionText(str42, 17, myStyle);
			showMissionText(str52, 18, myStyle);
			showMissionText(str62, 19, myStyle);
			showMissionText(str72, 20, myStyle);
			showMissionText(str82, 21, myStyle);
			showMissionText(str92, 22, myStyle);
			showMissionText(str102, 23, myStyle);
			showMissionText(str13, 24, myStyle);
			showMissionText(str23, 25, myStyle);
			showMissionText(str33, 26, myStyle);
			showMissionText(str43, 27, myStyle);
			showMissionText(str53, 28, myStyle);
			showMissionText(str63, 29, myStyle);
			showMissionText(str73, 30, myStyle);
			showMissionText(str83, 31, myStyle);
			showMissionText(str93, 32, myStyle);
			showMissionText(str103, 33, myStyle);
			showMissionText(str14, 34, myStyle);
			showMissionText(str24, 35, myStyle);
			showMissionText(str34, 36, myStyle);
			showMissionText(str44, 37, myStyle);
			showMissionText(str54, 38, myStyle);
			showMissionText(str64, 39, myStyle);
			showMissionText(str74, 40, myStyle);
			showMissionText(str84, 41, myStyle);
			showMissionText(str94, 42, myStyle);
			showMissionText(str104, 43, myStyle);

			
			GUI.EndScrollView();
			
		}
	}
	
	void showMissionText(string str , int i , GUIStyle myStyle)
	{
		// Screen.height / 10 is integer division, so rows are placed at whole-pixel steps, for
		// example 108 on a 1080-pixel screen.
		float yMargin = Screen.height / 10;
		GUI.DrawTexture(new Rect(0,(i+1.2f)*yMargin,Screen.height/30,Screen.height/15), medal, ScaleMode.StretchToFill, true, 10f);
		GUI.Label( new Rect(Screen.width/8,(i+1)*yMargin, Screen.width/5.3f ,Screen.height/12), str, myStyle );
		// The key is built the same way Update saves it, so missions set to 1 there get the check
		// texture here.
		if(PlayerPrefs.GetInt("MissionNumber"+i,0)==1)
		{
			GUI.DrawTexture(new Rect(Screen.width/2.5f,(i+1.25f)*yMargin,Screen.height/25,Screen.height/25), check, ScaleMode.StretchToFill, true, 10f);
		}
		else
		{
			GUI.DrawTexture(new Rect(Screen.width/2.5f,(i+1.25f)*yMargin,Screen.height/30,Screen.height/30), uncheck, ScaleMode.StretchToFill, true, 10f);
		}
	}
	
	/// <summary>
	/// Called through Invoke by name from Start and Update to hide the banner.
	/// </summary>
	void stopShowCurrMissionText()
	{
		showCurrMissionText=false;
	}
}
