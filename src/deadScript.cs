/*
 * Draws the pause and game-over GUI every frame in OnGUI. While the hero lives, a pause button
 * freezes time and opens a menu to resume, restart or exit. Once robomovement.DEAD is set, the
 * best score and time are updated and saved, and the dead screen shows. Results and buttons appear
 * 3 s later, including a crown that sends both results to leaderboards through Social, backed by
 * Play Games. The onceAuth preference records whether sign-in should be retried on later deaths.
 */
using UnityEngine;
using System;

public class deadScript : MonoBehaviour {

	public Font font;
	public GameObject DeadScreen1;
	public GameObject DeadScreen2;
	public GameObject DeadScreen3;
	public GameObject smallTable;
	public GameObject medal;
	
	/// <summary>
	/// Static, so it outlives a scene reload, and Start resets it for that reason.
	/// </summary>
	static public bool pause = false;
	GUIStyle myStyle = new GUIStyle();
	GUIStyle myStyle2 = new GUIStyle();
	GUIStyle myStyle3 = new GUIStyle();
	private int highscore;
	private int maxtime;
	public bool AuthDone = false;
	public Texture2D crown;

	/// <summary>
	/// Leaderboard identifiers passed to Social.ReportScore for kill points and time.
	/// </summary>
	string leaderboardScore = "LEADERBOARD_SCORE_ID";
	string leaderboardTime = "LEADERBOARD_TIME_ID";
	

	bool saveHigh = false;
	bool showD = false;
	static Action<bool> br = null;
	static Action<bool> bs = null;
	static Action<bool> bt = null;


	// Use this for initialization
	void Start () {

		// Makes Play Games the platform behind Social before any sign-in or score report.
		GooglePlayGames.PlayGamesPlatform.Activate();

		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;

		pause = false;
		highscore = PlayerPrefs.GetInt("HIGHSCORE",0);
		maxtime = PlayerPrefs.GetInt("MAXTIME",0);
	}


	void OnGUI() {

		// PingPong makes the buttons fade from red to green and back, over 1.2 s and 1.6 s cycles.
		float t = Mathf.PingPong(Time.time, 0.6f) / 0.6f;
		float t2 = Mathf.PingPong(Time.time, 0.8f) / 0.8f;
		myStyle.fontSize = Screen.height/25;
		myStyle.font = font;
		myStyle.normal.textColor = new Color(1.0f,1.0f,1.0f,1.0f);

		myStyle2.fontSize = Screen.height/13;
		myStyle2.font = font;
		myStyle2.normal.textColor = Color.Lerp(new Color(1,0,0), new Color(0,1,0), t);

		myStyle3.fontSize = Screen.height/13;
		myStyle3.font = font;
		myStyle3.normal.textColor = Color.Lerp(new Color(1,0,0), new Color(0,1,0), t2);

		GUIStyle mystyle4 = new GUIStyle ();
		mystyle4.fontSize = Screen.height / 10;
		mystyle4.font = font;
		mystyle4.normal.textColor = new Color (0, 1, 0);

		if (!pause && robomovement.DEAD) {

			// Auto sign-in only after the player has chosen it once. Failure clears onceAuth, so
			// later deaths stop trying, and success sets AuthDone.
			if(PlayerPrefs.GetInt("onceAuth",0) == 1 && AuthDone == false){
				Social.localUser.Authenticate ((bool success) => {
					if(success){
						
						AuthDone = true;
					}
										else
											
											
											PlayerPrefs.SetInt("onceAuth",0);
					return;
				});
			}

			// Bests are compared every frame against the values loaded in Start. saveHigh limits
			// the PlayerPrefs write to once per scene.
			if(robomovement.killPoints>highscore){
				highscore = robomovement.killPoints;
			}

			if(robomovement.time>maxtime){
				maxtime = robomovement.time;
			}

			if(!saveHigh){
				saveHigh = true;
				PlayerPrefs.SetInt("HIGHSCORE",highscore);
				PlayerPrefs.SetInt("MAXTIME",maxtime);
			}
			DeadScreen1.SetActive(true);
			smallTable.SetActive(false);
			medal.SetActive(false);
			// Called every frame while dead. showD turns true 3 s after the first call.
			Invoke("showDead",3f);
			if(showD){

				GUI.Label(new Rect(Screen.width/8,Screen.height/1.7f,Screen.width/3,Screen.height/25), "Your Kill Points : " + robomovement.killPoints,myStyle);
				GUI.Label(new Rect(Screen.width/8,Screen.height/2.3f,Screen.width/3,Screen.height/25), "High Score : " + highscore ,myStyle);
				GUI.Label(new Rect(Screen.width/8,Screen.height/2.1f,Screen.width/3,Screen.height/25), "Max Time : " + maxtime ,myStyle);
				GUI.Label(new Rect(Screen.width/8,Screen.height/1.85f,Screen.width/3,Screen.height/25), "Your Time : " + robomovement.time ,myStyle);
				

			
			if(GUI.Button(new Rect(Screen.width/8, Screen.height/1.5f, Screen.width/7,Screen.height/12), "Play" , myStyle2)){
				Application.LoadLevel(1);
				
				
			}
			if(GUI.Button(new Rect(Screen.width/3.5f, Screen.height/1.5f, Screen.width/7,Screen.height/12), "Exit",myStyle3)){
				Application.Quit();
			}
			// When signed in, both results are reported and each success opens the leaderboard.
			// Otherwise the choice is stored in onceAuth and sign-in starts.
			if(GUI.Button(new Rect(Screen.width/50f, Screen.height/1.3f, Screen.width/5,Screen.height/5),crown, myStyle3)){
				
				if(Social.localUser.authenticated){

					
					Social.ReportScore(robomovement.killPoints,leaderboardScore,success => {
						
						if(success){
							Social.ShowLeaderboardUI();
						}
						
					});
					Social.ReportScore(robomovement.time,leaderboardTime,succ => {
					
					if(succ){
						Social.ShowLeaderboardUI();
					}
					
					});

				}
					
				
				
				else{
					PlayerPrefs.SetInt("onceAuth",1);
					Social.localUser.Authenticate ((bool success) => {
						if(success){
							
						}
						
						
						
					});
				}
				
			}
			}
			
		}
		else {

			// The pause button is drawn only while the hero lives and the game is not paused.
			if(!pause)
			if(GUI.Button (new Rect (Screen.width / 1.85f, Screen.height / 50f, Screen.width / 10, Screen.height / 10),
			              "II", myStyle3)) {
				Time.timeScale = 0;
				pause = true;
				DeadScreen2.SetActive(true);
				
				
			}
		}
		
		
		
		if (pause) {
			
			
			
			
			// The else-if chain handles at most one menu button per frame. Resume restores time
			// scale 1 and hides both screens and the mission panel.
			if (GUI.Button (new Rect (Screen.width / 2f, Screen.height / 2f, Screen.width / 5, Screen.height / 10),
			                "Play", mystyle4)) {
				Time.timeScale = 1;
				pause = false;
				DeadScreen2.SetActive(false);
				MissionController.showMission = false;
				DeadScreen3.SetActive(false);
			} 
			
			else if (GUI.Button (new Rect (Screen.width / 2.2f, Screen.height / 1.7f, Screen.width / 5, Screen.height / 10),
			                     "Restart", mystyle4)) {
				Application.LoadLevel(1);
				// Time.timeScale carries across scene loads, so Restart sets it back to 1.
				Time.timeScale = 1;
			}
			else if (GUI.Button (new Rect (Screen.width / 2f, Screen.height / 1.45f, Screen.width / 5, Screen.height / 10),
			                     "Exit", mystyle4)) {
				Application.Quit();
			}
			
		}
		
	}

	void showDead(){
		showD = true;
	}


}
