/*
 * A color swatch button: a click saves its Image color under the key held in color and reapplies
 * all colors through GeneralColor. Locked swatches become non-interactable, while unlocked ones
 * destroy their second child.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeleccionColor : MonoBehaviour {

	public string color;
	private GeneralColor ColorGeneral;
	public bool bloqueado;
	public string colorString;

	void Start () {

		// While bloqueoo is 0, Bloqueo marks this swatch locked; Bloqueando sets that flag half a
		// second later, so every swatch starting in that window locks itself first.
		if(PlayerPrefs.GetInt("bloqueoo") == 0){
			Bloqueo();
		}

		Invoke("Bloqueando",0.5f);

		bloqueado = PlayerPrefsPlus.GetBool(color+colorString);
		ColorGeneral = GameObject.Find("OPCIONES").GetComponent<GeneralColor>();
		GetComponent<Button>().onClick.AddListener(() =>{ PlayerPrefsPlus.SetColour(color,GetComponent<Image>().color);
														  ColorGeneral.EstablecerColor();});
		if(bloqueado == true){
			GetComponent<Button>().interactable= false;
		}
		else
		{
			Destroy(GetComponent<Transform>().GetChild(1).gameObject);
		}
	}

	void Bloqueo(){
			PlayerPrefsPlus.SetBool(color+colorString,true);
			PlayerPrefsPlus.SetBool("ColorOjosfree",false);
			PlayerPrefsPlus.SetBool("ColorCuerpofree",false);
			PlayerPrefsPlus.SetBool("ColorParticulasfree",false);
			PlayerPrefsPlus.SetBool("ColorAuricularesfree",false);
	}
	void Bloqueando(){
		PlayerPrefs.SetInt("bloqueoo", 6);
	}
}
