/*
 * Runs the lifetime and collision handling of projectiles and bombs, branching on this object's
 * tag and on the tag of whatever it touches. Start schedules a delayed Destroy or a delayed rocket
 * explosion. OnTriggerEnter2D freezes and animates the shot, plays HIT or BLAST through the
 * Player's AudioSource, takes damage off DragonCaller.life, counts shield blocks toward
 * MissionController.MissionStatusVal and counts down a bomb's hits. Update makes bombs pulse
 * between white and red. All collision branches are skipped once robomovement.DEAD is true.
 */
using UnityEngine;


public class Killme : MonoBehaviour {
	
	public AudioClip HIT;
	
	public AudioClip BLAST;
	
	private GameObject Player;
	
	/// <summary>
	/// Player bullets a bomb can absorb; the tenth hit brings it to 0 and sets the bomb off.
	/// </summary>
	private int bombLife = 10;
	
	void Start () {
		// Looked up once by tag; every sound below plays through this object's AudioSource.
		Player = GameObject.FindGameObjectWithTag("Player");
		
		// Tagged shots expire after one second; enemy and player rockets explode after ten.
		if (this.gameObject.tag == "bullet" || this.gameObject.tag=="laser" || this.gameObject.tag=="enemybullet")
		{
			Destroy (this.gameObject,1);
		}
		else if(this.gameObject.tag=="enemyRocket" || this.gameObject.tag=="playerRocket")
		{
			// Invoke finds the method by its name string, so renaming RocketKiller silently stops
			// the ten-second explosion.
			Invoke ("RocketKiller",10);
		}
		else
		{
			Destroy (this.gameObject,10);
		}
	}
void OnTriggerEnter2D(Collider2D collider){

	if(this.gameObject.tag == "enemybullet"&& collider.gameObject.tag=="shield"&& !robomovement.DEAD )
	{
		// A kinematic body stops moving, and the disabled collider keeps the shot from triggering
		// again during its 0.5 s death animation.
		this.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
		this.gameObject.GetComponent<Collider2D>().enabled = false;
		Vector3 temp= this.gameObject.transform.position;
			temp.z = -1;
		// On a shield block the shot is also moved 2 units along x and turned 180 degrees about y
		// before the animation plays.
		temp.x=temp.x+2;
		this.gameObject.transform.position= temp;
		this.gameObject.transform.rotation = Quaternion.Euler(0,180,0);
		Destroy(this.gameObject,0.5f);
		this.gameObject.GetComponent<Animator>().SetBool("die",true);

			// Sounds play only while DragonCaller.fx is 0.
			if (DragonCaller.fx == 0)
			{
                    
				Player.GetComponent<AudioSource>().PlayOneShot(HIT);
			}
	}
	else if(this.gameObject.tag == "enemybullet" && collider.gameObject.tag=="Player" && !robomovement.DEAD  )
	{
		this.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
		this.gameObject.GetComponent<Collider2D>().enabled = false;
		Vector3 temp= this.gameObject.transform.position;
			temp.z = -1;
		this.gameObject.transform.position= temp;
		this.gameObject.transform.rotation = Quaternion.Euler(0,-180,0);
		Destroy(this.gameObject,0.5f);
		this.gameObject.GetComponent<Animator>().SetBool("die",true);
			
			if(robomovement.redRobo==false)
			{
				// Damage falls by 2 per defence point, for example defence 0 costs 10 life and
				// defence 3 costs 4; nothing is taken while robomovement.redRobo is true.
				DragonCaller.life -= (10 - (2*DragonCaller.defence));
			}

			if (DragonCaller.fx == 0)
			{
				Player.GetComponent<AudioSource>().PlayOneShot(HIT);
			}
	}

	else if(this.gameObject.tag == "bomb" && collider.gameObject.tag=="bullet" && !robomovement.DEAD)
	{
		// This branch freezes and removes the player's bullet, not the bomb; the bomb only loses
		// one point of bombLife.
		collider.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
		Destroy(collider.gameObject,0.5f);
		collider.gameObject.GetComponent<Animator>().SetBool("die",true);
		
			bombLife--;
			if(bombLife <=0)
			{
					Player.GetComponent<AudioSource>().PlayOneShot(BLAST);
					this.gameObject.GetComponent<Animator>().SetBool("die",true);
					Destroy(this.gameObject,0.5f);
			}

			if (DragonCaller.fx == 0)
			{
				Player.GetComponent<AudioSource>().PlayOneShot(HIT);
			}
	}

	else if(this.gameObject.tag == "enemyRocket" && collider.gameObject.tag=="Player" && !robomovement.DEAD)
	{
		
		Vector3 temp= this.gameObject.transform.position;
		this.gameObject.GetComponent<Collider2D>().enabled = false;
			temp.z = -1;
		this.gameObject.transform.position= temp;
		this.gameObject.transform.rotation = Quaternion.Euler(0,0,0);
		Destroy(this.gameObject,1);
		this.gameObject.GetComponent<Animator>().SetBool("die",true);
		// The seeker component is turned off so it stops running on the rocket while it explodes.
		this.gameObject.GetComponent<seeker>().enabled=false;

			if(robomovement.redRobo == false)
			{
				// A rocket hit costs a flat 150 life, with no defence reduction.
				DragonCaller.life -=150;
			}

			if (DragonCaller.fx == 0)
			{
				Player.GetComponent<AudioSource>().PlayOneShot(BLAST);
			}
	}																																												
	
	else if(this.gameObject.tag == "enemyRocket" && collider.gameObject.tag=="shield" && !robomovement.DEAD)
	{
		// Missions 11, 23, 33 and 43 are the "Use Shiels" missions in MissionController, so each
		// rocket blocked there adds one toward targets of 5, 10, 30 or 50.
		if(MissionController.CurrentMission==11 || MissionController.CurrentMission == 23 || MissionController.CurrentMission == 33 || MissionController.CurrentMission == 43)
				MissionController.MissionStatusVal++;
		
		Vector3 temp= this.gameObject.transform.position;
		this.gameObject.GetComponent<Collider2D>().enabled = false;
			temp.z = -1;
		this.gameObject.transform.position= temp;
		this.gameObject.transform.rotation = Quaternion.Euler(0,0,0);
		Destroy(this.gameObject,1);
		this.gameObject.GetComponent<Animator>().SetBool("die",true);
		this.gameObject.GetComponent<seeker>().enabled=false;
			
			if (DragonCaller.fx == 0)
			{
				Player.GetComponent<AudioSource>().PlayOneShot(BLAST);
			}
	}
	
	else if(this.gameObject.tag == "enemyRocket" && collider.gameObject.tag=="floor" && !robomovement.DEAD)
	{
		
		Vector3 temp= this.gameObject.transform.position;
		this.gameObject.GetComponent<Collider2D>().enabled = false;
			temp.z = -1;
		this.gameObject.transform.position= temp;
		this.gameObject.transform.rotation = Quaternion.Euler(0,0,0);
		Destroy(this.gameObject,1);
		this.gameObject.GetComponent<Animator>().SetBool("die",true);
		this.gameObject.GetComponent<seeker>().enabled=false;

			if (DragonCaller.fx == 0)
			{
				Player.GetComponent<AudioSource>().PlayOneShot(BLAST);
			}
	}
}







/// <summary>
/// Explodes a rocket that reached its ten-second limit, using the same steps as the collision
/// branches: collider off, z set to -1, death animation, Destroy after 1 s.
/// </summary>
void RocketKiller()
{
	Vector3 temp= this.gameObject.transform.position;
	this.gameObject.GetComponent<Collider2D>().enabled = false;
		temp.z = -1;
	this.gameObject.transform.position= temp;
	this.gameObject.transform.rotation = Quaternion.Euler(0,0,0);
	Destroy(this.gameObject,1);
	this.gameObject.GetComponent<Animator>().SetBool("die",true);
	this.gameObject.GetComponent<seeker>().enabled=false;

		if (DragonCaller.fx == 0)
		{
			Player.GetComponent<AudioSource>().PlayOneShot(BLAST);
		}
}

	void Update(){
		// PingPong over 0.6 divided by 0.5 gives t from 0 to 1.2 and back every 1.2 s; Color.Lerp
		// clamps t at 1, so bombs stay fully red for about 0.2 s of each cycle.
		float t = Mathf.PingPong(Time.time, 0.6f) / 0.5f;
		if(this.gameObject.tag == "bomb" )
		{
			GetComponent<Renderer>().material.color = Color.Lerp(new Color(1, 1, 1), new Color(1,0,0), t);

		}
}
}
