using UnityEngine;
using VoxelBusters.NativePlugins;
using System;

public class Comentar : MonoBehaviour {

	// Use this for initialization
	void Start () {

		string tiempoActual = DateTime.Now.ToString("yyMMddHH");
		int tiempoActualInt = int.Parse(tiempoActual);

		int tiempMiliInt;
		try{
			tiempMiliInt = int.Parse(PlayerPrefs.GetString("FechaIntentoComentar"));
		} catch {
			tiempMiliInt = tiempoActualInt + 1;
			PlayerPrefs.SetString("FechaIntentoComentar", string.Empty + tiempoActualInt);
		}

		if(tiempMiliInt < 1001){
			tiempMiliInt = tiempoActualInt + 1;
		}

		if(tiempoActualInt >= (tiempMiliInt + 1000)){
			GameObject.Find("VentanasInterfaz").GetComponent<VoxelBusters.NativePlugins.VentanasInterfaz>().ventanaActual = (int)VoxelBusters.NativePlugins.VentanasInterfaz.ventanas.ventanaComentar;

			PlayerPrefs.SetString("FechaIntentoComentar", string.Empty + tiempoActualInt);
		}



		
	}
}
