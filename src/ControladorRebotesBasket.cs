/*
 * Handles the ball's collisions and trigger hits: it damps each bounce, plays hit sounds, resets
 * the ball, and adds score and streak values to ArbitroControlBasket. It shares throw state with
 * the ControladorTouchBasket on the same object, reading and clearing touchActivo, fuerzaAplicada,
 * controlRebotes and puntuacionRealizada. It also calls that controller's ReiniciarBalon. Start
 * must find an object named "ArbitroControl" before any collision or trigger code runs.
 */
using UnityEngine;

public class ControladorRebotesBasket : MonoBehaviour {
	/// <summary>
	/// The first collision after a reset copies the rigidbody's velocity. Later collisions reuse
	/// and shrink that copy instead of reading the rigidbody again.
	/// </summary>
	private bool firstTimeVelocitySave = false;
	private Vector3 savedVelocity;
	private ControladorTouchBasket controladorTouch;
	private GameObject objetoArbitro;
	private ArbitroControlBasket arbitroControl;
	public int puntuacionBalon; //puntuacion del balon
	public GameObject efectoCanastasDeCinco;
	public GameObject sonido5Seguidos;

	/// <summary>
	/// This is the divisor applied to the saved vertical speed on each collision. It is 3 while the
	/// ball is held and 1.5 after the reset trigger. For example, with a saved y of 6 at rate 1.5,
	/// the next collisions give 6, then 4, then about 2.67.
	/// </summary>
	public float BounceRate = 1.5f;

	void Start(){
		objetoArbitro = GameObject.Find("ArbitroControl");
		arbitroControl = objetoArbitro.GetComponent<ArbitroControlBasket>();

		controladorTouch = gameObject.GetComponent<ControladorTouchBasket>();
		// This replaces any value assigned in the inspector with the scene object of that name.
		sonido5Seguidos = GameObject.Find("Sonido5Seguidos");
	}

	void Update(){
		// While the ball is held, this clears the saved velocity so the first collision after
		// release captures fresh speed. Clearing fuerzaAplicada keeps the touch controller's
		// release branch able to throw.
		if(controladorTouch.touchActivo == 1){
			firstTimeVelocitySave = false;
			savedVelocity = new Vector3(0,0,0);
			BounceRate = 3;
			controladorTouch.fuerzaAplicada = false;
		}

	}

	void OnCollisionEnter(Collision collision) {

		if (firstTimeVelocitySave == false) {
			savedVelocity = GetComponent<Rigidbody>().velocity;
			firstTimeVelocitySave = true;
		}
		// X and Z are zeroed, so after any collision the ball moves only vertically, at the stored
		// y speed.
		gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, savedVelocity.y, 0);
        // Slow down bounce rate after every bounce
		savedVelocity.y = savedVelocity.y / BounceRate;




		if(collision.gameObject.name == "Plane042" || collision.gameObject.name == "Box003"){
			GetComponent<AudioSource>().Play();
		}

		// Hitting this object ends the throw by resetting the touch controller's state.
		if(collision.gameObject.name == "ColBarrSueloFinal"){
			controladorTouch.ReiniciarBalon();
		}
	}

	void OnCollisionStay(Collision collisionInfo) {
		// The name check does not depend on the contact, so the small -Z push is applied once per
		// contact point each physics step. Touching this surface also drops any grab.
		foreach(ContactPoint contact in collisionInfo.contacts) {

			if(collisionInfo.gameObject.name == "Plane042"){
				GetComponent<Rigidbody>().AddForce(0,0,-1);
				controladorTouch.touchActivo = 0;
			}

		}
	}

	void OnTriggerEnter(Collider other){
		// controlRebotes lets this run once per throw, restoring the 1.5 rate. ReiniciarBalon
		// clears controlRebotes for the next throw.
		if(other.gameObject.name == "ReiniciarColBalon" && controladorTouch.controlRebotes == false){
			firstTimeVelocitySave = false;
			savedVelocity = new Vector3(0,0,0);
			BounceRate = 1.5f;
			controladorTouch.controlRebotes = true;
		}

		// puntuacionRealizada lets only one of the two hoop triggers score per throw. Every fifth
		// basket in a row shows its effect, adds 5 seconds and restarts the count.
		if(other.gameObject.name == "CanastaCorrecta" && controladorTouch.puntuacionRealizada == false){
			arbitroControl.puntos += puntuacionBalon;
			arbitroControl.canastasSeguidas++;
			if(arbitroControl.canastasSeguidas>=5){
				Instantiate(efectoCanastasDeCinco,gameObject.transform.position, Quaternion.Euler(0,0,0));
				arbitroControl.tiempo +=5;
				arbitroControl.canastasSeguidas = 0;
			}


			// Each scoring trigger plays its own hoop's animation, Hoop here and Hoop2 below.
			GameObject.Find("Hoop").GetComponent<Animation>().Play();
			controladorTouch.puntuacionRealizada = true;
		}

		if(other.gameObject.name == "CanastaCorrecta2" && controladorTouch.puntuacionRealizada == false){
			arbitroControl.puntos += puntuacionBalon;
			arbitroControl.canastasSeguidas++;
			if(arbitroControl.canastasSeguidas>=5){
				Instantiate(efectoCanastasDeCinco,gameObject.transform.position, Quaternion.Euler(0,0,0));
				arbitroControl.tiempo +=5;
				arbitroControl.canastasSeguidas = 0;
			}

			GameObject.Find("Hoop2").GetComponent<Animation>().Play();
			controladorTouch.puntuacionRealizada = true;
		}

		// Passing this trigger before a basket this throw breaks the streak. Once a basket has
		// scored, the flag blocks the reset.
		if(other.gameObject.name == "ControladorSeguidos" && controladorTouch.puntuacionRealizada == false){
			arbitroControl.canastasSeguidas = 0;
		}

		if(other.gameObject.name == "ReiniciarBalon"){
			controladorTouch.ReiniciarBalon();
		}
	}
}
