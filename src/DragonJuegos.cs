using UnityEngine;

using UnityEngine.UI;
using VoxelBusters.NativePlugins;


/// <summary>
/// Mini-game dragon that idles and jumps. ControladorSalto sets estadoActual to saltar, and the
/// dragon goes back to idle when the jump clip ends.
/// </summary>
public class DragonJuegos : MonoBehaviour 
{
	public enum estado
	{
		Quieto1,
		saltar
	}
	
	public int estadoActual;
	public int estadoSiguiente = (int)estado.Quieto1;

	public AnimationClip[] animacionDragon = new AnimationClip[1];
	
	public AnimationClip[] animacionesAlas = new AnimationClip[1];
	
	void Start () 
	{
		
		GetComponent<Animation>().AddClip(animacionDragon[0], "animacionQuieto");
		GetComponent<Animation>().AddClip(animacionDragon[1], "animacionSaltar");

	}
		
		
	void Update () 
	{
		ActualizarAnimaciones();
	}
	
	void ActualizarAnimaciones()
	{
		
		if(!GetComponent<Animation>().isPlaying)
		{
			estadoActual = estadoSiguiente;
		}
		
		if(estadoActual == (int)estado.Quieto1)
		{
			// The wings are set to iddleDesplegadas before and after Play, so they stay unfolded
			// in both states.
			Alas.estadoActual = (int)Alas.estado.iddleDesplegadas;
			GetComponent<Animation>().Play("animacionQuieto");
			GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
			Alas.estadoActual = (int)Alas.estado.iddleDesplegadas;
			
		}
		else if(estadoActual == (int)estado.saltar)
		{
			GetComponent<Animation>().Play("animacionSaltar");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
			Alas.estadoActual = (int)Alas.estado.iddleDesplegadas;
		}
		
	}
}
