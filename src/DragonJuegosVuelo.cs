/*
 * Runs the flight mini-game dragon in landscape: a looping run clip plays until
 * PlayerManager.Instance.crashed turns on, then the death clip plays once and the wings fold.
 */
using UnityEngine;
using BuildPlayTech;

using UnityEngine.UI;
using VoxelBusters.NativePlugins;


public class DragonJuegosVuelo : MonoBehaviour 
{
	public enum estado
	{
		correr,
		muerto
	}
	
	public int estadoActual;
	public int estadoSiguiente = (int)estado.correr;
	
	public AnimationClip[] animacionDragon = new AnimationClip[1];
	public AnimationClip[] animacionesAlas = new AnimationClip[1];
	
	private bool muerto;
	
	void Start () 
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// animacionDragon needs at least two entries: index 0 is the run clip, index 1 the death
		// clip.
		GetComponent<Animation>().AddClip(animacionDragon[0], "animacionCorrer");
		GetComponent<Animation>().AddClip(animacionDragon[1], "animacionMuerto");
		
	}
		
		
	void Update () 
	{
		if(PlayerManager.Instance.crashed)
		{
			estadoActual = (int)estado.muerto;
		}
		else
		{
			muerto = false;
		}
		ActualizarAnimaciones();
	}
	
	void ActualizarAnimaciones()
	{
		
		// muerto blocks the advance to estadoSiguiente and keeps the death clip from restarting
		// every frame; it clears whenever crashed is false.
		if(!GetComponent<Animation>().isPlaying && !muerto )
		{
			estadoActual = estadoSiguiente;
		}
		
		if(estadoActual == (int)estado.correr)
		{
			Alas.estadoActual = (int)Alas.estado.iddleDesplegadas;
			GetComponent<Animation>().Play("animacionCorrer");
			GetComponent<Animation>().wrapMode = WrapMode.Loop;
			
		}
		else if(estadoActual == (int)estado.muerto && !muerto)
		{
			GetComponent<Animation>().Play("animacionMuerto");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			muerto = true;
			Alas.estadoActual = (int)Alas.estado.iddlePlegadas;
		}
		
	}
}
