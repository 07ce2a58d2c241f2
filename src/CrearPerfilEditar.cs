/*
 * Shows a scaled, scrollable form for editing a saved profile (user, password, email, country),
 * validates it, stores it in PlayerPrefs and sends it as query-string parameters to a remote
 * script, then returns to the main menu. Start fills the fields from PlayerPrefs only when the
 * saved-data flag is 1. OnGUI draws the window, handles touch drag scrolling and the header
 * buttons, and runs a short loading screen before switching scenes. Both save buttons run
 * ValidarFormulario and then GuardarPerfil, which starts the EditarCuentaExistente coroutine. A
 * reply of 1 sets operacionRealizada, and the next OnGUI pass turns that into the scene change.
 */
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;
using System.Text;

public class CrearPerfilEditar : MonoBehaviour {
		
	/// <summary>
	/// All GUI coordinates are written in this reference resolution, and OnGUI scales it to the
	/// real screen, so a 1280x1920 screen gives a factor of 2 on each axis.
	/// </summary>
	private float originalWidth  = 640;  // define here the original resolution
	private float originalHeight = 960; // you can modify these values
	private Vector3 scale;
	public Texture2D imagenPrincipal;
	
	//Datos HTML
	private static string contrasenaBaseDeDatos = "contrasenaBaseDeDatos=YOUR_DATABASE_PASSWORD";
	/// <summary>
	/// The credential query pair is already appended here, so every further parameter is added with
	/// '&amp;'.
	/// </summary>
	private string editarCuentaExistente = "http://virtualpet.example/VirtualPet/editarCuentaExistente.php?" + contrasenaBaseDeDatos;
	
	public GUIStyle textoEspVerde;
	public GUIStyle textoEspNegro;
	public GUIStyle estiloEnBlanco;

	/// <summary>
	/// Last touch position on each axis that caused a scroll step; it is updated only after the
	/// finger has travelled more than the minimum distance.
	/// </summary>
	public float posTouchX;
	public float posTouchY;
	public GUISkin skinGUI;
	//Mover por toques
	public Vector2 scrollPosition;
	/// <summary>
	/// Counts OnGUI passes, not seconds, of continuous touch movement; scrolling begins only once
	/// it exceeds the threshold.
	/// </summary>
	private float tiempoTouch;
	
	
	private string usuario = string.Empty;
	private string contrasena = string.Empty;
	private string correo = string.Empty;
	private string pais = string.Empty;
	/// <summary>
	/// 0 shows the form; OnGUI sets it to 3 once loading starts, which hides the form and its
	/// buttons.
	/// </summary>
	public int modoPerfil = 0;
	
	/// <summary>
	/// Status or error text shown in the label at the top of the form; validation, saving and the
	/// server reply each overwrite it.
	/// </summary>
	private string mensajeEstadoerror = string.Empty;
	bool doWindow0 = true;
	Rect windowRect0 = new Rect(30, 80, 580, 730);
	
	bool operacionRealizada = false;
	
	/// <summary>
	/// Zero means idle. Any positive value starts the loading screen, which grows by frame time and
	/// loads nivelCargando once it passes 0.2, so about 0.1 seconds after being set to 0.1.
	/// </summary>
	float tiempoCargando = 0;
	public Texture2D imagenCargando;
	string nivelCargando;

	string contenidoComprobar;
	string[] infoContenidoComprobar;

	void Start () {
		
		// GuardarPerfil writes the four strings but never sets this flag, so the fields stay empty
		// unless something else has set it to 1.
		if(PlayerPrefs.GetInt("datosGuardados")==1){
			usuario = PlayerPrefs.GetString("usuario");
			contrasena = PlayerPrefs.GetString("contrasena");
			correo = PlayerPrefs.GetString("correo");
			pais = PlayerPrefs.GetString("pais");
		}
	}
	
	void OnGUI() 
	{
		//-----------------------------------PREPARARAR TAMAÑOS PERSONALIZABLES---------------------		
		scale.x = Screen.width/originalWidth; // calculate hor scale
		scale.y = Screen.height/originalHeight; // calculate vert scale
		scale.z = 1;
		
		// The scale matrix is applied only for this pass; everything drawn in between uses the
		// 640x960 space.
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		//-------------------------------------------------------------------------------------------

		
		if(modoPerfil==0){
			GUI.DrawTexture(new Rect(0,0, originalWidth, originalHeight), imagenPrincipal);
			GUI.skin = skinGUI;

			if (doWindow0) 
			{
				// The returned rectangle is stored back so the window keeps its position between
				// passes.
				windowRect0= GUI.Window(0, windowRect0, ventanaEditarPerfil, string.Empty);
				GUI.BeginGroup(new Rect(0, 0, 340, 480));
				GUI.EndGroup();
			}


			foreach (Touch t in Input.touches)
			{		
				//Scroll por toques/desplazar por pantalla -------------------------------
				if (t.phase == TouchPhase.Moved) 
				{
					float DistanciaMinimalDetectada = 3;
					float velocidad = 15;
					float tiempoAntesDeEmpezarMover = 0.05f;
					
					// Content follows the finger: moving right by more than 3 units lowers scroll
					// x. Example: posTouchX 100 and touch at 104 gives 100 < 101, so x drops by
					// 15, but only from the second moving pass on, because tiempoTouch starts at
					// 0.
					if(posTouchX < t.position.x - DistanciaMinimalDetectada) {
						if(tiempoTouch>tiempoAntesDeEmpezarMover){scrollPosition.x-=velocidad;}
						posTouchX = t.position.x;
					} else if(posTouchX > t.position.x + DistanciaMinimalDetectada) {
						if(tiempoTouch>tiempoAntesDeEmpezarMover){scrollPosition.x+=velocidad;}
						posTouchX = t.position.x;
					}
					
					// The vertical signs are the reverse of the horizontal ones because touch y
					// grows upward while scroll-view y grows downward.
					if(posTouchY < t.position.y - DistanciaMinimalDetectada) {
						if(tiempoTouch>tiempoAntesDeEmpezarMover){scrollPosition.y+=velocidad;}
						posTouchY = t.position.y;
					} else if(posTouchY > t.position.y + DistanciaMinimalDetectada) {
						if(tiempoTouch>tiempoAntesDeEmpezarMover){scrollPosition.y-=velocidad;}
						posTouchY = t.position.y;
					}
					
					tiempoTouch++;
					
				}else{
					// Any phase other than Moved, including Stationary, resets the counter, so a
					// pause restarts the delay.
					tiempoTouch = 0;
				}
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled){
					tiempoTouch = 0;
				}
				//---------------------------------------------------------------------
			}
			
			// Invisible top-right button that takes the same save path as the Modify button inside
			// the window.
			if (GUI.Button (new Rect (535,00,100,60), string.Empty,estiloEnBlanco)) {
				if(ValidarFormulario()){
					GuardarPerfil();
				}
		    }

			// The invisible top-left button or the Escape key leaves without saving.
			if (GUI.Button (new Rect (10,00,85,60), string.Empty,estiloEnBlanco) || Input.GetKeyDown(KeyCode.Escape)) {
				tiempoCargando = 0.1f;
				nivelCargando = "MenuPrincipal";
				
		    }

			// This is checked only while tiempoCargando is 0, so a success does not restart a
			// countdown that is already running.
			if(operacionRealizada && tiempoCargando==0){
				tiempoCargando = 0.1f;
				nivelCargando = "MenuPrincipal";
			}
		}
		

		if(tiempoCargando>0){
			// Mode 3 stops the form block from drawing on later passes while the loading image is
			// shown.
			modoPerfil = 3;
			GUI.DrawTexture(new Rect(0,0, originalWidth, originalHeight), imagenCargando);
			tiempoCargando+=1 * Time.deltaTime;
			
			if(tiempoCargando>0.2){
				Application.LoadLevel(nivelCargando);
			}
		}
		//-----------------------Dejar las cosas ya escaladas con el mismo tamaño en todos 
		GUI.matrix = svMat; // restore matrix
		//Todos los componentes GUI, menos las VENTANAS, DEBEN ir despues de esto.-------
	}
	
	/// <summary>
	/// The fields are written to PlayerPrefs before the request starts. The coroutine handles the
	/// reply later and updates either mensajeEstadoerror or operacionRealizada.
	/// </summary>
	void GuardarPerfil() {
		mensajeEstadoerror = Traductor.traducir(new string[] { "Connecting to Server...", "Conectando con el Servidor...", });
		//Resetear scroll
		scrollPosition.x = 0;
		scrollPosition.y = 0;
		
		//Guardar datos en el dispositivo (por si hay fallos de conexion o el cliente se va de la pantalla)
		PlayerPrefs.SetString("usuario", usuario);
		PlayerPrefs.SetString("contrasena", contrasena);
		PlayerPrefs.SetString("correo", correo);
		PlayerPrefs.SetString("pais", pais);
		
		StartCoroutine(EditarCuentaExistente());
	}

	/// <summary>
	/// Each empty field adds one line to the message, so several problems show at once. The result
	/// replaces mensajeEstadoerror, which becomes empty when every check passes.
	/// </summary>
	bool ValidarFormulario () {
		bool correcto = true;
		string mensajeAMostrarAlUsuario = string.Empty;
		mensajeEstadoerror = Traductor.traducir(new string[] { "Testing Data", "Comprobando Datos", });
		
		//Resetear scroll
		scrollPosition.x = 0;
		scrollPosition.y = 0;
		
		if(usuario==string.Empty || usuario==null){
			mensajeAMostrarAlUsuario += Traductor.traducir(new string[] { "- Enter your user name" + "\n", "- Introduce un nombre de usuario" + "\n", });
			correcto = false;
		}
		if(contrasena==string.Empty || contrasena==null){
			mensajeAMostrarAlUsuario += Traductor.traducir(new string[] { "- Enter your correct password" + "\n", "- Introduce una contrasenia valida" + "\n", });
			correcto = false;
		}
		if(correo==string.Empty || correo==null){
			mensajeAMostrarAlUsuario += Traductor.traducir(new string[] { "- Enter a valid Dragon Name" + "\n", "- Introduce un nombre de Dragon valido" + "\n", });
			correcto = false;
		}
		if(pais==string.Empty || pais==null){
			mensajeAMostrarAlUsuario += Traductor.traducir(new string[] { "- Enter your Country / State" + "\n", "- Introduce un pais valido" + "\n", });
			correcto = false;
		}
		
		Debug.Log(correcto);
		
		mensajeEstadoerror = mensajeAMostrarAlUsuario;
		return correcto;
	}
	
	void ventanaEditarPerfil (int windowID) {
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
		
		GUILayout.Label(Traductor.traducir(new string[] { "Edit profile", "Editar perfil", }),"TextoTituloVerde");
		
		GUILayout.Label(mensajeEstadoerror,"CamposFormulariosFallado");
		
		GUILayout.Label (string.Empty,"CamposFormulario");
		GUILayout.Label (Traductor.traducir(new string[] { "User: ", "Usuario: ", }),"CamposFormulario");
		// TextArea caps input at 25 characters. Its return value replaces the field on each pass,
		// which is how typing is captured.
		usuario = GUILayout.TextArea(usuario, 25,"CamposFormulariosIntroducir");
		GUILayout.Label (Traductor.traducir(new string[] { "Name of the account, in the future we could need to contact you. This information is completely confidential.", "Nombre de la cuenta, por si en un futuro necesitamos comunicarnos con usted. Este dato es totalmente confidencial.", }),"CamposFormularioPequeno");
		
		GUILayout.Label (string.Empty,"CamposFormulario");
		GUILayout.Label (Traductor.traducir(new string[] { "Password: ", "Contrasena:", }),"CamposFormulario");
		contrasena = GUILayout.TextArea(contrasena, 25,"CamposFormulariosIntroducir");
		GUILayout.Label (Traductor.traducir(new string[] { "Password of maximum 25 characters", "Contrasena de maximo 25 caracteres", }),"CamposFormularioPequeno");
		
		GUILayout.Label (string.Empty,"CamposFormulario");
		GUILayout.Label (Traductor.traducir(new string[] { "Email: ", "Correo: ", }),"CamposFormulario");
		// Disabled so the email is visible but cannot be changed; it is still sent as loaded with
		// the request.
		GUI.enabled = false;
		correo = GUILayout.TextArea(correo, 100,"CamposFormulariosIntroducir");
		GUI.enabled = true;
		GUILayout.Label (Traductor.traducir(new string[] { "Mail can not be edited once created the account.", "El correo no se puede editar una vez creada la cuenta.", }),"CamposFormularioPequeno");
		
		GUILayout.Label (string.Empty,"CamposFormulario");
		GUILayout.Label (Traductor.traducir(new string[] { "Country / State: ", "Pais: ", }),"CamposFormulario");
		pais = GUILayout.TextArea(pais, 25,"CamposFormulariosIntroducir");
		GUILayout.Label (Traductor.traducir(new string[] { "This data will be used for future just statistics.", "Este dato simplemente se usara para futuras estadisticas.", }),"CamposFormularioPequeno");
		
		if(GUILayout.Button (Traductor.traducir(new string[] { "\nModify!", "\nModificar!", }),"TextoTituloVerde")){
			if(ValidarFormulario()){
				GuardarPerfil();
			}
		}
		
		GUILayout.EndScrollView();
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
	}
	
	IEnumerator EditarCuentaExistente (){
		// Each value is URL-escaped so characters such as '&' or spaces cannot split the query
		// string; all values travel in the GET query.
		WWW hs_get = new WWW(editarCuentaExistente +
                             "&usuario=" + WWW.EscapeURL(usuario) + "&password=" + WWW.EscapeURL(contrasena) +
                             "&correo=" + WWW.EscapeURL(correo) + "&pais=" + WWW.EscapeURL(pais));
		yield return hs_get; // Wait until the download is done
		if (hs_get.error != null) {
			Debug.Log ("error al crear nueva cuenta: "+hs_get.error);
			mensajeEstadoerror = Traductor.traducir(new string[] { "The server does not respond, try again later.", "El servidor no responde, vuelva a intentarlo mas tarde.", });
		}else{
			try{
				// Success requires the reply body to parse as exactly 1. Any other number shows
				// the retry message, and a non-numeric body makes int.Parse throw, which the catch
				// turns into the same message.
				if(int.Parse(hs_get.text)==1){
					operacionRealizada = true;
					Debug.Log ("La cuenta se ha creado correctamente");
				}else{
					mensajeEstadoerror = Traductor.traducir(new string[] { "The server does not respond, try again later.", "El servidor no responde, vuelva a intentarlo mas tarde.", });
					Debug.Log ("El servidor no ha devuelto respuesta");
				}
			}catch{
				mensajeEstadoerror = Traductor.traducir(new string[] { "The server does not respond, try again later.", "El servidor no responde, vuelva a intentarlo mas tarde.", });
				Debug.Log ("Hay un fallo con registrar cuentas nuevas en el codigo");
			}
		}
	}
}
