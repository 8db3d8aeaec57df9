// The start: does the host's part as the engine and the scenes would. It sets the scene order, builds
// the objects that each script finds by name with their inspector values, runs frames, delivers the
// clicks and contacts, and prints what each job did.
using System;
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store.Example;
using static System.Console;
using static Escenas;

/// <summary>
/// The scenes' objects, built as the scenes would build them; the tests build them the same way.
/// </summary>
public static class Escenas {

	/// <summary>
	/// Scene names in build order. Main and the test constructor give them to Engine.scenes before
	/// any level loads, and every name passed to Application.LoadLevel or to the loading screen's
	/// levelName comes from this list.
	/// </summary>
	public static readonly string[] Orden = { "Menu", "Tienda", "Personalizar", "Opciones", "MusicaPropia", "Cargando", "Juego" };

	/// <summary>
	/// Each call makes a new GameObject that carries one T, and the scripts find it by that name.
	/// Two calls with one name make two objects that share the name.
	/// </summary>
	public static T Objeto<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// Each frame advances Time.time by 0.1 s, so Frames(10) is one second. The timing checks on
	/// the loading screen and the background depend on this step.
	/// </summary>
	public static void Frames(int count) {
		for (int i = 0; i < count; i++) Engine.Frame(0.1f);
	}

	/// <summary>
	/// A click as the event system delivers it: only to an interactable button.
	/// </summary>
	public static void Clic(Button boton) {
		// A locked swatch, or a Play button that is not yet enabled, ignores the click and changes
		// neither the scene nor the prefs.
		if (boton.interactable) boton.onClick.Invoke();
	}

	/// <summary>
	/// Reads the material colour of the first object named parte. If that object is missing, or has
	/// no Renderer, the chain throws a NullReferenceException.
	/// </summary>
	public static Color Pintado(string parte) {
		return GameObject.Find(parte).GetComponent<Renderer>().material.color;
	}

	public static GeneralColor Personaje() {
		// These parts are painted through a material colour, which Pintado can read.
		foreach (var parte in new[] { "ojo", "cinta", "Corona", "Pelo", "Gorra" }) Objeto<Renderer>(parte);
		// These parts are painted through SpriteRenderer.color, so Pintado cannot read them; their
		// sprite colour has to be read directly, as Main does for walkman.
		foreach (var parte in new[] { "cuerpo", "auriculares", "walkman" }) Objeto<SpriteRenderer>(parte);
		Objeto<ParticleSystem>("Particles");
		// The two receivers hold the menu's top and bottom colours. After the first frame the
		// tests expect the bottom one, (0, 0.5, 1, 1), to be saved as MenuAbajo.
		Objeto<ExampleColorReceiver>("ColorPickerArriba").color = new Color(1, 0.5f, 0, 1);
		Objeto<ExampleColorReceiver>("ColorPickerAbajo").color = new Color(0, 0.5f, 1, 1);
		var general = Objeto<GeneralColor>("OPCIONES");
		general.EyecolorDEF = new Color(0.2f, 0.2f, 0.2f, 0.5f);
		general.CaseColorDEF = Color.white;
		general.HeadPhonesColorDEF = new Color(1, 0, 0, 1);
		general.ParticlesColorDEF = new Color(1, 1, 0, 1);
		general.porDefectoA = Color.white;
		general.porDefectoB = Color.blue;
		// Both flags start on, so the first frame runs with the menu being edited. Main turns
		// editarMenu off afterwards to show the saved colours taking over.
		general.edit = general.editarMenu = true;
		return general;
	}

	/// <summary>
	/// A swatch with its button, its image and two children: the frame and the lock.
	/// </summary>
	public static SeleccionColor Muestra(string color, string colorString, Color colour) {
		// The object's name joins the two strings, so ColorOjos and Oro give ColorOjosOro, and
		// swatches for one colour key get distinct names.
		var muestra = Objeto<SeleccionColor>(color + colorString);
		muestra.color = color;
		muestra.colorString = colorString;
		muestra.gameObject.AddComponent<Button>();
		muestra.gameObject.AddComponent<Image>().color = colour;
		// Marco and Candado are the swatch's two children. The tests expect a free swatch to keep
		// one child and a locked swatch to keep both, so childCount shows whether the lock stayed.
		new GameObject("Marco").transform.parent = muestra.transform;
		new GameObject("Candado").transform.parent = muestra.transform;
		return muestra;
	}

	/// <summary>
	/// The name is Estilo plus the number, so Estilo(4) twice gives two objects with one name. The
	/// body part a button styles is chosen afterwards, by setting one of its flags Ojos, Pelo,
	/// Cuerpo or Accesorio.
	/// </summary>
	public static Seleccion Estilo(int selectInt) {
		var estilo = Objeto<Seleccion>("Estilo" + selectInt);
		estilo.gameObject.AddComponent<Button>();
		estilo.SelectInt = selectInt;
		return estilo;
	}

	/// <summary>
	/// The AudioSource and Animator sit on the picker's own object, while the title and the buttons
	/// are separate named objects. Only Musica1 and Musica2 are given clips.
	/// </summary>
	public static SeleccionDeCanciones Canciones() {
		var picker = Objeto<SeleccionDeCanciones>("SeleccionDeCanciones");
		picker.sonido = picker.gameObject.AddComponent<AudioSource>();
		picker.anim = picker.gameObject.AddComponent<Animator>();
		picker.NombreCancion = Objeto<Text>("NombreCancion");
		picker.Volver = Objeto<Button>("Volver");
		picker.Play = Objeto<Button>("Play");
		picker.Cancion1 = Objeto<Button>("Cancion1");
		picker.Cancion2 = Objeto<Button>("Cancion2");
		picker.Cancion3 = Objeto<Button>("Cancion3");
		picker.Cancion4 = Objeto<Button>("Cancion4");
		picker.Cancion5 = Objeto<Button>("Cancion5");
		// The clip names are what the picker shows and saves. In the tests, a click on Cancion2
		// leaves Noche Roja in MusicaTexto.
		picker.Musica1 = new AudioClip { name = "Ritmo Azul" };
		picker.Musica2 = new AudioClip { name = "Noche Roja" };
		return picker;
	}

	/// <summary>
	/// Scene 1, the store: testCube and the object with Vip.
	/// </summary>
	public static Vip Tienda() {
		Application.LoadLevel("Tienda");
		// testCube is found by name. The tests expect it to stay white until the VIP item is owned
		// and to turn blue after.
		Objeto<Renderer>("testCube");
		var vip = Objeto<Vip>("Vip");
		vip.animVip = vip.gameObject.AddComponent<Animator>();
		return vip;
	}

	/// <summary>
	/// The game scene's state with three lives.
	/// </summary>
	public static puntuacion Juego() {
		// With vidas at 3, the tests expect a bullet that enters Player's trigger to leave 2, and
		// one that hits Suelo to leave 3.
		var estado = Objeto<puntuacion>("EstadoJuego");
		estado.vidas = 3;
		return estado;
	}

	/// <summary>
	/// From velocidadBala 10, the tests expect a velocity x of -5 after one frame, and still -5
	/// after a 0.02 s frame.
	/// </summary>
	public static bala Bala(string name) {
		var bullet = Objeto<bala>(name);
		bullet.velocidadBala = 10;
		bullet.gameObject.AddComponent<Rigidbody2D>();
		// Boom starts as an inactive child of the bullet, and GameObject.Find skips inactive
		// objects. So Find returns null until a hit on Player, after which Boom is found with no
		// parent.
		var boom = new GameObject("Boom");
		boom.transform.parent = bullet.transform;
		boom.SetActive(false);
		return bullet;
	}

	/// <summary>
	/// velocidad is in texture offset per second: 0.5 over 20 frames of 0.1 s (2 s) gives the
	/// offset x of 1 that the tests expect.
	/// </summary>
	public static Scroll Fondo(float velocidad) {
		var fondo = Objeto<Scroll>("Fondo");
		fondo.gameObject.AddComponent<Renderer>();
		fondo.velocidad = velocidad;
		return fondo;
	}

	public static SeguirPersonaje Camara(Transform personaje) {
		// The camera starts at (0, 1, -10). With the player at (4, 2, 0), the tests expect (10, 1,
		// -10): y and z are kept, and x sits 6 ahead of the player.
		var camara = Objeto<SeguirPersonaje>("Main Camera");
		camara.personaje = personaje;
		camara.transform.position = new Vector3(0, 1, -10);
		return camara;
	}
}

public static class Program {

	/// <summary>
	/// Runs the jobs in the order the scenes are visited and prints a line per step. Nothing resets
	/// the engine between sections, so prefs, Time.time and kept objects carry from one section
	/// into the next.
	/// </summary>
	public static void Main() {
		// Set before any level is loaded.
		Engine.scenes = Orden;

		WriteLine("== 1. character colours, 2. colour swatches, 3. body-part styles");
		Application.LoadLevel("Personalizar");
		var general = Personaje();
		var muestras = new[] { Muestra("ColorOjos", "free", new Color(0, 1, 0, 1)), Muestra("ColorOjos", "Oro", new Color(1, 0.8f, 0, 1)) };
		var pers = Objeto<PersonalizacionPlayer>("cuerpoPlayer");
		var estilos = new[] { Estilo(3), Estilo(7), Estilo(4), Estilo(5), Estilo(2) };
		// One flag decides the part each button styles: Estilo3 and Estilo7 set eyes, Estilo4
		// hair, Estilo5 body and Estilo2 the accessory. Without VIP the tests expect an eye style
		// of 6 to become 1 while 5 stays.
		estilos[0].Ojos = estilos[1].Ojos = estilos[2].Pelo = estilos[3].Cuerpo = estilos[4].Accesorio = true;
		Frames(1);
		WriteLine($"ojo {Pintado("ojo")}, Gorra {Pintado("Gorra")}, cuerpo {Pintado("cuerpo")}, walkman {GameObject.Find("walkman").GetComponent<SpriteRenderer>().color}");
		WriteLine($"Particles {GameObject.Find("Particles").GetComponent<ParticleSystem>().startColor}, saved MenuArriba {PlayerPrefsPlus.GetColour("MenuArriba")}");
		// Turning editarMenu off between frames shows the non-editing path. The tests expect
		// ArribaColor to return to porDefectoA (white) and GuardadoArribaPlay to hold the top
		// picker's orange.
		general.editarMenu = false;
		Frames(1);
		WriteLine($"not editing: Arriba {general.ArribaColor}, GuardadoArribaPlay {general.GuardadoArribaPlay}");
		general.Eyecolor = Color.blue;
		// SendMessage calls OnMouseDown by name, as a click on the object would. The colour just
		// put in Eyecolor is then read back from prefs as ColorOjos.
		general.gameObject.SendMessage("OnMouseDown");
		WriteLine($"click on OPCIONES saves ColorOjos {PlayerPrefsPlus.GetColour("ColorOjos")}");
		// The tests read bloqueoo as 0 after the first frame and 6 after six more, so these frames
		// move the counter before the swatches are clicked.
		Frames(5);
		foreach (var muestra in muestras) {
			// The locked Oro swatch takes no click, so ojo keeps the free swatch's green.
			Clic(muestra.GetComponent<Button>());
			WriteLine($"swatch {muestra.colorString}: locked {muestra.bloqueado}, children {muestra.transform.childCount}, clicked: ojo {Pintado("ojo")}; bloqueoo {PlayerPrefs.GetInt("bloqueoo")}");
		}
		foreach (var estilo in estilos) {
			Clic(estilo.GetComponent<Button>());
			WriteLine($"style {estilo.gameObject.name}: editando {pers.editando}, ojo {pers.spriteOjo}, cuerpo {pers.spriteCuerpo}, accesorio {pers.spriteAccesorio}, pelo {pers.spritePelo}");
			// OnMouseUp ends the hold. The tests expect editando to be true after a click and
			// false after OnMouseUp.
			estilo.gameObject.SendMessage("OnMouseUp");
		}
		WriteLine($"after OnMouseUp: editando {pers.editando}");

		WriteLine("== 5. VIP purchase");
		var vip = Tienda();
		Frames(1);
		// StoreInventory.BuyItem always throws here, so no purchase completes, and after the 25
		// frames the tests expect VIP off and testCube white.
		vip.gameObject.SendMessage("OnMouseDown");
		Frames(25);
		WriteLine($"owned {vip.greenCubeIAPOwned}, VIP {PlayerPrefsPlus.GetBool("VIP")}, testCube {vip.cube.GetComponent<Renderer>().material.color}");

		WriteLine("== 4. song picker");
		Application.LoadLevel("MusicaPropia");
		var picker = Canciones();
		Frames(1);
		WriteLine($"Play interactable {picker.Play.interactable}, \"{picker.NombreCancion.text}\"");
		// The clicks go in order. Volver fires the volverCanciones trigger, and Play takes its
		// click only once a song has made it interactable.
		foreach (var cancion in new[] { picker.Cancion1, picker.Cancion2, picker.Volver, picker.Play }) {
			Clic(cancion);
			WriteLine($"{cancion.gameObject.name}: \"{picker.NombreCancion.text}\", playing {picker.sonido.isPlaying}, Play interactable {picker.Play.interactable}, triggers {picker.anim.triggers.Count}");
		}
		// This frame completes the load that Play requested. The tests expect Juego loaded,
		// MusicaTexto holding the last song, and the picker object still present.
		Frames(1);
		WriteLine($"MusicaTexto \"{PlayerPrefs.GetString("MusicaTexto")}\", level {Application.loadedLevelName}, picker kept {GameObject.Find("SeleccionDeCanciones") != null}");

		WriteLine("== 6. bullet, 8. scrolling background, 9. camera follow");
		var estado = Juego();
		var player = Objeto<Collider2D>("Player");
		var balas = new[] { Bala("bala1"), Bala("bala2") };
		var fondo = Fondo(0.5f);
		var camara = Camara(player.transform);
		Frames(1);
		// SendMessage with a Collider2D argument plays a trigger contact. A hit on Suelo is
		// expected to leave both vidas and the bullet as they were.
		balas[1].gameObject.SendMessage("OnTriggerEnter2D", Objeto<Collider2D>("Suelo"));
		balas[0].gameObject.SendMessage("OnTriggerEnter2D", player);
		WriteLine($"velocity x {balas[1].GetComponent<Rigidbody2D>().velocity.x}; after Suelo and Player: vidas {estado.vidas}, bala1 {GameObject.Find("bala1") != null}, bala2 {GameObject.Find("bala2") != null}, Boom detached {GameObject.Find("Boom").transform.parent == null}");
		// Moves the player to x 2, 4 and 6 with 0.5 s between moves. At speed 0.5 the offset grows
		// by 0.25 each step, and the camera keeps 6 ahead in x.
		for (int x = 2; x <= 6; x += 2) {
			player.transform.position = new Vector3(x, 0, 0);
			Frames(5);
			var p = camara.transform.position;
			WriteLine($"t {Time.time:F1}: offset x {fondo.GetComponent<Renderer>().material.mainTextureOffset.x:F2}; player x {x}, camera ({p.x}, {p.y}, {p.z})");
		}

		WriteLine("== 7. loading screen");
		Application.LoadLevel("Cargando");
		// levelName names the level that follows. The tests expect the switch after more than ten
		// frames (1 s) and by thirteen.
		Objeto<loading>("Cargando").levelName = "Juego";
		float inicio = Time.time;
		while (Application.loadedLevelName == "Cargando") Frames(1);
		WriteLine($"level {Application.loadedLevelName} {Time.time - inicio:F1} s after Cargando, picker kept {GameObject.Find("SeleccionDeCanciones") != null}");
	}
}
