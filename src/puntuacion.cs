using UnityEngine;

/// <summary>
/// The game's state; each bullet that hits the player takes one of vidas.
/// </summary>
public class puntuacion : MonoBehaviour {

	public int vidas;
}
