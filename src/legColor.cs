/*
 * Runs once at start: in scene index 1 only, it tints this object's renderer material with one of
 * six colors picked by DragonCaller.btnVal, and any other value leaves the material as it is.
 */
using UnityEngine;

public class legColor : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		if (Application.loadedLevel ==1) {
			if (DragonCaller.btnVal == 1) {
				// Value 1 sets plain white.
				gameObject.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f);
			} else if (DragonCaller.btnVal == 2) {
				gameObject.GetComponent<Renderer> ().material.color = new Color (0.34f, 1f, 0.4f);
			} else if (DragonCaller.btnVal == 3) {
				gameObject.GetComponent<Renderer> ().material.color = new Color (0.91f, 0.454f, 0.454f);
			} else if (DragonCaller.btnVal == 4) {
				gameObject.GetComponent<Renderer> ().material.color = new Color (0f, 0.69f, 0.65f);
			} else if (DragonCaller.btnVal == 5) {
				gameObject.GetComponent<Renderer> ().material.color = new Color (1f, 0.83f, 0.16f);
			} else if (DragonCaller.btnVal == 6) {
				gameObject.GetComponent<Renderer> ().material.color = new Color (0.317f, 0.26f, 0.26f);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
}
