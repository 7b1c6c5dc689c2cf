using UnityEngine;
using System.Collections;

/// <summary>
/// Runs one endless spawn coroutine per prefab, each spawning just past the main camera's x so
/// objects appear ahead of the robot
/// </summary>
public class icemaker : MonoBehaviour {
	public GameObject buildings;
	public GameObject men;
	public GameObject battleShip;
	public GameObject bomberJet;
	public GameObject helicopter;
	public GameObject jeep;
	public GameObject jet;
	public GameObject tank;
	public GameObject superTank;
	public GameObject greenTurret;
	public GameObject bomb;
	public GameObject parachut;
	public Vector2 spawnValues; //spawn screen position
	public int hazardCount; //how many enemy spawns
	public float spawnWait; //delay before spawns
	public float shiftSpawnUp;
	
	
	/// <summary>
	/// Arguments are (prefab, seconds before first spawn, seconds between spawns); Wait is ignored
	/// for men, jeep, bomb and parachut, which pick random delays, and greenTurret overwrites it
	/// </summary>
	void OnEnable () { //one spawning coroutine per object type
		StartCoroutine (FlyMaker (men,0,1));
		StartCoroutine (FlyMaker (jeep,30,10));
		StartCoroutine (FlyMaker (tank,60,10));
		StartCoroutine (FlyMaker (helicopter,16,20));
		StartCoroutine (FlyMaker (battleShip,35,45));
		StartCoroutine (FlyMaker (superTank,100,45));
		StartCoroutine (FlyMaker (bomberJet,200,150));
		// second independent bomberJet stream, first at 300s then every 15s, on top of the one
		// above
		StartCoroutine (FlyMaker (bomberJet,300,15));
		StartCoroutine (FlyMaker (jet,30,10));
		StartCoroutine (FlyMaker (greenTurret,70,15));
		StartCoroutine (FlyMaker (bomb,5,5));
		StartCoroutine (FlyMaker (parachut,7,5));
		StartCoroutine (FlyMaker (buildings,15,30));
	}

	//coroutine is a continuous loop that pauses for delays between spawns
	IEnumerator FlyMaker (GameObject Fly, float startWait, float Wait) {
		yield return new WaitForSeconds (startWait);
		// never exits, even after death; only the Instantiate is skipped while DEAD
		while (true) {
			//x value predetermined to add to camera position (off screen) 
			spawnValues.x = Camera.main.transform.position.x+ shiftSpawnUp;
			//used for jeep and parachute generation (different location randomness)
			Vector3 spawnPosition=new Vector3();
			// prefabs are matched by reference, so two fields holding the same prefab always take
			// the first matching branch
			if(Fly==men){
				spawnPosition = new Vector3 (spawnValues.x, -4.2f, 0.0f);
			}else if(Fly==jeep){
				// int Random.Range excludes the max, so jeep y is one of -1, 0, 1, 2, 3
				spawnPosition = new Vector3 (spawnValues.x, Random.Range (-1,4), 1.0f);
			}else
				//generated objects are returned with predetermined Y values and different Z values (for visual depth) 
				if (Fly == superTank) {
					spawnPosition = new Vector3 (spawnValues.x, -2.1f, 2.0f);
				} else if (Fly == greenTurret) {
					spawnPosition = new Vector3 (spawnValues.x, -4.3f, 3.0f);
				} else if (Fly == helicopter) {
					spawnPosition = new Vector3 (spawnValues.x, -0.0f, 3.0f);
				} else if (Fly == battleShip) {
					spawnPosition = new Vector3 (spawnValues.x, 0.0f, 3.0f);
				} else if (Fly == bomberJet) {
					spawnPosition = new Vector3 (spawnValues.x, 0.0f, 3.0f);
				} else if (Fly == jet) {
					spawnPosition = new Vector3 (spawnValues.x, 3.0f, 3.0f);
				} else if (Fly == buildings) {
					spawnPosition = new Vector3 (spawnValues.x, -3.0f, 4.0f);
				} else if (Fly == bomb) {
					spawnPosition = new Vector3 (spawnValues.x, -4.3f, -1.0f);
				} else if (Fly == parachut) {
					// int overload gives y of 2 or 3 only
					spawnPosition = new Vector3 (spawnValues.x, Random.Range (2,4), -1.0f);
				} else {
					spawnPosition = new Vector3 (spawnValues.x, -4.0f, -1.0f);
				}
			
			Quaternion spawnRotation = Quaternion.identity;
			//spawn nothing once the player is dead
			if(!robomovement.DEAD){
				Instantiate (Fly, spawnPosition, spawnRotation); 
			}
			// shiftSpawnUp is shared by all coroutines, so only spawns made before any loop
			// reaches this line use the inspector value; after that every stream spawns 10 units
			// ahead of the camera
			shiftSpawnUp = 10.0f;
			//delay generation for different types of Ienumerators as different objects require different spawn rates (for game balance)
			if(Fly==men){ yield return new WaitForSeconds (Random.Range(1,4)); }
			else if(Fly==jeep){ yield return new WaitForSeconds (Random.Range(7,15)); }
			else if(Fly==bomb){ yield return new WaitForSeconds (Random.Range(7,45)); }
			else if(Fly==parachut){ yield return new WaitForSeconds (Random.Range(30,45)); }
			else if(Fly==greenTurret){ Wait=Random.Range(3,10);yield return new WaitForSeconds (Wait); }
			else{ yield return new WaitForSeconds (Wait); }
		}
	}
}
