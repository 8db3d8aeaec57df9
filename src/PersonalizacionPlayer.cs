using UnityEngine;

/// <summary>
/// The character's chosen styles, set by the Seleccion buttons; editando is on while a button is held.
/// </summary>
public class PersonalizacionPlayer : MonoBehaviour {

	public bool editando;
	public int spriteOjo, spriteCuerpo, spriteAccesorio, spritePelo;
}
