/*
 * A song menu that previews a chosen clip and carries itself into the next scene. Each song button
 * enables Play, assigns its clip to sonido, shows the clip name and plays it; Play stores that
 * name under MusicaTexto and loads the Juego scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeleccionDeCanciones : MonoBehaviour {

	public Button Volver, Play;
	public Text NombreCancion;
	
	public Button Cancion1, Cancion2, Cancion3, Cancion4, Cancion5;
	
	public AudioSource sonido;
	public Animator anim;

	public AudioClip Musica1,Musica2,Musica3,Musica4,Musica5,Musica;

	void Start(){

		// Survives the scene load so the chosen clip in Musica stays available; OnLevelWasLoaded
		// then decides whether to keep the object.
		DontDestroyOnLoad(gameObject.transform);
		// Play stays disabled until a song button is pressed, so the placeholder text is not saved
		// as a song name.
		Play.interactable= false;
		NombreCancion.text = "Select any song";

		Volver.onClick.AddListener(() =>{ anim.SetTrigger("volverCanciones"); });

		Play.onClick.AddListener(() =>{ PlayerPrefsPlus.SetString("MusicaTexto",NombreCancion.text); Application.LoadLevel("Juego");  });

		Cancion1.onClick.AddListener(() =>{ Play.interactable= true; Musica = Musica1; sonido.clip = Musica1; NombreCancion.text = sonido.clip.name; sonido.Play(); });
		Cancion2.onClick.AddListener(() =>{ Play.interactable= true; Musica = Musica2; sonido.clip = Musica2; NombreCancion.text = sonido.clip.name; sonido.Play();});
        Cancion3.onClick.AddListener(() =>{ Play.interactable= true; Musica = Musica3; sonido.clip = Musica3; NombreCancion.text = sonido.clip.name; sonido.Play();});
        Cancion4.onClick.AddListener(() =>{ Play.interactable= true; Musica = Musica4; sonido.clip = Musica4; NombreCancion.text = sonido.clip.name; sonido.Play();});
        Cancion5.onClick.AddListener(() =>{ Play.interactable= true; Musica = Musica5; sonido.clip = Musica5; NombreCancion.text = sonido.clip.name; sonido.Play();});


	}

	void OnLevelWasLoaded(int level){

	if(Application.loadedLevelName == "MusicaPropia" || level == 6){

		DontDestroyOnLoad(gameObject.transform);

		}else {
			Destroy(gameObject);
		}

	}


}
