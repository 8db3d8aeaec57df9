/*
 * Makes a UI button set one sprite index on cuerpoPlayer's PersonalizacionPlayer, marking it as
 * being edited when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class Seleccion : MonoBehaviour {

	public bool Ojos, Cuerpo, Accesorio, Pelo;
	public bool VIP;
	private PersonalizacionPlayer pers;
	public int SelectInt;

	void Start () {

		VIP = PlayerPrefsPlus.GetBool("VIP");
		pers = GameObject.Find ("cuerpoPlayer").GetComponent<PersonalizacionPlayer>();
		GetComponent<Button>().onClick.AddListener(() =>{ 
			pers.editando =true;
			if(Ojos){

				// Without VIP, an index at or above each category's limit falls back to a free
				// index; for eyes, SelectInt 7 becomes 1. The fallback also overwrites SelectInt
				// itself.
				if(SelectInt >= 6 && VIP== false){
					SelectInt = 1;
				}
				pers.spriteOjo= SelectInt;
			}
			if(Cuerpo){

				if(SelectInt >= 5 && VIP == false ){
					SelectInt = 0;
				}
					pers.spriteCuerpo = SelectInt;
			}
			if(Accesorio){

				if(SelectInt >= 4 && VIP == false){
				   	SelectInt = 1;
				}

					pers.spriteAccesorio = SelectInt;
			}
			if(Pelo){

				if(SelectInt >= 4 && VIP == false){
					SelectInt = 1;
				}

					pers.spritePelo = SelectInt;

			} });
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseUp(){
		pers.editando =false;
	}
}
