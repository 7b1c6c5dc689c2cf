/*
 * Runs the splash and menu screen objects, with behaviour chosen by each object's name. Start
 * resets the time scale, moves the splash object on to scene 1 after a second, and starts two
 * timers that flip the movement flags every 0.5 s and every 30 s. Update fades the start button or
 * drifts the two parachute objects, and clicks load scene 2 or open external pages.
 */
using UnityEngine;

public class splashNext : MonoBehaviour {

	private float step;
	private bool floatUp=true,changeDirz=true;
	private Vector3 v = new Vector3(),u = new Vector3();

	void Start () {
		Time.timeScale=1;
		if(gameObject.name=="splash"){
			Invoke("level1",1f);
		}
		InvokeRepeating("BOOL",0.5f,0.5f);
		InvokeRepeating("ChangeDir",30f,30f);
	}
	
	void Update () {

		if(gameObject.name=="start"){
			// PingPong over 1 makes t rise 0 to 1 and back every 2 seconds, fading blue to red and
			// back.
			float t = Mathf.PingPong(Time.time , 1f) / 1f;
			GetComponent<Renderer>().material.color = Color.Lerp(new Color(0f,0f,1f),new Color(1f,0f,0f),t);
		}
		else if(gameObject.name == "adsParachut1" ||  gameObject.name == "adsParachut2"){
			v=gameObject.transform.position;
			u=gameObject.transform.position;

			if(floatUp){
				v.y+=0.5f;
				u.y-=0.5f;
			}
			else {
				v.y-=0.5f;
				u.y+=0.5f;
			}

			if(changeDirz){
				v.x++;
				u.x--;
			}
			else {
				v.x--;
				u.x++;
			}

			// Each parachute heads half a unit a second toward a point 0.5 up or down and 1
			// sideways; the two move as mirror images.
			step = 0.5f * Time.deltaTime;
			if(gameObject.name!="adsParachut1")
				transform.position = Vector3.MoveTowards(transform.position, v, step);
			else
				transform.position = Vector3.MoveTowards(transform.position, u, step);				
		}
	

	}

	void OnMouseDown(){
		if(gameObject.name == "start"){
			Application.LoadLevel(2);
		}
		else if(gameObject.name == "Defenser"){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.jalviDor.NS");
		}
		else if(gameObject.name == "flappy"){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.jalvidor.flappycavedragons");
		}
	}

	void BOOL(){
		floatUp = !floatUp;
	}

	void ChangeDir(){
		changeDirz = !changeDirz;
	}


	void level1(){
		Application.LoadLevel(1);
	}
	

}
