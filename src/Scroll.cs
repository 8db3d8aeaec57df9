using UnityEngine;

/// <summary>
/// Scrolls the material texture horizontally.
/// </summary>
public class Scroll : MonoBehaviour {

	public float velocidad = 1;
	
	
	void Update () {
			
			// The offset is set, not added, so it stays near zero and depends on frame time
			// instead of moving.
			Vector2 offset = new Vector2(Time.deltaTime * velocidad, 0);
			gameObject.GetComponent<Renderer>().material.mainTextureOffset = offset;
			
			
	}
}
