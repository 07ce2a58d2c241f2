/*
 * On the first Start of a launch, when the player is online, fetches the app state from the server
 * and splits the reply on '|'. If the first field is higher than versionAplicacion, it opens the
 * update window, but only when at least 100 yyMMddHH units have passed since the last time it was
 * shown. The first field is then stored in estadoAplicacion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using VoxelBusters.NativePlugins;

public class EstadoAplicacion : MonoBehaviour {

	private static string contrasenaBaseDeDatos = "contrasenaBaseDeDatos=DATABASE_PASSWORD_PLACEHOLDER";
	private string estadoAplicacionURL = "http://zalreren.example/VirtualPet/estadoAplicacion.php?" + contrasenaBaseDeDatos;

	public int estadoAplicacion;
	private string contenidoComprobar; 
	private string[] infoContenidoComprobar;

	[SerializeField]
	public int versionAplicacion = 1;						// Version de la aplicacion (1-3)
	/* Controlar si la aplicacion esta encuna version mas antigua 
	desde la base de datos mirar si el juego esta en otra versión y si todavia puede jugarse
	estado = 0
	version = 1

	estado = 0
	version = 2

	estado = 1
	version = 3
	*/

	// Use this for initialization
	void Start () {
		// IniciadoAplicacion is set to 1 just below, so only a Start that finds it at 0 makes the
		// request.
		if(PlayerPrefs.GetInt("IniciadoAplicacion") == 0 && PlayerPrefs.GetInt("conectadoOnline") == 1){
			StartCoroutine(VerificarEstadoAplicacion());
		}
		PlayerPrefs.SetInt("IniciadoAplicacion", 1);
	}

	IEnumerator VerificarEstadoAplicacion(){
		WWW hs_get = new WWW(estadoAplicacionURL);
		yield return hs_get;

		if(hs_get.error != null){
			Debug.Log("error al verificar el estado de la aplicacion: " + hs_get.error);
		} else {
			
			try {

				contenidoComprobar = string.Empty + hs_get.text;
				infoContenidoComprobar = contenidoComprobar.Split('|');

				if (int.Parse(infoContenidoComprobar[0]) > versionAplicacion){
					print("si");

					// ACTIVAR VENTANA DE QUE TIENE QUE COMENTAR
					int tiempoActualInt = int.Parse(DateTime.Now.ToString("yyMMddHH"));

					int fechaIntentoInt;
					try{
						fechaIntentoInt = int.Parse(PlayerPrefs.GetString("FechaIntentoActualizar"));
					} catch {
						// A missing or unreadable value gives 0, so the update window opens at
						// once the first time.
						fechaIntentoInt = 0;
					}

					// Adding 100 to a yyMMddHH value moves the day digits forward by one. The
					// window comes back when the current value reaches the saved value plus 100.
					if(tiempoActualInt >= (fechaIntentoInt + 100)){
						GameObject.Find("VentanasInterfaz").GetComponent<VoxelBusters.NativePlugins.VentanasInterfaz>().ventanaActual = (int)VoxelBusters.NativePlugins.VentanasInterfaz.ventanas.ventanaActualizar;

						PlayerPrefs.SetString("FechaIntentoActualizar", string.Empty + tiempoActualInt);

						Debug.Log("--> Enviada la señal de Comentar Aplicacion");
					} else {
						Debug.Log("--> Tiempo para ver el estado de la aplicacion: " +
							"Fecha Guardada + 100(" + (fechaIntentoInt + 100) + ") - Fecha Actual(" + tiempoActualInt + ") Quedan: (" + (fechaIntentoInt + 100 - tiempoActualInt).ToString("#.##") + " horas)");
					}
				}
				// Stored whether or not the version is newer. A non-numeric first field goes to
				// the catch, and estadoAplicacion is left unchanged.
				estadoAplicacion = int.Parse(infoContenidoComprobar[0]);
				Debug.Log(" -> Se ha verificado correctamente el estado de la aplicacion");
			} catch {
				Debug.Log(" -> Hay un fallo con verificar el estado del servidor");
			}

			
		}
	}



}
