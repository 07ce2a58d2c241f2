/*
 * Once the player is online, asks the server for an admin message for the stored email and
 * password. A reply that is not empty and not a single space is shown in the variable window with
 * a translated title.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using VoxelBusters.NativePlugins;

public class MensajesAdmin : MonoBehaviour {

	private static string contrasenaBaseDeDatos = "contrasenaBaseDeDatos=DATABASE_PASSWORD_PLACEHOLDER";
	private string verificarUsuario = "http://zalreren.example/VirtualPet/verificarMensajeAdmin.php?" + contrasenaBaseDeDatos;




	// Variables uso del codigo
	bool mensajeBuscado;

	void Update () {
		// Checks every frame until conectadoOnline becomes 1, so a later login still starts the
		// request. mensajeBuscado limits it to one request.
		if (!mensajeBuscado && PlayerPrefs.GetInt("conectadoOnline") == 1){
			StartCoroutine(MensajeAdministrador());
			mensajeBuscado = true;		
		}
	}


	IEnumerator MensajeAdministrador(){
		WWW hs_get = new WWW(verificarUsuario + 
			"&correoIS=" + WWW.EscapeURL(PlayerPrefs.GetString("correo")) +
			"&passwordIS=" + WWW.EscapeURL(PlayerPrefs.GetString("contrasena"))
		);

		yield return hs_get;

		if(hs_get.error != null){
			Debug.Log("Fallo de servidor: " + hs_get.error );
		} else if (hs_get.text != string.Empty && hs_get.text != " " && hs_get.text != null ) {
			VoxelBusters.NativePlugins.VentanasInterfaz controlVentanas = GameObject.Find("VentanasInterfaz").GetComponent<VoxelBusters.NativePlugins.VentanasInterfaz>();
			controlVentanas.ventanaActual = (int)VoxelBusters.NativePlugins.VentanasInterfaz.ventanas.ventanaVariable;
			controlVentanas.tituloVentanaVariable = Traductor.traducir("Message from an Admin", "Mensaje de un Administrador");
			controlVentanas.textoVentanaVariable = hs_get.text;
			Debug.Log("Texto del Administrador Recivido Correctamente");
		}
	}


}
