/*
 * Turns touch input into a throw. Update grabs the ball by raycast, drags it at a fixed depth in
 * front of the camera and, while the state is 1, records the swipe in CalcularLogica. When the
 * touch ends the state becomes 2, and AplicarFuerzaLogica applies one force and resets the state.
 * The static balonCogido and balonCogidoActual are shared by every ball, so only one ball can be
 * claimed at a time. ControladorRebotesBasket reads and writes this object's public flags and
 * calls ReiniciarBalon.
 */
using UnityEngine;

public class ControladorTouchBasket : MonoBehaviour {

	private float posTouchX,posTouchY;
	public int touchActivo = 0;// 0 : Desactivado - 1 : Iniciado - 2 : Finalizado
	/// <summary>
	/// This is never assigned, so it keeps its default 0, the "Desactivado" state.
	/// </summary>
	private int touchSinIniciar;
	private int touchIniciado = 1;
	private int touchFinalizado = 2;
	public bool fuerzaAplicada = false;
	/// <summary>
	/// Holds the name of the held ball; it is empty when no ball is held.
	/// </summary>
	public static string balonCogidoActual = string.Empty;
	public static bool balonCogido = false;

	public bool controlRebotes = false; // Control para que solo haga el rebote en la canasta una vez.
	public bool puntuacionRealizada = false; // Control para puntuar una vez al meter la pelota.

	private float savePosTouchX, savePosTouchY;
	private bool lanzamientoIniciado = false,velocidadDerecha = false,velocidadIzquierda = false,velocidadArriba = false, velocidadAbajo = false;
	/// <summary>
	/// renovarFuerzas counts the seconds since the X baseline was last refreshed.
	/// </summary>
	private float fuerzaEnX,fuerzaEnY,fuerzaEnZ,renovarFuerzas;
	private float fuerVelX;
	private GameObject objetoArbitro;
	private ArbitroControlBasket arbitroControl;

	// Use this for initialization
	void Start () {
		objetoArbitro = GameObject.Find("ArbitroControl");
		arbitroControl = objetoArbitro.GetComponent<ArbitroControlBasket>();
	}
	
	// Update is called once per frame
	void Update () {

		// Touches are read only while gameOver and contadorInicial are both false.
		if(arbitroControl.gameOver == false && arbitroControl.contadorInicial == false){

			foreach(Touch touchPos in Input.touches){
				posTouchX = touchPos.position.x;
				posTouchY = touchPos.position.y;

				RaycastHit touched;
				Ray ray = Camera.main.ScreenPointToRay(touchPos.position);

				// A touch may grab this ball if no ball is held and this one is at z 4.8 or
				// closer, or if this ball is already the held one.
				if((gameObject.transform.position.z <= 4.8f && balonCogido == false && balonCogidoActual == string.Empty) || (balonCogidoActual==gameObject.name && balonCogido == true) ){
					if(touchPos.phase == TouchPhase.Began){
						if(GetComponent<Collider>().Raycast(ray,out touched,1000)){

							if(touched.transform.name == gameObject.name){
								// A new grab starts from no touch, even on a ball a lift left finished.
								touchActivo = touchSinIniciar;
								// The ray hit this object's own collider, so the message runs
								// TouchActivo here and enters state 1.
								touched.transform.SendMessage("TouchActivo");
							}
						}
					}

					if(touchPos.phase == TouchPhase.Moved){
						TouchActivo();
					}
			
					if (touchPos.phase == TouchPhase.Ended && balonCogidoActual==gameObject.name && balonCogido == true){
							TouchDesactivado();
					}
				}

				// When any touch ends with the ball at z below 3.7, gravity is enabled and the
				// throw is marked finished, even without a grab check.
				if (touchPos.phase == TouchPhase.Ended){
					if(transform.position.z < 3.7f){
						GetComponent<Rigidbody>().WakeUp();
						GetComponent<Rigidbody>().useGravity = true;
						TouchDesactivado();
					}
				}
			}

		}
			
		// While held, the ball claims the shared hold, tracks the swipe and keeps the rigidbody
		// asleep so physics does not fight the dragging.
		if(touchActivo == touchIniciado){
			if(fuerzaAplicada == false){
				if(balonCogido == false){
					balonCogido = true;
				}

				if(balonCogidoActual == string.Empty){
					balonCogidoActual = gameObject.name;
				}

				CalcularLogica();
				GetComponent<Rigidbody>().Sleep();
			}
		}else if(touchActivo == touchFinalizado){
			if(fuerzaAplicada == false){
				balonCogidoActual = string.Empty;
				balonCogido = false;
				// AplicarFuerzaLogica sets the state back to 0, so this branch throws only once
				// per release.
				AplicarFuerzaLogica();
			}
		}
	}

	void TouchActivo(){
		fuerzaAplicada = false;
		// The world origin's depth in camera space plus 3.6 is the depth at which the touch point
		// is projected, so the ball follows the finger at that distance.
		Vector3 cameraPos = Camera.main.transform.InverseTransformPoint(0,0,0);
		transform.position = Camera.main.ScreenToWorldPoint( new Vector3(posTouchX,posTouchY,cameraPos.z+3.6f));
		// A finished touch is not turned back into an active one by further movement.
		if(touchActivo != touchFinalizado){
			touchActivo = touchIniciado;
		}
		GetComponent<Rigidbody>().Sleep();
	}

	void TouchDesactivado(){
		touchActivo = touchFinalizado;
	}

	public void ReiniciarBalon(){
		touchActivo = 0; //Touch Desactivado
		fuerzaAplicada = false;
		controlRebotes = false;
		puntuacionRealizada = false;
		lanzamientoIniciado = false;
		velocidadDerecha = false;
		velocidadIzquierda = false;
		velocidadArriba = false;
		velocidadAbajo = false;
	}

	void CalcularLogica(){
		if(lanzamientoIniciado == false){
			savePosTouchX = posTouchX;
			savePosTouchY = posTouchY;
			lanzamientoIniciado = true;
			// Starting at 0.3 makes the refresh check below fire at once, so the X baseline is set
			// on the first frame.
			renovarFuerzas = 0.3f;
			fuerVelX = 0;
		}

		
		if(lanzamientoIniciado){

			if(posTouchX - savePosTouchX != 0){
				// fuerVelX takes the first X delta, then a larger one in the same direction or any
				// one in the other direction.
				if(fuerVelX == 0 ||
				   (fuerVelX > 0 && posTouchX - savePosTouchX > fuerVelX) ||
				   (fuerVelX < 0 && posTouchX - savePosTouchX < fuerVelX) ||
				   (fuerVelX > 0 && posTouchX - savePosTouchX < 0) ||
				   (fuerVelX < 0 && posTouchX - savePosTouchX > 0)
				   ){
					fuerVelX = posTouchX - savePosTouchX;
				}
			}
		
			// X compares against a baseline that refreshes only every 0.3 s, while Y compares
			// against the previous frame. An unchanged X keeps the old X flags, but an unchanged Y
			// clears both Y flags.
			if(posTouchX > savePosTouchX){
				velocidadDerecha = true;
				velocidadIzquierda = false;
			}else if(posTouchX < savePosTouchX){
				velocidadDerecha = false;
				velocidadIzquierda = true;
			}

			if(posTouchY > savePosTouchY){
				velocidadArriba = true;
				velocidadAbajo = false;
			}else if(posTouchY < savePosTouchY){
				velocidadArriba = false;
				velocidadAbajo = true;
			}else if(posTouchY == savePosTouchY){
				velocidadArriba = false;
				velocidadAbajo = false;
			}

			if(renovarFuerzas >= 0.3f){
				savePosTouchX = posTouchX;
				renovarFuerzas = 0;
			}

			savePosTouchY = posTouchY;
			renovarFuerzas +=1.0f*Time.deltaTime;
		}
	}

	void AplicarFuerzaLogica(){
		if(fuerzaAplicada == false){
			GetComponent<Rigidbody>().WakeUp();

			fuerzaEnX = 0;
			fuerzaEnY = 0;
			fuerzaEnZ = 0;

			// Example: swiping up and right with fuerVelX 20, released in the lower half, gives X
			// = 10 + 20*15 = 310, Y = 200 + 50 = 250 and Z = 200 + 50 = 250.
			if(velocidadArriba){
				fuerzaEnY += 50;
			}

			if(velocidadAbajo){
				fuerzaEnY -= 200;
			}

			if(velocidadDerecha){
				fuerzaEnX += 10;
			}
			if(velocidadIzquierda){
				fuerzaEnX -= 10;
			}

			// savePosTouchY holds the last frame's touch Y, so the extra Z push depends on where
			// the release happened.
			if(savePosTouchY < Screen.height/2){
				fuerzaEnZ += 50;
			}

			GetComponent<Rigidbody>().AddForce(fuerzaEnX+ (fuerVelX*15),200+fuerzaEnY,200+fuerzaEnZ);

			ReiniciarBalon();
			// This is set after ReiniciarBalon because that call clears fuerzaAplicada.
			fuerzaAplicada = true;

			balonCogidoActual = string.Empty;
			balonCogido = false;
		}
	}
}
