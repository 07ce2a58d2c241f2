/*
 * Decides at start whether to show the rating window by comparing the current hour, packed as a
 * yyMMddHH integer, with the stored last-prompt value. Once the day digits have advanced by ten or
 * more, it opens the window and restarts the wait.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;
using System;

public class Comentar : MonoBehaviour {

	// Use this for initialization
	void Start () {

		int tiempoActualInt = int.Parse(DateTime.Now.ToString("yyMMddHH"));

		int fechaIntentoInt;
		try{
			fechaIntentoInt = int.Parse(PlayerPrefs.GetString("FechaIntentoComentar"));
		} catch {
			// A missing or unreadable value stores the current hour and sets the target one ahead,
			// so a first run never prompts.
			fechaIntentoInt = tiempoActualInt + 1;
			PlayerPrefs.SetString("FechaIntentoComentar", string.Empty + tiempoActualInt);
		}

		if(fechaIntentoInt < 1001){
			fechaIntentoInt = tiempoActualInt + 1;
		}

		if(tiempoActualInt >= (fechaIntentoInt + 1000)){
			GameObject.Find("VentanasInterfaz").GetComponent<VoxelBusters.NativePlugins.VentanasInterfaz>().ventanaActual = (int)VoxelBusters.NativePlugins.VentanasInterfaz.ventanas.ventanaComentar;

			PlayerPrefs.SetString("FechaIntentoComentar", string.Empty + tiempoActualInt);
		}



		
	}
}
