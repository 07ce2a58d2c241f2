/*
 * Checks the account and device status once per launch, and keeps the blocked window on screen
 * while the account is blocked. The reply is a single integer. 0 clears the stored block flag and
 * closes the blocked window if it is showing. 1 sets both the stored flag and the in-memory flag.
 * Update forces the blocked window every frame while either flag is set, so no other window can
 * replace it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using VoxelBusters.NativePlugins;

public class EstadoCuenta : MonoBehaviour {

	private static string contrasenaBaseDeDatos = "contrasenaBaseDeDatos=DATABASE_PASSWORD_PLACEHOLDER";
	private string estadoCuentaURL = "http://zalreren.example/VirtualPet/estadoCuenta.php?" + contrasenaBaseDeDatos;

	public int estadoCuenta;
	private bool controlCuentaBaneada;

	// Use this for initialization
	void Start () {
		// IniciadoCuenta is set right after, so only a Start that finds it at 0 sends the request.
		if(PlayerPrefs.GetInt("IniciadoCuenta") == 0 && PlayerPrefs.GetInt("conectadoOnline") == 1){
			StartCoroutine(VerificarEstadoCuenta());
		}
		PlayerPrefs.SetInt("IniciadoCuenta", 1);
	}




	void Update(){
		// si la cuenta esta bloqueada poner la ventana ban
		if(controlCuentaBaneada || PlayerPrefs.GetInt("cuentaBloqueadaTemporal") == 1){
			GameObject.Find("VentanasInterfaz").GetComponent<VoxelBusters.NativePlugins.VentanasInterfaz>().ventanaActual = (int)VoxelBusters.NativePlugins.VentanasInterfaz.ventanas.cuentaBloqueada;
		}
	}


	IEnumerator VerificarEstadoCuenta(){
		WWW hs_get = new WWW(estadoCuentaURL
			+ "&correo=" + WWW.EscapeURL(PlayerPrefs.GetString("correo"))
			+ "&idDispositivo=" + SystemInfo.deviceUniqueIdentifier);
		yield return hs_get;

		if(hs_get.error != null){
			Debug.Log("error al verificar el estado de la cuenta: " + hs_get.error);
		} else {
			try {

				// desbloquear
				if(int.Parse(hs_get.text) == 0){
					PlayerPrefs.SetInt("cuentaBloqueadaTemporal", 0);
					if(GameObject.Find("VentanasInterfaz").GetComponent<VoxelBusters.NativePlugins.VentanasInterfaz>().ventanaActual == (int)VoxelBusters.NativePlugins.VentanasInterfaz.ventanas.cuentaBloqueada){
						// ventanaActual is reset only when the blocked window is showing, so any
						// other open window stays.
						GameObject.Find("VentanasInterfaz").GetComponent<VoxelBusters.NativePlugins.VentanasInterfaz>().ventanaActual = 0;
					}
				}
				// bloquear
				else if (int.Parse(hs_get.text) == 1){
					controlCuentaBaneada = true;
					GameObject.Find("VentanasInterfaz").GetComponent<VoxelBusters.NativePlugins.VentanasInterfaz>().ventanaActual = (int)VoxelBusters.NativePlugins.VentanasInterfaz.ventanas.cuentaBloqueada;
					PlayerPrefs.SetInt("cuentaBloqueadaTemporal", 1);
				}
				


				// Other integers are only stored here. Non-numeric text goes to the catch, and
				// estadoCuenta is left unchanged.
				estadoCuenta = int.Parse(hs_get.text);
				Debug.Log("Se ha verificado correctamente el estado de la cuenta: " + int.Parse(hs_get.text));
			} catch {
				Debug.Log("Hay un fallo con verificar el estado del servidor");
			}

			
		}
	}
}
