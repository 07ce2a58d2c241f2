/*
 * Lets the player pick English or Spanish, stored in PlayerPrefs as idiomaNum 0 or 1 plus
 * idiomaId, and then leave for profile creation, profile editing or the main menu depending on
 * perfilCreado. Texts are read from idiomaNum on every pass, so a new choice shows at once.
 */
using UnityEngine;

public class SeleccionIdioma : MonoBehaviour {

	public GUIStyle estiloTextoNormal;
	public GUIStyle estiloTextoPequenio;
	public GUIStyle estiloEnBlanco;
	private Vector3 scale;
	public Texture2D imagenPrincipal;
	float tiempoCargando;
	public Texture2D imagenCargando;
	string nivelCargando;
	public GUIStyle estiloLetraPie;
	//Textos
	string[] textoDescripcion=new string[]{
		"Select the language of the game, this will\nhelp you understand the menus and\nfunctions of the game.\n",
		"Selecciona el idioma del juego, esto te\nayudara a entender los menus y las\nfunciones del juego."};
	string[] textoAnotacion=new string[]{"You can always change the language from\nDragon Pet settings.",
		"Siempre podras cambiar el idioma desde\nla configuracion de Dragon Pet."};

	private float originalWidth = 640.0f; // you can always change this
	private float originalHeight = 960.0f; // you can always change this

	void OnGUI () {
		scale.x = Screen.width/originalWidth; // calculate hor scale
		scale.y = Screen.height/originalHeight; // calculate vert scale
		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		GUI.DrawTexture(new Rect(0, 0,originalWidth,originalHeight),imagenPrincipal);
		// idiomaNum indexes the two-entry arrays, 0 English and 1 Spanish; a missing key reads as
		// 0.
		GUI.Label(new Rect(48,440,600,600),textoDescripcion[PlayerPrefs.GetInt("idiomaNum")], estiloTextoNormal);
		GUI.Label(new Rect(45,650,600,600),Traductor.traducir(new string[]{"To continue use the up arrow.","Para continuar utiliza la flecha de arriba."}), estiloTextoNormal);
		GUI.Label(new Rect(25,740,600,600),textoAnotacion[PlayerPrefs.GetInt("idiomaNum")], estiloTextoPequenio);
		

		if(GUI.Button (new Rect (115,270,160,115), string.Empty,estiloEnBlanco)) {
			// The first tap on a language only selects it, and a tap on the language already
			// selected continues. With idiomaNum 0, one tap here switches to Spanish and a second
			// tap leaves. The check reads the value before it is written below.
			if(PlayerPrefs.GetInt("idiomaNum")==1){
				if(PlayerPrefs.GetInt("perfilCreado")==0){
					tiempoCargando=0.1f;
					nivelCargando="CrearPerfil";
				}else{
					// With a profile, the menu load is requested at once instead of after the
					// loading image.
					tiempoCargando=0.1f;
					Application.LoadLevel("MenuPrincipal");
				}
			}
			PlayerPrefs.SetInt("idiomaNum",1);
			PlayerPrefs.SetString("idiomaId","espaniol");
		}

		if (GUI.Button(new Rect(370,270,160,115),string.Empty,estiloEnBlanco)) {
			if(PlayerPrefs.GetInt("idiomaNum")==0){
				if(PlayerPrefs.GetInt("perfilCreado")==0){
					tiempoCargando=0.1f;
					nivelCargando="CrearPerfil";
				}else{
					tiempoCargando=0.1f;
					Application.LoadLevel("MenuPrincipal");
				}
			}
			PlayerPrefs.SetInt("idiomaNum",0);
			PlayerPrefs.SetString("idiomaId","ingles");
		}

		// Escape skips the language step: with no profile yet it quits, otherwise it goes to the
		// main menu.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(PlayerPrefs.GetInt("perfilCreado")==0){
				Application.Quit();
			}else{
				Application.LoadLevel("MenuPrincipal");
			}
		}

		if(GUI.Button(new Rect(525,0,120,65), string.Empty,estiloEnBlanco)){
			if(PlayerPrefs.GetInt("perfilCreado")==0){
				tiempoCargando=0.1f;
				nivelCargando="CrearPerfil";
			}else{
				tiempoCargando=0.1f;
				nivelCargando="PerfilEditar";
			}
		}



		// Starting at 0.1 means the loading image is drawn at least once before the level loads
		// past 0.2.
		if(tiempoCargando>0){
			GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight),imagenCargando);
			tiempoCargando+=1*Time.deltaTime;
			if(tiempoCargando>0.2f){
				Application.LoadLevel(nivelCargando);	
			}
		}

		GUI.matrix = svMat; // restore matrix
	}
}
