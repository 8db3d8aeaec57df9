/*
 * Scrolls the material texture horizontally by velocidad units per second of game time.
 */
using UnityEngine;

public class Scroll : MonoBehaviour {

	public float velocidad = 1;
	
	
	void Update () {
			
			Vector2 offset = new Vector2(Time.time * velocidad, 0);
			gameObject.GetComponent<Renderer>().material.mainTextureOffset = offset;
			
			
	}
}
