/*
 * Checks each job of the example's scripts with xUnit, building the scenes with the Escenas
 * helpers and stepping time with Frames. Every test starts from Engine.Reset and a fresh Orden. A
 * test acts through button clicks, sent messages and prefs, then reads back prefs, object lookups,
 * material colours and component fields. The Theory runs the style rules with VIP off and on.
 */
using System;
using System.IO;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Escenas;

/// <summary>
/// One test a job, with the scenes built as the example builds them. The engine's state is static,
/// so the tests stay in this one class: they run one at a time, each from a clean start.
/// </summary>
public class JobTests {

	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every one. scenes is set after
	/// Reset, so the order is in place whatever Reset leaves.
	/// </summary>
	public JobTests() {
		Engine.Reset();
		Engine.scenes = Orden;
	}

	[Fact]
	public void ColoursAreSeededOncePaintedAndTheMenuSaved() {
		var general = Personaje();
		Frames(1);
		// Gorra is expected to take the eye default's RGB at alpha 1, not the 0.5 set in
		// EyecolorDEF.
		Assert.Equal(new Color(0.2f, 0.2f, 0.2f, 1), Pintado("Gorra"));
		Assert.Equal(Color.white, Pintado("cuerpo"));
		Assert.Equal(new Color(1, 0, 0, 1), GameObject.Find("walkman").GetComponent<SpriteRenderer>().color);
		// The particles are expected to take the yellow default at alpha 0.2.
		Assert.Equal(new Color(1, 1, 0, 0.2f), GameObject.Find("Particles").GetComponent<ParticleSystem>().startColor);
		Assert.Equal(new Color(0, 0.5f, 1, 1), PlayerPrefsPlus.GetColour("MenuAbajo"));
		general.editarMenu = false;
		Frames(1);
		Assert.Equal(Color.white, general.ArribaColor);
		Assert.Equal(new Color(1, 0.5f, 0, 1), general.GuardadoArribaPlay);
		general.Eyecolor = Color.blue;
		general.gameObject.SendMessage("OnMouseDown");
		// Called directly so the new eye colour is painted without waiting for a frame.
		general.EstablecerColor();
		Assert.Equal(Color.blue, Pintado("ojo"));
	}

	[Fact]
	public void OnlyTheFreeSwatchIsOpenAndItsClickRepaints() {
		Personaje();
		var libre = Muestra("ColorOjos", "free", Color.blue);
		var oro = Muestra("ColorOjos", "Oro", Color.white);
		Frames(1);
		Assert.Equal(1, libre.transform.childCount);
		Assert.False(oro.GetComponent<Button>().interactable);
		Assert.Equal(2, oro.transform.childCount);
		// bloqueoo reads 0 after the first frame, then rises by one a frame: 6 after six more.
		Assert.Equal(0, PlayerPrefs.GetInt("bloqueoo"));
		Frames(6);
		Assert.Equal(6, PlayerPrefs.GetInt("bloqueoo"));
		Clic(libre.GetComponent<Button>());
		Assert.Equal(Color.blue, PlayerPrefsPlus.GetColour("ColorOjos"));
		Assert.Equal(Color.blue, Pintado("ojo"));
	}

	/// <summary>
	/// Without VIP, eyes 6 give 1, body 5 gives 0, and accessory and hair 4 give 1. With VIP each
	/// number is kept, and an eye style of 5 is kept either way.
	/// </summary>
	[Theory]
	[InlineData(false, 1, 0, 1, 1)]
	[InlineData(true, 6, 5, 4, 4)]
	public void StylesFallBackWithoutVip(bool vip, int ojo, int cuerpo, int accesorio, int pelo) {
		// VIP goes into prefs before any frame runs.
		PlayerPrefsPlus.SetBool("VIP", vip);
		var pers = Objeto<PersonalizacionPlayer>("cuerpoPlayer");
		var bajo = Estilo(5);
		var estilos = new[] { Estilo(6), Estilo(5), Estilo(4), Estilo(4) };
		bajo.Ojos = estilos[0].Ojos = estilos[1].Cuerpo = estilos[2].Accesorio = estilos[3].Pelo = true;
		Frames(1);
		Clic(bajo.GetComponent<Button>());
		Assert.Equal(5, pers.spriteOjo);
		// The clicks go in array order, and each button sets a different part.
		foreach (var estilo in estilos) Clic(estilo.GetComponent<Button>());
		Assert.Equal(new[] { ojo, cuerpo, accesorio, pelo }, new[] { pers.spriteOjo, pers.spriteCuerpo, pers.spriteAccesorio, pers.spritePelo });
		Assert.True(pers.editando);
		bajo.gameObject.SendMessage("OnMouseUp");
		Assert.False(pers.editando);
	}

	[Fact]
	public void ThePickerCarriesTheSongIntoJuegoOnly() {
		Application.LoadLevel("MusicaPropia");
		var picker = Canciones();
		Frames(1);
		Assert.False(picker.Play.interactable);
		Assert.Equal("Select any song", picker.NombreCancion.text);
		Clic(picker.Cancion2);
		Assert.True(picker.sonido.isPlaying);
		Clic(picker.Volver);
		// triggers records each trigger name fired, in order, so Volver fired only
		// volverCanciones.
		Assert.Equal(new[] { "volverCanciones" }, picker.anim.triggers);
		Clic(picker.Play);
		Frames(1);
		Assert.Equal("Noche Roja", PlayerPrefs.GetString("MusicaTexto"));
		Assert.Equal("Juego", Application.loadedLevelName);
		Assert.Equal("Noche Roja", GameObject.Find("SeleccionDeCanciones").GetComponent<SeleccionDeCanciones>().Musica.name);
		// Loading any level other than Juego is expected to remove the kept picker.
		Application.LoadLevel("Menu");
		Frames(1);
		Assert.Null(GameObject.Find("SeleccionDeCanciones"));
	}

	[Fact]
	public void VipComesOnlyWithTheOwnedItem() {
		var vip = Tienda();
		Frames(1);
		var log = new StringWriter();
		// The console is captured so the store's log line can be checked.
		Console.SetOut(log);
		vip.gameObject.SendMessage("OnMouseDown");
		Frames(25);
		Assert.Contains("SOOMLA/UNITY", log.ToString());
		Assert.False(PlayerPrefsPlus.GetBool("VIP"));
		Assert.Equal(Color.white, vip.cube.GetComponent<Renderer>().material.color);
		// GiveItem raises the balance as a completed purchase would. Within 50 frames Vip is
		// expected to fire vip, set VIP and turn testCube blue.
		StoreInventory.GiveItem("turn_green_item_id", 1);
		Frames(50);
		Assert.Equal(new[] { "vip" }, vip.animVip.triggers);
		Assert.True(PlayerPrefsPlus.GetBool("VIP"));
		Assert.Equal(Color.blue, vip.cube.GetComponent<Renderer>().material.color);
	}

	[Fact]
	public void ABulletCostsALifeOnlyOnThePlayer() {
		var estado = Juego();
		var bullet = Bala("bala");
		Frames(1);
		// Floats are compared within 0.001. The speed stays -5 after a 0.02 s frame, so it does
		// not scale with frame length.
		Assert.Equal(-5, bullet.GetComponent<Rigidbody2D>().velocity.x, 0.001f);
		Engine.Frame(0.02f);
		Assert.Equal(-5, bullet.GetComponent<Rigidbody2D>().velocity.x, 0.001f);
		bullet.gameObject.SendMessage("OnTriggerEnter2D", Objeto<Collider2D>("Suelo"));
		Assert.Equal(3, estado.vidas);
		// Boom stays inactive after a hit on the ground, so Find returns null.
		Assert.Null(GameObject.Find("Boom"));
		bullet.gameObject.SendMessage("OnTriggerEnter2D", Objeto<Collider2D>("Player"));
		Assert.Equal(2, estado.vidas);
		Assert.Null(GameObject.Find("bala"));
		// After the Player hit the bullet is gone, but Boom is found active with no parent.
		Assert.Null(GameObject.Find("Boom").transform.parent);
	}

	[Fact]
	public void TheLoadingScreenSwitchesAfterOneSecond() {
		Application.LoadLevel("Cargando");
		Objeto<loading>("Cargando").levelName = "Juego";
		Frames(10);
		Assert.Equal("Cargando", Application.loadedLevelName);
		Frames(3);
		Assert.Equal("Juego", Application.loadedLevelName);
	}

	[Fact]
	public void TheBackgroundScrollsWithTime() {
		var fondo = Fondo(0.5f);
		Frames(20);
		// 0.5 per second for 2 s gives an offset of 1.
		Assert.Equal(1, fondo.GetComponent<Renderer>().material.mainTextureOffset.x, 0.001f);
	}

	[Fact]
	public void TheCameraStaysAheadOfThePlayer() {
		var player = new GameObject("Player").transform;
		var camara = Camara(player);
		player.position = new Vector3(4, 2, 0);
		Frames(1);
		// The camera's x is 4 plus 6, and its y and z stay at 1 and -10 even though the player is
		// at y 2.
		Assert.Equal(new Vector3(10, 1, -10), camara.transform.position);
	}
}
