/*
 * Keeps the camera level with the Robot on x only, at the x gap measured in Start, and turns off
 * its audio when DragonCaller.music is 1.
 */
using UnityEngine;


public class cameraFollowRobot : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject go = GameObject.Find ("Robot");

		if(DragonCaller.music == 1){
			GetComponent<AudioSource>().enabled = false;
		}
		
		// With no Robot found, player stays null and Update never moves the camera.
		if (go == null) {
			Debug.LogError ("Cudn find object with player!!");
			return;
		}
		player = go.transform;

		offsetX = transform.position.x - player.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		if (player != null) {
			Vector3 pos = transform.position;
			pos.x = player.position.x + offsetX;
			transform.position = pos;
		}
	}

	Transform player;
	
	float offsetX;
}
