using UnityEngine;

/// <summary>
/// Camera follow on x only, keeping y and z.
/// </summary>
public class SeguirPersonaje : MonoBehaviour {

	public Transform personaje;
	/// <summary>
	/// Units the view stays ahead of personaje on x.
	/// </summary>
	public float separacion = 6;
	
	
	// Update is called once per frame
	void Update () {
	
		transform.position = new Vector3(personaje.position.x + separacion, transform.position.y, transform.position.z);
	
	}
}
