/*
 * Uploads the player's saved progress to a web server as a single text record. Start fills two
 * per-room arrays of bought and equipped objects from PlayerPrefs and, if the player is marked
 * online, calls subirEstadisticas once. subirEstadisticas calls CrearStringGuardar to turn a fixed
 * list of PlayerPrefs keys plus every room/object slot into name|type|value entries joined by
 * dashes. It then posts that record with the stored email, and WaitForRequest reads the server's
 * numeric reply.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


public class ActualizadorBD : MonoBehaviour {
	/* Cosas a guardar:
	 * Decoracion
	 * Cuentas
	 */
	public int[][] compradosObjetos;
	/// <summary>
	/// Both jagged arrays are indexed [sala][objeto] and get their shape from InterfazPrincipal in
	/// Start. CrearStringGuardar uses only that shape and reads the values again from PlayerPrefs.
	/// </summary>
	public int[][] equipadoObjetos;
	
	InterfazPrincipal interfazPrinc;

	
	//Cuentas y contraseña de base de datos
	private static string contrasenaBaseDeDatos = "YOUR_DB_PASSWORD";
	/// <summary>
	/// Starts false and is set after the upload made from Start, so that automatic upload runs once
	/// per component instance.
	/// </summary>
	private bool partidaGuardada;
	
	//Datos a guardar
	private string enviarDatosGuardar = "http://pet-server.example/VirtualPet/guardarDatos.php";
	
	string stringGuardar;
	/// <summary>
	/// Parallel to tiposGuardados by index: the entry at the same position decides whether GetInt
	/// or GetString reads the key. Both arrays must keep the same length (43) and order.
	/// </summary>
	private string[] nombresGuardados = new string[] {"MejorPuntuacion", "nivelDragon", "oroDragon", "energiaDragon", "experienciaDragon", "datosGuardados", "usuario", "contrasena",
			 "idiomaId", "perfilCreado", "estadoLampara", "hambreDragon", "felicidadDragon", "dineroDragon", "nivelDragon", 
			"TwiterLike", "FacebookLike", "HaEmpezadoMorir", "YaSeHaMuerto", "contadorMuerte", "vecesMuerto", "partidaIniciada", 
			"UltimoTiempoFelicidad", "UltimoTiempoEnergia", "UltimoTiempoHambre", "DragonNacido", "correo", "tiempoHibernacion", "MejorPuntuacionesquivar", "MejorPuntuacionJumpGame", "MejorPuntuacionPenaltis", "MejorPuntuacionBaloncesto", "OroComprado", "BilletesComprados",
			"versionInstalada", "ultimaFechaAcceso", "keyUnico", "cuentaBloqueadaTemporal", "MejorPuntuacionBaloncesto", "MejorPuntuacionCaidaLibre", "MejorPuntuacionpacDragon", "MejorPuntuacionVueloDragon", "TapJoyNivel"};
	private string[] tiposGuardados = new string[] {"int", "int", "int", "int", "int", "int", "string", "string", "string", "int", "int", "int", "int", "int", "int",
			"int", "int", "int", "int", "int", "int", "int", "int", "int", "int", "int", "string", "int", "int", "int", "int", "int", "int", "int", "int", "string", 
			"string", "int", "int", "int", "int", "int", "int", "int"};
	/// <summary>
	/// Splits name, type and value inside one entry, while the dash ends each entry, giving for
	/// example "oroDragon|int|250-".
	/// </summary>
	char separadorEntreCampos = '|';
	char separadorEntreDatos = '-';
	
	// Use this for initialization
	void Start () {

		// These three keys are also in nombresGuardados, so writing them first puts the current
		// version, access time and device id into the uploaded record.
		PlayerPrefs.SetInt("versionInstalada", GameObject.Find("VerificarAplicacion").GetComponent<EstadoAplicacion>().versionAplicacion);
		PlayerPrefs.SetString("ultimaFechaAcceso", System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
		PlayerPrefs.SetString("keyUnico", SystemInfo.deviceUniqueIdentifier);




		interfazPrinc = GameObject.Find("InterfazPrincipal").GetComponent<InterfazPrincipal>();
		compradosObjetos = new int[interfazPrinc.nombresSalas.Length][];
		equipadoObjetos = new int[interfazPrinc.nombresSalas.Length][];
		for (int i = 0; i < interfazPrinc.nombresSalas.Length; i++) {
			compradosObjetos[i] = new int[interfazPrinc.objetosSala[i].Length];
			equipadoObjetos[i] = new int[interfazPrinc.objetosSala[i].Length];

			for(int j = 0; j < interfazPrinc.objetosSala[i].Length; j++){

				// Keys join room and object index with no separator, e.g. i=2, j=5 reads
				// "CompradosCodigo25". A missing key yields 0.
				compradosObjetos[i][j] = PlayerPrefs.GetInt("CompradosCodigo" + i + "" + j);
				equipadoObjetos[i][j] = PlayerPrefs.GetInt("EquipadoObjetos" + i + "" + j);
						
			}
		}
	

		// Uploads only when PlayerPrefs marks the player online (conectadoOnline == 1).
		if(!partidaGuardada && PlayerPrefs.GetInt("conectadoOnline") == 1){
			subirEstadisticas();
			partidaGuardada = true;
		}


	}
	
	public void subirEstadisticas(){
		
		// Must run before the form is filled, because the form reads stringGuardar.
		CrearStringGuardar();
		
		WWWForm form = new WWWForm();
		form.AddField( "contrasenaBaseDeDatos", contrasenaBaseDeDatos );
		form.AddField("correo", WWW.EscapeURL(PlayerPrefs.GetString("correo")));
		form.AddField("informacionGuardar", stringGuardar);
	
		WWW w = new WWW(enviarDatosGuardar, form);
		// The request finishes inside the coroutine, so subirEstadisticas returns before the
		// server answers.
		StartCoroutine(WaitForRequest(w));	
	}
	
	
	IEnumerator WaitForRequest(WWW www)
	{
		
		yield return www;
		if (www.error != null) {
			GuardarLog.EnterLog("Fallo: El Servidor ha devuelto fallo (ActualizarBD): " + www.error);	
			Debug.Log("Error al guardar la informacion: " + www.error);
		}
		else {
			try{
				
				// The reply is expected to be a bare integer where 1 means saved. Any other number
				// is logged as a server failure. Non-numeric text makes int.Parse throw and lands
				// in the catch below.
				if(int.Parse(www.text) == 1){
					Debug.Log("La partida se ha guardado correctamente");
				}  else {
					//Fallo de servidor
					GuardarLog.EnterLog("Fallo: El Servidor no ha devuelto respuesta (ActualizarBD).");
					Debug.Log ("El servidor no ha devuelto respuesta");
				}
				
			} catch{
				
				// Reached when the reply text cannot be parsed as an integer.
				GuardarLog.EnterLog("Fallo: No se ha podido guardar la informacion en el servidor (ActualizarBD).");	
				
				Debug.Log ("Hay un fallo con guardar informacion de cuenta dragon en el codigo");
				//Fallo del codigo
			}
			
		}
		
		
	}
	
	void CrearStringGuardar(){
		
		stringGuardar = string.Empty;
		// Each loop pass appends one complete entry ending in the dash separator.
		for(int i = 0; i < nombresGuardados.Length; i++){
			stringGuardar += nombresGuardados[i];
			stringGuardar += separadorEntreCampos;
			if(tiposGuardados[i] == "int"){
				
				stringGuardar += "int";
				stringGuardar += separadorEntreCampos;
				// Integers go through Escapar too, so a negative value such as -3 is written as
				// "%2D3" and does not look like an entry break.
				stringGuardar += Escapar(string.Empty + PlayerPrefs.GetInt(nombresGuardados[i]));
			} else {
				stringGuardar += "string";
				stringGuardar += separadorEntreCampos;
				stringGuardar += Escapar(PlayerPrefs.GetString(nombresGuardados[i]));
			}
			stringGuardar += separadorEntreDatos;
		}
		// Object slots are added after the named keys, first all bought flags, then all equipped
		// flags. They are written unescaped as plain integers.
		for(int i = 0; i < compradosObjetos.Length; i++){
			for (int j = 0; j < compradosObjetos[i].Length; j++){
				stringGuardar += "CompradosCodigo" + i + ""+ j;
				stringGuardar += separadorEntreCampos;
				stringGuardar += "int";
				stringGuardar += separadorEntreCampos;
				stringGuardar += PlayerPrefs.GetInt("CompradosCodigo" + i + ""+ j);
				stringGuardar += separadorEntreDatos;
			}
		}
		for(int i = 0; i < equipadoObjetos.Length; i++){
			for (int j = 0; j < equipadoObjetos[i].Length; j++){
				stringGuardar += "EquipadoObjetos" + i + ""+ j;
				stringGuardar += separadorEntreCampos;
				stringGuardar += "int";
				stringGuardar += separadorEntreCampos;
				stringGuardar += PlayerPrefs.GetInt("EquipadoObjetos" + i + ""+ j);
				stringGuardar += separadorEntreDatos;
			}
		}
	}

	// A value keeps the separators out of the record as %XX escapes, which CrearPerfil reads back.
	static string Escapar(string valor){
		// "%" is replaced first so the "%7C" and "%2D" escapes added afterwards are not escaped
		// again. For example "a-b%" becomes "a%2Db%25".
		return valor.Replace("%", "%25").Replace("|", "%7C").Replace("-", "%2D");
	}

}
