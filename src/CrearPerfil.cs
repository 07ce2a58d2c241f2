/*
 * Runs a profile screen whose mode lives in modoPerfil: 0 offers create, log in or play offline, 1
 * shows the create form, 2 the log-in form, and 3 is the loading state. OnGUI draws everything in
 * a 640x960 reference space scaled to the real screen, and maps invisible buttons over the
 * background images. Creating goes ValidarFormulario, then GuardarPerfil, then the
 * CrearNuevaCuenta coroutine. Logging in starts ValidarPerfil, which copies typed fields from the
 * server reply into PlayerPrefs. Either coroutine sets operacionRealizada on success, and OnGUI
 * then stores the session flags and loads "MenuPrincipal" through the tiempoCargando timer.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class CrearPerfil : MonoBehaviour
{

	/// <summary>
	/// Per-axis ratio of the real screen to the reference size, recomputed on every OnGUI pass.
	/// </summary>
	Vector3 scale;
	public Texture2D imagenSeleccion;
	public Texture2D imagenPrincipal;
	public GUIStyle textoEspVerde;
	public GUIStyle textoEspNegro;
	public GUIStyle estiloEnBlanco;
	/// <summary>
	/// Each request URL starts with the static query prefix, and the coroutines append their
	/// parameters with '&amp;'. Static initializers run before instance ones, so
	/// contrasenaBaseDeDatos is already set here.
	/// </summary>
	private string crearNuevaCuenta = "http://game-server.example/VirtualPet/registrarUsuario.php?" + contrasenaBaseDeDatos;
private string verificarUsuario = "http://game-server.example/VirtualPet/verificarUsuario.php?" + contrasenaBaseDeDatos;
	/// <summary>
	/// Reference resolution. Every Rect in OnGUI is in these units, not in screen pixels.
	/// </summary>
	float originalWidth = 640;
	float originalHeight = 960;
	bool doWindow0 = true;
	Rect windowRect0 = new Rect(30, 80, 580, 730);
	/// <summary>
	/// Last touch position seen, used only to tell which way a drag moved.
	/// </summary>
	public float posTouchX;
	public float posTouchY;
	public GUISkin skinGUI;
	/// <summary>
	/// Shared by both windows' scroll views and by touch dragging. GuardarPerfil and
	/// ValidarFormulario reset it to the top so the status message is visible.
	/// </summary>
	public Vector2 scrollPosition;
	/// <summary>
	/// Counts OnGUI passes with a moving touch. It is compared against 0.05, so the first moving
	/// pass only records the position and later passes scroll.
	/// </summary>
	private float tiempoTouch;
	/// <summary>
	/// 0 selection, 1 create form, 2 log-in form, 3 loading. The loading block sets 3 so that no
	/// form is drawn any more.
	/// </summary>
	public int modoPerfil;
	/// <summary>
	/// Indexed by PlayerPrefs "idiomaNum", so that key must be 0 or 1.
	/// </summary>
	private string[] perfil = { "Profile","Perfil" };
	private string[] crearPerfil = { "Create Profile", "Crear Perfil" };
	private string[] iniciarSesion = { "Log in","Iniciar Sesion" };
	/// <summary>
	/// contrasena and correo belong to the create form; the "IS" pair belongs to the log-in form.
	/// </summary>
	private string contrasena = string.Empty;
	private string correo = string.Empty;
	private string correoIS = string.Empty;
	private string contrasenaIS = string.Empty;
	/// <summary>
	/// Status or warning text, shown at the top of whichever window is open.
	/// </summary>
	private string mensajeEstadoerror = string.Empty;
	/// <summary>
	/// Set only by the coroutines and never cleared here. Once true, the next OnGUI pass in mode 1
	/// or 2 starts loading.
	/// </summary>
	private bool operacionRealizada;
	/// <summary>
	/// Keeps the top-right button from starting a second ValidarPerfil while one is running.
	/// ValidarPerfil clears it at its end.
	/// </summary>
	private bool validandoPerfil;
	/// <summary>
	/// 0 means idle. Any positive value starts the loading block, which counts it upward.
	/// </summary>
	private float tiempoCargando;
	public Texture2D imagenCargando;
	private string nivelCargando;
	/// <summary>
	/// Raw log-in reply, and that reply split on '-'.
	/// </summary>
	private string contenidoComprobar;
	private string[] infoContenidoComprobar;
	
	void Start()
	{
		// Prefills the create form from the credentials stored by an earlier save.
		if (PlayerPrefs.GetInt ("datosGuardados") == 1)
	{
		contrasena = PlayerPrefs.GetString("contrasena");
		correo = PlayerPrefs.GetString("correo");
	}
	}
	
	private static string contrasenaBaseDeDatos = "contrasenaBaseDeDatos=YOUR_DATABASE_PASSWORD";
	
	void Update()
	{
		// Escape leaves either form for the selection screen. Mode 0 is handled inside OnGUI, and
		// mode 3 is not changed.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if (modoPerfil == 1 || modoPerfil == 2)
			{
			modoPerfil = 0;
			}
		}
	}
	
		
	void OnGUI()
	{
		// For example, a 1280x1920 screen gives a scale of (2, 2), so a Rect at x=40 is drawn at
		// pixel 80.
		scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        var svMat = GUI.matrix; // save current matrix
       
        GUI.matrix = Matrix4x4.TRS( Vector3.zero, Quaternion.identity, scale);
		
		
		if (modoPerfil == 0)
		{
			GUI.DrawTexture (new Rect(0,0,originalWidth,originalHeight), imagenSeleccion);
			GUI.Label(new Rect(12,343,600,200),crearPerfil[PlayerPrefs.GetInt("idiomaNum")],textoEspNegro);
			GUI.Label(new Rect(12,526,600,200),iniciarSesion[PlayerPrefs.GetInt("idiomaNum")],textoEspNegro);
			GUI.Label(new Rect(18,704,600,200),Traductor.traducir(new string[]{"Play Offline","Jugar sin Conexion"}),textoEspNegro);
			
			// Transparent buttons placed over regions of imagenSeleccion. Each one clears any old
			// message before switching forms.
			if(GUI.Button(new Rect(40,310,560,130),string.Empty,estiloEnBlanco))
			{
				
				mensajeEstadoerror = string.Empty;
				modoPerfil = 1;
			}
			if(GUI.Button(new Rect(40,500,560,120),string.Empty, estiloEnBlanco))
			{
				
				mensajeEstadoerror = string.Empty;
				modoPerfil = 2;
			}
			// Play offline stores empty credentials and marks data saved and profile created, but
			// not conectadoOnline. The timer it sets makes the loading block further down run on
			// this same pass.
			if (GUI.Button(new Rect(40,672,560,130),string.Empty, estiloEnBlanco))
		{
			
			PlayerPrefs.SetString("contrasena",string.Empty);
			PlayerPrefs.SetString("correo",string.Empty);
			PlayerPrefs.SetInt("datosGuardados",1);
			PlayerPrefs.SetInt("perfilCreado",1);
			tiempoCargando = 0.1f;
		nivelCargando = "MenuPrincipal";
		}
		// && binds tighter than ||, so this is the top-left button or Escape, each only while
		// datosGuardados is 0.
		if(GUI.Button(new Rect(0,0,110,65),string.Empty,estiloEnBlanco)&&PlayerPrefs.GetInt("datosGuardados")==0||Input.GetKeyDown(KeyCode.Escape)&&PlayerPrefs.GetInt("datosGuardados")==0)
		{
			Application.LoadLevel("SeleccionarIdioma");
		}
		}
		else if (modoPerfil == 1)
		{
			GUI.DrawTexture (new Rect(0,0,originalWidth,originalHeight), imagenPrincipal);
			GUI.skin = skinGUI;
			if (doWindow0)
        {
            // GUI.Window calls VentanaCrearPerfil to fill the window, and its returned rect is
            // stored back.
            windowRect0 = GUI.Window (0, windowRect0, VentanaCrearPerfil,string.Empty);
            GUI.BeginGroup(new Rect(0, 0, 340, 480));
            GUI.EndGroup();
        }
			
			
			
			
			// Drag scrolling: moves of 3 pixels or less on an axis are ignored, and larger ones
			// shift the scroll by 15 units. The X and Y axes use opposite signs.
			foreach (Touch touch in Input.touches) {
            if (touch.phase == TouchPhase.Moved)
            {
                int vel = 3;
                int scrollVel = 15;
                float deteccionVel = 0.05f;
                if (posTouchX < touch.position.x - vel)
                {
                    if (tiempoTouch > deteccionVel)
                    {
                        scrollPosition.x -= scrollVel;
                    }

                    posTouchX = touch.position.x;
                }
                else if (posTouchX > touch.position.x + vel)
                {
                    if (tiempoTouch > deteccionVel)
                    {
                        scrollPosition.x += scrollVel;
                    }

                    posTouchX = touch.position.x;

                }
                if (posTouchY < touch.position.y - vel)
                {
                    if (tiempoTouch > deteccionVel)
                    {
                        scrollPosition.y += scrollVel;
                    }

                    posTouchY = touch.position.y;
                }
                else if (posTouchY > touch.position.y + vel)
                {
                    if (tiempoTouch > deteccionVel)
                    {
                        scrollPosition.y -= scrollVel;
                    }

                    posTouchY = touch.position.y;
                }
				tiempoTouch += 1;
            }
			else
			{
				// Any phase other than Moved, Stationary included, resets the counter, so
				// scrolling restarts only after another moving pass.
				tiempoTouch = 0;
			}
			if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
            {
				tiempoTouch = 0;
			}
			}
			
			// && short-circuits, so the form is validated only when this button is clicked.
			if(GUI.Button(new Rect(525,0,120,65),string.Empty,estiloEnBlanco)&&ValidarFormulario())
			{
				GuardarPerfil();
			}
			if(GUI.Button(new Rect(0,0,110,65),string.Empty,estiloEnBlanco))
			{
				modoPerfil = 0;
			}
			// Requiring tiempoCargando to be 0 means the flags are written and loading starts
			// once. After that the timer is positive.
			if(operacionRealizada && tiempoCargando == 0)
			{
				PlayerPrefs.SetInt("datosGuardados",1);
				PlayerPrefs.SetInt("perfilCreado",1);
				PlayerPrefs.SetInt("conectadoOnline",1);
			tiempoCargando = 0.1f;
			nivelCargando = "MenuPrincipal";
			}
		}
		else if (modoPerfil == 2)
		{
			GUI.DrawTexture (new Rect(0,0,originalWidth,originalHeight), imagenPrincipal);
			GUI.skin = skinGUI;
			if (doWindow0)
        {
            windowRect0 = GUI.Window (0, windowRect0, VentanaIniciarSesion,string.Empty);
            GUI.BeginGroup(new Rect(0, 0, 340, 480));
            GUI.EndGroup();
        }
			
			// GUI.Button is evaluated first, so it is drawn even while a request is in flight.
			// Only the click is ignored.
			if(GUI.Button(new Rect(525,0,120,65),string.Empty,estiloEnBlanco) && !validandoPerfil)
			{
				mensajeEstadoerror = Traductor.traducir(new string[]{"Connecting to server...","Conectando con el Servidor..."});
				validandoPerfil = true;
				StartCoroutine(ValidarPerfil());
			}
			if(GUI.Button(new Rect(0,0,110,65),string.Empty,estiloEnBlanco))
			{
				modoPerfil = 0;
			}
			if(operacionRealizada && tiempoCargando == 0)
			{
				PlayerPrefs.SetInt("datosGuardados",1);
				PlayerPrefs.SetInt("perfilCreado",1);
				PlayerPrefs.SetInt("conectadoOnline",1);
			tiempoCargando = 0.1f;
			nivelCargando = "MenuPrincipal";
			}
		}
		// Starting from 0.1 and adding deltaTime, the scene loads once the total passes 0.2. OnGUI
		// can run more than once per frame, so this can take less than 0.1 s of real time.
		if (tiempoCargando > 0)
		{
			modoPerfil = 3;
			GUI.DrawTexture (new Rect(0,0,originalWidth,originalHeight), imagenCargando);
			tiempoCargando += 1 * Time.deltaTime;
			if (tiempoCargando > 0.2f)
			{
				Application.LoadLevel(nivelCargando);
			}
		}
		
// Restores the caller's matrix so GUI code outside this method is not scaled.
GUI.matrix = svMat; // restore matrix
	}
	
	/// <summary>
	/// Saves both fields to PlayerPrefs before the request, so they are stored even if the server
	/// rejects them. The outcome arrives later through CrearNuevaCuenta.
	/// </summary>
	void GuardarPerfil()
	{
	mensajeEstadoerror = Traductor.traducir(new string[]{"Connecting to Server...","Conectando con el Servidor..."});
	scrollPosition.x = 0;
	scrollPosition.y = 0;
	PlayerPrefs.SetString("contrasena",contrasena);
	PlayerPrefs.SetString("correo",correo);
	StartCoroutine(CrearNuevaCuenta());
	}
	
	/// <summary>
	/// Runs every check and gathers all the warnings instead of stopping at the first. Returns
	/// false if any check failed. '|' and '-' are the separators ValidarPerfil uses when parsing a
	/// server reply.
	/// </summary>
	bool ValidarFormulario()
	{
		bool correcto = true;
		string advertencias = string.Empty;
		mensajeEstadoerror = Traductor.traducir(new string[]{"Testing Data","Comprobando Datos"});
		scrollPosition.x = 0;
	scrollPosition.y = 0;
		
		if (contrasena == string.Empty || contrasena == null)
		{
			advertencias += Traductor.traducir(new string[]{"- Enter your correct password\n","- Introduce una contrasenia valida\n"});
			correcto = false;
		}
		if (correo == string.Empty || correo == null)
		{
			advertencias += Traductor.traducir(new string[]{"- Enter your email\n","- Introduce un Nombre de Dragon valido\n"});
			correcto = false;
		}
		
		if (contrasena.Contains("|") || contrasena.Contains("-"))
		{
			advertencias += Traductor.traducir(new string[]{"- There are Invalid Characters on Password\n","- Hay caracteres invalidos en la Contraseña\n"});
			correcto = false;
		}
		if (correo.Contains("|") || correo.Contains("-"))
		{
			advertencias += Traductor.traducir(new string[]{"- There are Invalid Characters on Dragon Name\n","- Hay caracteres invalidos en el Nombre de Dragon\n"});
			correcto = false;
		}
		
		
		
		
		
		// Replaces the "Testing Data" text. The message is empty when every check passes.
		mensajeEstadoerror = advertencias;
		
		return correcto;
	}
	
	/// <summary>
	/// Window body for mode 1. The text areas cap input at 100 and 25 characters, and Create uses
	/// the same validate-then-save path as the top-right button.
	/// </summary>
	void VentanaCrearPerfil(int windowID)
	{
			GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
			
			scrollPosition = GUILayout.BeginScrollView(scrollPosition); 
			GUILayout.Label(Traductor.traducir(new string[]{"Creating profile","Creando perfil"}),"TextoTituloVerde");
			GUILayout.Label(mensajeEstadoerror,"CamposFormulariosFallado");
			GUILayout.Label(string.Empty,"CamposFormulario");
			GUILayout.Label(Traductor.traducir(new string[]{"Dragon Name: ","Nombre del Dragon: "}),"CamposFormulario");
			correo = GUILayout.TextArea(correo,100, "CamposFormulariosIntroducir");
			GUILayout.Label(Traductor.traducir(new string[]{"The Dragon Name is required to log in.","El Nombre del Dragon es necesario para poder iniciar sesion."}),"CamposFormularioPequeno");
			GUILayout.Label(string.Empty,"CamposFormulario");
			GUILayout.Label(Traductor.traducir(new string[]{"Password: ","Contrasena:"}),"CamposFormulario");
			contrasena = GUILayout.TextArea(contrasena,25, "CamposFormulariosIntroducir");
			GUILayout.Label(Traductor.traducir(new string[]{"Password of maximum 25 characters","Contrasena de maximo 25 caracteres"}),"CamposFormularioPequeno");
			if (GUILayout.Button(Traductor.traducir(new string[]{"\nCreate!","\nCrear!"}),"TextoTituloVerde"))
			{
				if (ValidarFormulario())
				{
					GuardarPerfil();
				}
			}
			GUILayout.EndScrollView();
			
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
}
	
	
/// <summary>
/// Window body for mode 2. Verify starts ValidarPerfil directly.
/// </summary>
void VentanaIniciarSesion(int windowID)
	{
			GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
			
			scrollPosition = GUILayout.BeginScrollView(scrollPosition); 
			GUILayout.Label(Traductor.traducir(new string[]{"Start Session","Iniciar Sesion"}),"TextoTituloVerde");
			GUILayout.Label(mensajeEstadoerror,"CamposFormulariosFallado");
			GUILayout.Label(string.Empty,"CamposFormulario");
			GUILayout.Label(Traductor.traducir(new string[]{"Dragon Name: ","Nombre del Dragon: "}),"CamposFormulario");
			correoIS = GUILayout.TextArea(correoIS,100, "CamposFormulariosIntroducir");
			GUILayout.Label(string.Empty,"CamposFormulario");
			GUILayout.Label(Traductor.traducir(new string[]{"Password: ","Contrasena:"}),"CamposFormulario");
			contrasenaIS = GUILayout.TextArea(contrasenaIS,25, "CamposFormulariosIntroducir");
			if (GUILayout.Button(Traductor.traducir(new string[]{"\nVerify!","\nVerificar!"}),"TextoTituloVerde2"))
			{
				
				mensajeEstadoerror = Traductor.traducir(new string[]{"Connecting to server...","Conectando con el Servidor..."});
				StartCoroutine(ValidarPerfil());
					
				
				
			}
			GUILayout.EndScrollView();
			
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
	}

	
	
	/// <summary>
	/// Sends the new account as an escaped GET request and waits for it. A reply of 1 means the
	/// name is taken, 2 means created and sets operacionRealizada, and any other number, any
	/// non-numeric text or a transport error shows the generic server message.
	/// </summary>
	private IEnumerator CrearNuevaCuenta()
     {
		 
       
		WWW hs_get = new WWW(crearNuevaCuenta+"&password="+ WWW.EscapeURL(contrasena)+"&correo="+ WWW.EscapeURL(correo)+"&idioma="+ WWW.EscapeURL(PlayerPrefs.GetString("idiomaId")));
         // Logs the request parameters without the password.
         print("registrarUsuario&correo="+ WWW.EscapeURL(correo)+"&idioma="+ WWW.EscapeURL(PlayerPrefs.GetString("idiomaId")));
		
         yield return hs_get;
		 
		 
		 if(hs_get.error != null)
         {
			 Debug.Log("error al crear nueva cuenta: "+ hs_get.error);
			 mensajeEstadoerror = Traductor.traducir(new string[]{"The server does not respond, try again later. If the error persists, you can select \"Play Offline\" and sing in later.","El servidor no responde, vuelva a intentarlo mas tarde. Si el error persiste, puede seleccionar \"Jugar sin Conexion\" y mas tarde registrarse."});
		 
         }
		 else
		 {
		
			 try 
			 {
			 // int.Parse throws on non-numeric text, and the catch below turns that into the
			 // generic message.
			 if (int.Parse(hs_get.text) == 1)
			 {
				 mensajeEstadoerror = Traductor.traducir(new string[]{"Dragon already exists with the same name, if the problem persists contact support@game-server.example","Ya existe un Dragon con ese mismo Nombre, si el problema persiste contacte con support@game-server.example"});
			 }
			 else if (int.Parse(hs_get.text) == 2)
			 {
				 operacionRealizada = true;
				 Debug.Log("La cuenta se ha creado correctamente");
			 }
			 else 
			 {
				  mensajeEstadoerror = Traductor.traducir(new string[]{"The server does not respond, try again later. If the error persists, you can select \"Play Offline\" and sing in later.","El servidor no responde, vuelva a intentarlo mas tarde. Si el error persiste, puede seleccionar \"Jugar sin Conexion\" y mas tarde registrarse."});
				 Debug.Log("El servidor no ha devuelto respuesta");
			 }
			 }
			 catch
			 {
				 mensajeEstadoerror = Traductor.traducir(new string[]{"The server does not respond, try again later. If the error persists, you can select \"Play Offline\" and sing in later.","El servidor no responde, vuelva a intentarlo mas tarde. Si el error persiste, puede seleccionar \"Jugar sin Conexion\" y mas tarde registrarse."});
				 Debug.Log("Hay un fallo con registrar cuentas nuevas en el codigo");
			 }
		 }
     }
	
	/// <summary>
	/// The reply is '-'-separated. The first segment is a status: 0 for bad credentials, 1 for
	/// success. On 1, each segment is split on '|' into key, type and escaped value and written to
	/// PlayerPrefs. For example, "1-nivel|int|5" stores nivel = 5.
	/// </summary>
	public IEnumerator ValidarPerfil()
     {
		WWW hs_get = new WWW(verificarUsuario+"&correoIS="+ WWW.EscapeURL(correoIS)+"&passwordIS="+ WWW.EscapeURL(contrasenaIS));
         print("verificarUsuario&correoIS="+ correoIS);
         yield return hs_get;
		 
		 if(hs_get.error != null) //Si existe un error, como conexión perdida o algo parecido.
         {
			 Debug.Log("Fallo de servidor: "+ hs_get.error);
			 mensajeEstadoerror = Traductor.traducir(new string[]{"The server does not respond, try again later. If the error persists, you can select \"Play Offline\" and sing in later.","El servidor no responde, vuelva a intentarlo mas tarde. Si el error persiste, puede seleccionar \"Jugar sin Conexion\" y mas tarde registrarse."});
		 
         }
		 else
		 {
		 
			try
			{
				contenidoComprobar = ""+ hs_get.text;
		

		infoContenidoComprobar = contenidoComprobar.Split('-');
		 
		// A status other than 0 or 1 sets no success and leaves the "Connecting" message in place.
		if (int.Parse(infoContenidoComprobar[0]) == 0)
		{
			mensajeEstadoerror = Traductor.traducir(new string[]{"- The email or password are not correct","- El Nombre del Dragon o la contrasena no son correctos"});
			Debug.Log("Fallo con los datos, la cuenta no existe o la contrasena no es correcta");
		}
		else if (int.Parse(infoContenidoComprobar[0]) == 1)
		{
			// Starts at 0, so the status segment "1" is tried too. It has no index 1, so it is
			// caught and logged as an incorrect field.
			for (int i = 0; i < infoContenidoComprobar.Length; i++)
		{
			
			try
			{
				string[] datosContenido = infoContenidoComprobar[i].Split('|');
				if (datosContenido[1] == "int")
				{
			// Only the types "int" and "string" are stored. Other types are skipped silently.
			PlayerPrefs.SetInt(datosContenido[0],int.Parse(Uri.UnescapeDataString(datosContenido[2])));
				}
				else if (datosContenido[1] == "string")
				{
			PlayerPrefs.SetString(datosContenido[0],Uri.UnescapeDataString(datosContenido[2]));
				}
			}
			catch
			{
			// A malformed segment is skipped, and the remaining segments are still stored.
			Debug.Log("Campo incorrecto: "+infoContenidoComprobar[i]);
			}
			
		}
			// Success is reported even if some fields failed to store.
			operacionRealizada = true;
			Debug.Log("Se ha logueado correctamente");
		}
		}
		catch{
		mensajeEstadoerror = Traductor.traducir(new string[]{"The server does not respond, try again later. If the error persists, you can select \"Play Offline\" and sing in later.","El servidor no responde, vuelva a intentarlo mas tarde. Si el error persiste, puede seleccionar \"Jugar sin Conexion\" y mas tarde registrarse."});
			Debug.Log("No se ha podido comprobar la informacion fallo de codigo");
			
		}
		}
		// Reached after every path, including the transport error and the outer catch, so the
		// top-right button works again.
		validandoPerfil = false;
     }
};
