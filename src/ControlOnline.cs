/*
 * Asks a server whether the player has already liked the friend's dragon, and offers a grey heart
 * button to like it. Start runs the check, and OnGUI runs it once more after
 * PantallaGeneralAD.dragonNombreColocado turns true. Each reply is split on '-': code 1 means not
 * yet liked, code 2 means liked, and the second field is the like count. OnGUI draws in a 640x960
 * layout scaled to the screen. A click flips amigoVotado locally and sends the like request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ControlOnline : MonoBehaviour {

	private static string contrasenaBaseDeDatos = "contrasenaBaseDeDatos=DATABASE_PASSWORD_PLACEHOLDER";

	private string verificarMeGusta = "http://zalreren.example/VirtualPet/verificarMeGusta.php?" + contrasenaBaseDeDatos;
	private string colocarMeGustaAmigo = "http://zalreren.example/VirtualPet/colocarMeGustaAmigo.php?" + contrasenaBaseDeDatos;

	private Vector3 scale;
	/// <summary>
	/// Starts true so the heart stays hidden until a reply with code 1 arrives.
	/// </summary>
	public bool amigoVotado = true;
	bool votacionRealizada;
	public int numeroMeGusta;

	public Texture2D texturaCorazonGris;
	public GUIStyle estiloEnBlanco;

	private float originalWidth = 640f;  // you can set this to your desired default width
	private float originalHeight = 960f; // you can set this to your desired default height

	// +++++++++++++++++++++++++++++++++
	// Comprobar Regalos y Fallos de Codigo
	bool corazonBuscado;
	private string contenidoComprobar; 
	private string[] infoContenidoComprobar;


	// Use this for initialization
	void Start () {
		StartCoroutine(ControlDatosAmigos());
	}


    
    private void OnGUI(){
        // Example: a 1280-pixel-wide screen gives a horizontal scale of 2, so every Rect below is
        // in 640x960 units.
        scale.x = Screen.width / originalWidth; // calculate hor scale
        scale.y = Screen.height / originalHeight; // calculate vert scale
        scale.z = 1;

        var svMat = GUI.matrix; // save current matrix
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale); // substitute matrix - only scale is altered from standard



    	// corazonBuscado limits this to one extra check, because the check from Start may have run
    	// before the dragon name was set.
    	if (PantallaGeneralAD.dragonNombreColocado && !corazonBuscado){
			StartCoroutine(ControlDatosAmigos());
			corazonBuscado = true;
		}


		if (amigoVotado == false){

	        GUI.DrawTexture( new Rect(36, 176, texturaCorazonGris.width, texturaCorazonGris.height), texturaCorazonGris);
	        // The button shares the texture's rect and uses estiloEnBlanco, so the heart image
	        // itself acts as the click area.
	        if (GUI.Button(new Rect(36, 176, texturaCorazonGris.width, texturaCorazonGris.height), "", estiloEnBlanco)){
	            // votacionRealizada is only ever set to true here, so each component instance
	            // sends at most one like.
	            if(votacionRealizada == false){
	            	amigoVotado = !amigoVotado;
	                votacionRealizada = true;
	                StartCoroutine(ColocarMeGustaAmigo());
	            }
	        }

		}
 


        GUI.matrix = svMat; // restore matrix
    }





	// Verificar MeGusta DEL AMIGO 
	IEnumerator ControlDatosAmigos(){
		// correoIS carries the friend's identifier from PantallaGeneralAD.controlDragonAmigo and
		// correo carries the player's stored email, both URL-escaped.
		WWW hs_get = new WWW(verificarMeGusta + 
			"&correoIS=" + WWW.EscapeURL(GameObject.Find("PantallaGeneral").GetComponent<PantallaGeneralAD>().controlDragonAmigo) +
			"&correo=" + WWW.EscapeURL(PlayerPrefs.GetString("correo")) 
		);

		print("&correoIS=" + WWW.EscapeURL(GameObject.Find("PantallaGeneral").GetComponent<PantallaGeneralAD>().controlDragonAmigo) +
			"&correo=" + WWW.EscapeURL(PlayerPrefs.GetString("correo")) 
		);

		yield return hs_get;

		if(hs_get.error != null){
			Debug.Log("Fallo de servidor: " + hs_get.error);
		} else {
		
		try {

			contenidoComprobar = string.Empty + hs_get.text;
			// Example reply "1-57": the code is 1 and numeroMeGusta becomes 57. Other codes leave
			// both fields unchanged, and malformed text is caught below.
			infoContenidoComprobar = contenidoComprobar.Split('-');

			if (int.Parse(infoContenidoComprobar[0]) == 1){
				Debug.Log("El Usuario aun no ha puntuadio este Dragon");
				amigoVotado = false;
				numeroMeGusta = int.Parse(infoContenidoComprobar[1]);
			} 
			else if (int.Parse(infoContenidoComprobar[0]) == 2){
				Debug.Log("El Usuario ya ha puntuado a este Dragon");
				amigoVotado = true;
				numeroMeGusta = int.Parse(infoContenidoComprobar[1]);
			}
		} catch{
			Debug.Log("No se ha podido comprobar la informacion fallo de codigo (Regalos)");
		}
		}
	}



	IEnumerator ColocarMeGustaAmigo(){
		WWW hs_get = new WWW(colocarMeGustaAmigo + 
			"&correoIS=" + WWW.EscapeURL(GameObject.Find("PantallaGeneral").GetComponent<PantallaGeneralAD>().controlDragonAmigo) +
			"&correo=" + WWW.EscapeURL(PlayerPrefs.GetString("correo")) 
		);

		print("&correoIS=" + WWW.EscapeURL(GameObject.Find("PantallaGeneral").GetComponent<PantallaGeneralAD>().controlDragonAmigo) +
			"&correo=" + WWW.EscapeURL(PlayerPrefs.GetString("correo")) 
		);

		yield return hs_get;

		if(hs_get.error != null){
			Debug.Log("Fallo de servidor: " + hs_get.error);
		} else {
			
			// This repeats the parsing in ControlDatosAmigos without a try block, so malformed
			// text throws inside this coroutine and ends it.
			contenidoComprobar = string.Empty + hs_get.text;
			infoContenidoComprobar = contenidoComprobar.Split('-');

			if (int.Parse(infoContenidoComprobar[0]) == 1){
				Debug.Log("El Usuario aun no ha puntuadio este Dragon");
				amigoVotado = false;
				numeroMeGusta = int.Parse(infoContenidoComprobar[1]);
			} 
			else if (int.Parse(infoContenidoComprobar[0]) == 2){
				Debug.Log("El Usuario ya ha puntuado a este Dragon");
				amigoVotado = true;
				numeroMeGusta = int.Parse(infoContenidoComprobar[1]);
			}
		}
	}


}
