/*
 * Plays this object's wing animation to match the Dragon's state. Each frame, Update sends the
 * wings to unfolding when the Dragon is in dormir and to folding when it is in despertar, unless
 * they are already heading that way or flying. ActualizarAnimaciones then plays the clip for the
 * current state and queues the next state, which takes over once the Animation stops playing. The
 * state lives in static fields, so every AlasBebe instance shares it.
 */
using UnityEngine;

public class AlasBebe : MonoBehaviour
{
	private Dragon dragon;
	
	public static int estadoSiguiente;
	/// <summary>
	/// Starts at 0, which is plegandose, so the wings fold first.
	/// </summary>
	public static int estadoActual=0;
	
	public enum estado
	{
		plegandose,
		iddlePlegadas,
		desplegandose,
		iddleDesplegadas,
		volando,
		morirse,
		muerto
	}
	
	/// <summary>
	/// Start reads indexes 0 to 4, so the inspector must assign at least five clips; with the
	/// default length of 1, Start throws IndexOutOfRangeException.
	/// </summary>
	public AnimationClip[] animacionDragon = new AnimationClip[1];
	
	// Use this for initialization
	void Start ()
	{
		// Needs a GameObject named "Dragon" that has a Dragon component; otherwise this line
		// throws NullReferenceException.
		dragon = GameObject.Find("Dragon").GetComponent<Dragon>();
		
		GetComponent<Animation>().Stop();
		
		GetComponent<Animation>().AddClip(animacionDragon[0],"animacionPlegandose");
		GetComponent<Animation>().AddClip(animacionDragon[1],"animacionIddlePlegadas");
		GetComponent<Animation>().AddClip(animacionDragon[2],"animacionDesplegandose");
		GetComponent<Animation>().AddClip(animacionDragon[3],"animacionIddleDesplegadas");
		GetComponent<Animation>().AddClip(animacionDragon[4],"animacionVolando");
	}
	
	// Update is called once per frame
	void Update ()
	{
		// muerto is final: once it is reached, the animation is never updated again.
		if (estadoActual != (int)estado.muerto) {
			if (dragon.estadoActual==(int)(Dragon.estado.dormir) && estadoActual != (int)(estado.desplegandose) && estadoActual != (int)(estado.iddleDesplegadas) && estadoActual != (int)(estado.volando)) {
				estadoActual=(int)(estado.desplegandose);
			}
			if (dragon.estadoActual==(int)(Dragon.estado.despertar) && estadoActual != (int)(estado.plegandose) && estadoActual != (int)(estado.iddlePlegadas) && estadoActual != (int)(estado.volando)) {
				estadoActual=(int)(estado.plegandose);
			}
			ActualizarAnimaciones();
		}
	}
	
	private void ActualizarAnimaciones()
	{
		//Cuando se acaba una animacion...
		if (!GetComponent<Animation>().isPlaying) {
			// Once clips stop at their end, so the queued state follows them. Loop clips keep
			// isPlaying true, so idle and flying states last until Update forces a new state.
			estadoActual=estadoSiguiente;
		}
		
		//Si estado actual es igual a plegandose.
		if (estadoActual == (int)(estado.plegandose))
		{
			if (estadoActual != (int)(estado.iddlePlegadas)) {
			GetComponent<Animation>().Play("animacionPlegandose");
			}
			GetComponent<Animation>().wrapMode=WrapMode.Once;
			estadoSiguiente=(int)(estado.iddlePlegadas);
			
			//Si es iddle plegado...
		}else if (estadoActual == (int)(estado.iddlePlegadas))
		{
			GetComponent<Animation>().Play("animacionIddlePlegadas");
			GetComponent<Animation>().wrapMode=WrapMode.Loop;
		
		}else if (estadoActual == (int)(estado.desplegandose))
		{
			//Si estado actual es desplegandose
			if (estadoActual != (int)(estado.iddleDesplegadas)) {
			GetComponent<Animation>().Play("animacionDesplegandose");
			}
			GetComponent<Animation>().wrapMode=WrapMode.Once;
			estadoSiguiente=(int)(estado.iddleDesplegadas);
		
		}else if (estadoActual == (int)(estado.iddleDesplegadas))
		{
			GetComponent<Animation>().Play("animacionIddleDesplegadas");
			GetComponent<Animation>().wrapMode=WrapMode.Loop;
		
		}else if (estadoActual == (int)(estado.volando))
		{
			GetComponent<Animation>().Play("animacionVolando");
			GetComponent<Animation>().wrapMode=WrapMode.Loop;
		
		}else if (estadoActual == (int)(estado.morirse))
		{
			GetComponent<Animation>().Play("animacionPlegandose");
			GetComponent<Animation>().wrapMode=WrapMode.Once;
			// After the folding clip stops, the state becomes muerto, which plays the folded idle
			// clip once.
			estadoSiguiente=(int)(estado.muerto);
		
		}else if (estadoActual == (int)(estado.muerto))
		{
			GetComponent<Animation>().Play("animacionIddlePlegadas");
			GetComponent<Animation>().wrapMode=WrapMode.Once;
		}
	}
}
