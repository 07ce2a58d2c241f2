using UnityEngine;

/// <summary>
/// Drives the wing animation from the Dragon's sleep state through a small state machine that
/// advances when a clip finishes.
/// </summary>
public class Alas : MonoBehaviour {
	
	private Dragon dragon;
	
	/// <summary>
	/// Start reads indices 0 to 4, so the inspector must hold at least five clips or AddClip fails
	/// with an index error.
	/// </summary>
	public AnimationClip[] animacionDragon = new AnimationClip[1]; //las animaciones se asignan desde el inspector
	
	/// <summary>
	/// Both fields are static, so every Alas instance shares one state and they stay in lockstep.
	/// </summary>
	public static int estadoSiguiente;
	public static int estadoActual=0; //el estado actual se inicializa en 0
	
	/// <summary>
	/// The order matters: values are stored as ints and compared against Dragon.estado casts
	/// elsewhere.
	/// </summary>
	public enum estado
	{
		plegandose, //estado animacionPlegandose
		iddlePlegadas, //estado animacionIddlePlegadas
		desplegandose, //estado animacionDesplegandose
		iddleDesplegadas, //estado animacionIdleDesplegadas
		volando, //estado animacionVolando
		morirse, //estado morirse
		muerto //estado muerto
	}
	
	// Use this for initialization
	void Start () { //cosas que pasa al yniciar el script
		// Requires a scene object named exactly "Dragon" with a Dragon component, or Update
		// throws.
		dragon = GameObject.Find("Dragon").GetComponent<Dragon>(); //obtiene el componente Dragon del objeto Dragon
		
		// Stopping first makes isPlaying false, so the first Update copies estadoSiguiente (0,
		// plegandose) into estadoActual.
		GetComponent<Animation>().Stop(); //stop de la animacion
		
		GetComponent<Animation>().AddClip(animacionDragon[0], "animacionPlegandose"); //AddCLip agrega la animacion, en este caso la animacion plegandose
		GetComponent<Animation>().AddClip(animacionDragon[1], "animacionIddlePlegadas"); //IDdle pegadas
		GetComponent<Animation>().AddClip(animacionDragon[2], "animacionDesplegandose"); //Desplegandose
		GetComponent<Animation>().AddClip(animacionDragon[3], "animacionIddleDesplegadas"); //Idle desplegadas
		GetComponent<Animation>().AddClip(animacionDragon[4], "animacionVolando"); //volando
		
	}
	
	// Update is called once per frame
	void Update () { //se llama una vez por frame
		// Once muerto is reached nothing leaves it, since only ActualizarAnimaciones changes state
		// and it stops being called.
		if (estadoActual!=((int)(estado.muerto))) { //si el estadoactual es diferente del estado muerto, pasa lo que sigue
			// Sleeping unfolds the wings, unless they are already unfolding, unfolded or flying,
			// so the clip is not restarted every frame.
			if (dragon.estadoActual==((int)(Dragon.estado.dormir)) && estadoActual!=((int)(estado.desplegandose)) && estadoActual!=((int)(estado.iddleDesplegadas)) && estadoActual!=((int)(estado.volando))) {
				estadoActual=((int)(estado.desplegandose)); //estado actual se convierte en desplegandose
			}
			// Awake folds them, with the same guard against restarting.
			if (dragon.estadoActual==((int)(Dragon.estado.despertar)) && estadoActual!=((int)(estado.plegandose)) && estadoActual!=((int)(estado.iddlePlegadas)) && estadoActual!=((int)(estado.volando))) {
				estadoActual=((int)(estado.plegandose)); //estado actual se convierte en plegando
			}
			ActualizarAnimaciones(); //se runnea el void de actualizar animaciones
		} //fin if
	} //fin update
	
	/// <summary>
	/// Calls Play each frame; for a clip already playing this keeps it going, and the state only
	/// advances when a Once clip ends.
	/// </summary>
	private void ActualizarAnimaciones() {
		//Cuando se acaba una animacion...
		if (!GetComponent<Animation>().isPlaying) {
			// For looping states estadoSiguiente is whatever the last transition set, which is the
			// same idle state, so the loop holds.
			estadoActual=estadoSiguiente;
		}
		
		//Si estado actual es igual a plegandose.
		if (estadoActual==((int)(estado.plegandose))) {
			if (estadoActual!=((int)(estado.iddlePlegadas))) { //Si esta en plegandose tienes que empezar la animacion animacionPlegandose
			GetComponent<Animation>().Play("animacionPlegandose");
			}
			// Once is required so isPlaying turns false and the move to iddlePlegadas happens.
			GetComponent<Animation>().wrapMode=WrapMode.Once; //da el metodo de animacion, en este caso solo se reproduce una vez
			estadoSiguiente=((int)(estado.iddlePlegadas)); //a iddle plegado
			
		//Si es iddle plegado...
		} else if (estadoActual==((int)(estado.iddlePlegadas))) {
			GetComponent<Animation>().Play("animacionIddlePlegadas");
			GetComponent<Animation>().wrapMode=WrapMode.Loop; //loop es bucle, asi se queda en el bucle iddle plegada
		
		} else if (estadoActual==((int)(estado.desplegandose))) {
			//Si estado actual es desplegandose
			if (estadoActual!=((int)(estado.iddleDesplegadas))) { //empieza la animacion animacionDesplegandose
			GetComponent<Animation>().Play("animacionDesplegandose");
			}
			GetComponent<Animation>().wrapMode=WrapMode.Once; //da el metodo de animacion, en este caso solo se reproduce una vez
			// Set while the clip plays so the switch happens the frame it ends.
			estadoSiguiente=((int)(estado.iddleDesplegadas)); //estado siguiente (mientras hay animacion actual) es iddle desplegadas
		
		} else if (estadoActual==((int)(estado.iddleDesplegadas))) {
			GetComponent<Animation>().Play("animacionIddleDesplegadas");
			GetComponent<Animation>().wrapMode=WrapMode.Loop; //loop es bucle, asi se queda en el bucle iddle desplegadas
		
		} else if (estadoActual==((int)(estado.volando))) {
			GetComponent<Animation>().Play("animacionVolando"); //empieza la animacion volando
			GetComponent<Animation>().wrapMode=WrapMode.Loop; //loop es bucle, se queda en el bucle Volando
		
		} else if (estadoActual==((int)(estado.morirse))) {
			//al morirse empieza la animacion animacionPlegandose
			GetComponent<Animation>().Play("animacionPlegandose");
			GetComponent<Animation>().wrapMode=WrapMode.Once; //da el metodo de animacion, en este caso solo se reproduce una vez
			// morirse reuses the folding clip, then muerto freezes Update.
			estadoSiguiente=((int)(estado.muerto)); //morir
		
		} else if (estadoActual==((int)(estado.muerto))) {
			//Si estado actual es igual a Muerto
			GetComponent<Animation>().Play("animacionIddlePlegadas"); //inicia la animacion iddle plegadas(para el morirse)
			// Once here lets the idle clip end and stay, since muerto is never left.
			GetComponent<Animation>().wrapMode=WrapMode.Once; //solo se reproduce una vez (ya ha muerto)
		} //fin if
	} //fin metodo
} //fin script
