/*
 * Applies saved customization colors to the character's named scene parts and keeps the menu's two
 * gradient colors in sync. Start caches renderers found by object name, then EstablecerColor seeds
 * PlayerPrefsPlus with the DEF defaults on first run, reads the four stored colors back and paints
 * the parts. Update either copies the two picker colors into ArribaColor and AbajoColor and saves
 * them, or resets to the porDefecto pair and reloads the saved pair into the GuardadoPlay fields.
 * OnMouseDown writes the current four colors back to storage.
 */
using UnityEngine;

public class GeneralColor : MonoBehaviour {

	public Color EyecolorDEF, CaseColorDEF, HeadPhonesColorDEF, ParticlesColorDEF;
	public Color Eyecolor, CaseColor, HeadPhonesColor, ParticlesColor, ArribaColor, AbajoColor, porDefectoA, porDefectoB;
	
	public Color GuardadoArribaPlay, GuardadoAbajoPlay;
	public bool editarMenu;
	
	private ExampleColorReceiver ScriptMenuColorA, ScriptMenuColorB; //Aqui se cambia el color del menú, copiándolo del editor.

	private Renderer gorra;
	private SpriteRenderer walkman, Colorcase, Colorheadphone;
	private ParticleSystem Colorparticles;
	private Renderer ojo, Pelo, Corona, CintaPelo;

	public bool menu; public bool edit;

	void Start(){

 	// These lookups must run before EstablecerColor, which writes to every cached renderer.
 	gorra = GameObject.Find ("Gorra").GetComponent<Renderer>();
		walkman = GameObject.Find ("walkman").GetComponent<SpriteRenderer>();
		ojo = GameObject.Find ("ojo").GetComponent<Renderer>();
			Colorcase = GameObject.Find ("cuerpo").GetComponent<SpriteRenderer>();
		Colorheadphone = GameObject.Find ("auriculares").GetComponent<SpriteRenderer>();
		Colorparticles = GameObject.Find ("Particles").GetComponent<ParticleSystem>();
		Pelo = GameObject.Find ("Pelo").GetComponent<Renderer>();
		Corona = GameObject.Find ("Corona").GetComponent<Renderer>();
		CintaPelo = GameObject.Find ("cinta").GetComponent<Renderer>();
		EstablecerColor();
		ArribaColor = porDefectoA;
		AbajoColor = porDefectoB;

		// Update reads these pickers whenever editarMenu is true, so that path expects edit to
		// have been set when Start ran.
		if (edit){
			ScriptMenuColorA = GameObject.Find ("ColorPickerArriba").GetComponent<ExampleColorReceiver>();
			ScriptMenuColorB = GameObject.Find ("ColorPickerAbajo").GetComponent<ExampleColorReceiver>();
		}
	}

	void Update () {

		// Runs every frame, so while editarMenu is on the picker colors are written to
		// PlayerPrefsPlus on each frame.
		if (editarMenu){

			ArribaColor = ScriptMenuColorA.color;
			AbajoColor = ScriptMenuColorB.color;
			PlayerPrefsPlus.SetColour("MenuArriba",ScriptMenuColorA.color);
			PlayerPrefsPlus.SetColour("MenuAbajo",ScriptMenuColorB.color);

		}
		else {
			ArribaColor = porDefectoA;
			AbajoColor = porDefectoB;
			GuardadoArribaPlay = PlayerPrefsPlus.GetColour("MenuArriba");
			GuardadoAbajoPlay = PlayerPrefsPlus.GetColour("MenuAbajo");
		}
	}

	public void EstablecerColor(){

		// The PrimeraColor flag makes the defaults a one-time seed; once it is set, stored choices
		// survive restarts.
		if(!PlayerPrefsPlus.GetBool("PrimeraColor")){
			PlayerPrefsPlus.SetColour("ColorCuerpo",CaseColorDEF);
			PlayerPrefsPlus.SetColour("ColorAuriculares", HeadPhonesColorDEF);
			PlayerPrefsPlus.SetColour("ColorParticulas", ParticlesColorDEF);
			PlayerPrefsPlus.SetColour("ColorOjos", EyecolorDEF);
			PlayerPrefsPlus.SetBool("PrimeraColor",true);
		}

		CaseColor= PlayerPrefsPlus.GetColour("ColorCuerpo");
		HeadPhonesColor= PlayerPrefsPlus.GetColour("ColorAuriculares");
		ParticlesColor= PlayerPrefsPlus.GetColour("ColorParticulas");
		Eyecolor= PlayerPrefsPlus.GetColour("ColorOjos");

		// Alpha is forced to 1 so a stored alpha never makes parts translucent; the eye color also
		// tints the hair band, crown, hair and cap.
		ojo.material.color = new Color (Eyecolor.r,Eyecolor.g,Eyecolor.b,1);
		CintaPelo.material.color = new Color (Eyecolor.r,Eyecolor.g,Eyecolor.b,1);
		Corona.material.color = new Color (Eyecolor.r,Eyecolor.g,Eyecolor.b,1);
		Colorcase.material.color = new Color (CaseColor.r,CaseColor.g,CaseColor.b,1);
		Colorheadphone.color = new Color (HeadPhonesColor.r,HeadPhonesColor.g,HeadPhonesColor.b,1);
		// Only the particles use alpha 0.2, and the headphone color is shared with the walkman.
		Colorparticles.startColor = new Color (ParticlesColor.r,ParticlesColor.g,ParticlesColor.b,0.2f);
		Pelo.material.color = new Color (Eyecolor.r,Eyecolor.g,Eyecolor.b,1);
		walkman.color = new Color (HeadPhonesColor.r,HeadPhonesColor.g,HeadPhonesColor.b,1);
		gorra.material.color = new Color (Eyecolor.r,Eyecolor.g,Eyecolor.b,1);

	}
	void OnMouseDown(){

		PlayerPrefsPlus.SetColour("ColorCuerpo",CaseColor);
		PlayerPrefsPlus.SetColour("ColorAuriculares", HeadPhonesColor);
		PlayerPrefsPlus.SetColour("ColorParticulas", ParticlesColor);
		PlayerPrefsPlus.SetColour("ColorOjos", Eyecolor);

	}

}
