/*
 * Drives a penalty-kick ball from touch input. A new touch re-centres the aim, and holding or
 * dragging before the shot turns the ball's yaw according to the horizontal drag. Lifting the
 * finger more than a tenth of the screen height above where it started fires the ball with a force
 * based on the last touch height. After the shot, further drags only update the spin values in
 * AplicarFuerzaEfecto. After 1.5 seconds ArbitroControlPenaltis is updated, and a ball is counted
 * as lost unless ControladorRebotes reports a goal. touchActivo moves from 0 to 1 (started) and
 * then to 2 (finished).
 */
using UnityEngine;

public class ControladorTouch : MonoBehaviour {

	private GameObject objetoArbitro;
	private ArbitroControlPenaltis controlArbitro;
	private ControladorRebotes controladorRebotes;

	public float posTouchX;
	public float posTouchY;
	public float posTouchXIni;
	public float posTouchYIni;

	public int touchActivo;
	private int touchIniciado = 1;
	private int touchFinalizado = 2;
	private int touchSinIniciar;

	public bool fuerzaAplicada;
	public bool controlRebotes;

	public float efectoBalon = 0.06f;

	public float savePosTouchX;
	public float savePosTouchY;
	bool lanzamientoIniciado;

	bool velocidadDerecha;
	bool velocidadIzquierda;
	bool velocidadArriba;
	bool velocidadAbajo;

	public float fuerzaEnX;
	public float fuerzaEnY;
	public float fuerzaEnZ;
	public float renovarFuerzas;

	public float fuerVelX;
	public float fuerVelY;

	public float rotacionYIni;
	float desvioMaximo = 15.0f;
	public float desvioRealMin;
	public float desvioRealMax;
	public float restarAnguloIzq;
	public float sumarAnguloDer;

	public float tiempoVida;
	

	void Start(){
		// Takes the quaternion's y component, multiplies it by 100 and uses that as the base Euler
		// yaw, with an allowed range of plus or minus desvioMaximo around it.
		rotacionYIni = gameObject.transform.rotation.y * 100f;
		desvioRealMin = rotacionYIni - desvioMaximo;
		desvioRealMax = rotacionYIni + desvioMaximo;
		objetoArbitro = GameObject.Find("ArbitroControl");
		controlArbitro = objetoArbitro.GetComponent<ArbitroControlPenaltis>();
		controladorRebotes = gameObject.GetComponent<ControladorRebotes>();
	}
	
	void Update () {
			
			// Realizar inputs del TOUCH
			foreach (Touch touch in Input.touches){

				if (touch.phase == TouchPhase.Began){
	                posTouchXIni = touch.position.x;
	                posTouchYIni = touch.position.y;
	                lanzamientoIniciado = false;
	                // Each new touch restores the starting yaw and clears lanzamientoIniciado, so
	                // the next drag records a new origin.
	                gameObject.transform.rotation = Quaternion.Euler(gameObject.transform.rotation.x, rotacionYIni, gameObject.transform.rotation.z);
	            }


				// && binds tighter than ||, so this reads as: (Stationary or Moved) and not yet
				// fired.
				if(touch.phase == TouchPhase.Stationary && !fuerzaAplicada || touch.phase == TouchPhase.Moved && !fuerzaAplicada){
	                posTouchX = touch.position.x;
	                posTouchY = touch.position.y;
	                TouchActivo();
	            } else if(touch.phase == TouchPhase.Stationary && fuerzaAplicada || touch.phase == TouchPhase.Moved && fuerzaAplicada){
	                posTouchX = touch.position.x;
	                posTouchY = touch.position.y;
	                AplicarFuerzaEfecto();
	            }
				else {
					// Example: with a screen height of 1920 the threshold is 192 px, so the
					// release must be more than 192 px above the start to count as a shot.
					if (posTouchYIni < (touch.position.y - (Screen.height / 10f))&& touch.phase == TouchPhase.Ended){
	                    TouchDesactivado();
	                }
				}

				
			} // FIN TOUCH_INPUT 




			// ESCOGER ACCIONES SEGUN TOUCH
			if (touchActivo == touchIniciado){
	            // Runs every frame while the touch is started and not fired, including frames with
	            // no touches.
	            if (!fuerzaAplicada){ 
	            	CalcularLogica(); 
	            }
	        } else if (touchActivo == touchFinalizado && !fuerzaAplicada){
	            AplicarFuerzaLogica();
	        }

	   		// Seguido de QUITAR BALÓN - cuando la fuerza sea aplicada.
	    	if (fuerzaAplicada) {
	        	// tiempoVida adds up the seconds since the force was applied.
	        	tiempoVida += 1f * Time.deltaTime;										// Tiempo Actuvo del balón desde que se trira.
	        	if (tiempoVida > 1.5f){

	            	// A miss uses up a ball and resets both streak counters. A goal leaves the
	            	// ball count as it is.
	            	if (!controladorRebotes.golMarcado){ 
	            		controlArbitro.balonesDisponibles--; 	
	            		controlArbitro.golesSeguidos = 0; 
	            		controlArbitro.golesSeguidosPuntuacion = 0;
	            	}
	            	
	            	// When balls remain, this ball is destroyed after numeroInvocacion is set to
	            	// 1. Otherwise the ball stays, so GameOver runs again on each later frame.
	            	if(controlArbitro.balonesDisponibles > 0){
	            		controlArbitro.numeroInvocacion = 1;
	            		Destroy(this.gameObject);
	            	} else {
	            		controlArbitro.GameOver();
	            	}

	        	}
	    	}


	    // LIMITAR DESVÍO EN COLISIONES CON PALOS GOL
        // Limitar el desvio de la Rotación.

        if (gameObject.transform.rotation.y * 100f < desvioRealMin){
            // Keeps the yaw within desvioRealMin..desvioRealMax with a 0.1 margin, comparing the
            // quaternion y component scaled by 100.
            gameObject.transform.rotation = Quaternion.Euler(gameObject.transform.rotation.x, desvioRealMin + 0.1f, gameObject.transform.rotation.z);
        }
        
        if(gameObject.transform.rotation.y * 100f > desvioRealMax){
            gameObject.transform.rotation = Quaternion.Euler(gameObject.transform.rotation.x, desvioRealMax - 0.1f, gameObject.transform.rotation.z);
        }


	    // permitir tocar el palo de gol con el balón (POR DEBAJO)
	    if (transform.position.y > 3.515047f){
	        // Any height above 3.515047 is pulled back to 3.115047, which is 0.4 lower.
	        transform.position = new Vector3 (transform.position.x, 3.115047f, transform.position.z);
	    }
	}


	//ACTIVAR TOUCH
	void TouchActivo (){
	    fuerzaAplicada = false;
	    // Once the state is finished (2) it stays there until ReiniciarBalon resets it to 0.
	    if (touchActivo != touchFinalizado){
	        touchActivo = touchIniciado;
	    }
	}

	//DESACTIVAR TOUCH
	void TouchDesactivado(){
	    touchActivo = touchFinalizado;
	}

	/// <summary>
	/// Clears the flags for a new shot. tiempoVida, efectoBalon and the rotation are left as they
	/// are.
	/// </summary>
	public void ReiniciarBalon(){
	    touchActivo = 0;
	    fuerzaAplicada = false;
	    controlRebotes = false;
	    lanzamientoIniciado = false;
	    velocidadDerecha= false;
	    velocidadIzquierda= false;
	    velocidadArriba= false; 
	    velocidadAbajo = false; 
	}



	
	void CalcularLogica(){
        // The first call of each gesture records the drag origin that the later yaw is measured
        // from.
        if (!lanzamientoIniciado){
            savePosTouchX = posTouchX;
            savePosTouchY = posTouchY;
            lanzamientoIniciado = true;
            renovarFuerzas = 0;
            fuerVelX = 0f;
        }

        if (lanzamientoIniciado){
        	// Saber hacía dónde se mueve el toque del Dedo (Vertical)
            if (posTouchY > savePosTouchY){ velocidadArriba = true; velocidadAbajo = false; }
            else if(posTouchY < savePosTouchY){ velocidadArriba = false; velocidadAbajo = true; }
            else if(posTouchY == savePosTouchY){ velocidadArriba = false; velocidadAbajo = false;}

            // Desvio del lanzamiento del balón (Horizontal)
            fuerVelX = (posTouchX - savePosTouchX) ;
            // Example: a 50 px drag on a 1080-wide screen gives 50*1080/100 = 540, then
            // 540*15/100*0.8 = 64.8, then /6 = 10.8 degrees added to rotacionYIni.
            float desvLateral = fuerVelX * Screen.width / 100;
            float desvioReal = desvLateral * desvioMaximo / 100 * 0.8f; // 0.8 - hacer que el desvio no sea tan brusco
            desvioReal = desvioReal / 6; // limitar desvio


            
            // Limitar el desvio de la Rotación.
            if (transform.rotation.y <= desvioRealMin){
                transform.rotation = Quaternion.Euler(transform.rotation.x, desvioRealMin, transform.rotation.z);
            }
            else if (transform.rotation.y >= desvioRealMax){
                transform.rotation = Quaternion.Euler(transform.rotation.x, desvioRealMax, transform.rotation.z);
            }
            

            

            // The yaw is set absolutely from rotacionYIni on every call, so it follows the total
            // drag from the origin rather than the change since the last frame.
            gameObject.transform.rotation = Quaternion.Euler(gameObject.transform.rotation.x, rotacionYIni + desvioReal, gameObject.transform.rotation.z);
        }

     
	}


	void AplicarFuerzaLogica(){

		if (fuerzaAplicada == false){
	        // Aplicar FUERZAS
	        fuerzaEnX = 0;
	        fuerzaEnY = 0;
	        fuerzaEnZ = 0;			

	        // This equals 1 + posTouchY/height, using the last Moved or Stationary position.
	        // Example: height 1920 and y 1440 give 1.75, and *3.1 gives 5.425.
	        fuerzaEnY = (Screen.height - (0 - posTouchY)) / Screen.height;
	        fuerzaEnY = fuerzaEnY * 3.1f;

	        // Sumar Fuerza Cuando se mueve rápido
	        float mas = 0f;
	        // Only the first matching band applies, and positions below a third of the height get
	        // no boost. Continuing the example: 1440 > 1280, so 5.425*1.8 = 9.765 and mas becomes
	        // 100.
	        if (posTouchY > Screen.height / 1.5){ fuerzaEnY *= 1.8f; mas += 100; }
	        else if (posTouchY > Screen.height / 2){ fuerzaEnY *= 1.8f; mas += 80; }
	        else if (posTouchY > Screen.height / 2.5){ fuerzaEnY *= 1.8f; mas += 50; }
	        else if (posTouchY > Screen.height / 3){ fuerzaEnY *= 1.8f; mas += 30; }


	        // Sumar fuerza cuando se disparalo desde muy abajo
	        if (savePosTouchY < Screen.height / 2) { fuerzaEnZ += 50;}

	        float fuerzaX = 0;
	        // Continuing the example: 180*9.765 + 100 = 1857.7. The forward force is 12000, or
	        // 12050 when the swipe started below half the height.
	        float fuerzaY = 180 * fuerzaEnY + mas;						// Millon --> 180
	        float fuerzaZ = 12000 + (fuerzaEnZ);							// Normal --> 12000

	        // A relative force uses the ball's local axes, so the yaw set during aiming steers the
	        // shot. It is applied only once because fuerzaAplicada is set right after.
	        gameObject.GetComponent<Rigidbody>().AddRelativeForce(fuerzaX, fuerzaY, fuerzaZ);
	        
	        // Fuerza aplicada
	        fuerzaAplicada = true;
		}
	}

	void AplicarFuerzaEfecto(){
		// Renovar Fuerzas
        if (renovarFuerzas >= 0.05f){
            fuerVelX = posTouchX - savePosTouchX;
            fuerVelY = posTouchY - savePosTouchY;
            renovarFuerzas = 0;
        }
        

        // Grows by 1.5 per second until it reaches 10, and the last step can go slightly over 10.
        if (efectoBalon < 10f){
            efectoBalon += 1.5f * Time.deltaTime;
        }

        renovarFuerzas += 1 * Time.deltaTime;
	}

}
