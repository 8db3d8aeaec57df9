/*
 * Moves a projectile left every frame; on touching the object named Player it detaches its Boom
 * child, decrements lives and destroys itself.
 */
using UnityEngine;

public class bala : MonoBehaviour {

	public float velocidadBala;
	private puntuacion puntos;

	private GameObject explosion;

	void Start () {
		explosion = transform.FindChild("Boom").gameObject;
		puntos = GameObject.Find("EstadoJuego").GetComponent<puntuacion>();

		}
	
	
	void Update () {
	
		GetComponent<Rigidbody2D>().velocity = new Vector2(-0.5f,0) * velocidadBala ;

	}
	void OnTriggerEnter2D(Collider2D other){

		if(other.gameObject.name == "Player"){
			explosion.SetActive(true);
			// Unparenting keeps the explosion alive after the bullet is destroyed.
			explosion.transform.parent = null;
				puntos.vidas =  puntos.vidas-1;
			Destroy(gameObject); 
		}
	}
}
