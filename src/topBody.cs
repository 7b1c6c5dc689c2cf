using UnityEngine;

/// <summary>
/// The robot's top: holds the weapon level that big enemies' drops and the powerup pickups read.
/// </summary>
public class topBody : MonoBehaviour {

	/// <summary>
	/// Static, so Start sets it back to 1 for each run; the pickup chain starts at 1.
	/// </summary>
	public static int weaponLvl;

	void Start () {
		weaponLvl = 1;
	}
}
