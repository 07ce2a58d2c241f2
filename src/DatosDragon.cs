/*
 * Downloads a friend's dragon data for display. Start sizes per-room bought and equipped arrays
 * from InterfazPrincipal and starts a GET request for the email stored under TemporalDragonAmigo.
 * The reply is a status number followed by dash-separated name|type|value entries, and each entry
 * fills the arrays, the level or the name. On success the name is handed to PantallaGeneralAD and
 * its static dragonNombreColocado flag is raised.
 */
using UnityEngine;
using System.Collections;

public class DatosDragon : MonoBehaviour {
	/// <summary>
	/// Holds the query-string key as well as the value, because it is appended directly after "?"
	/// in the request URL.
	/// </summary>
	private static string contrasenaBaseDeDatos = "contrasenaBaseDeDatos=YOUR_DB_PASSWORD";

	//Variables propias
	private string verificarDatosAmigos = "http://pet-server.example/VirtualPet/verificarDatosAmigos.php?"
		+ contrasenaBaseDeDatos;

	private string contenidoComprobar;

	private string[] infoContenidoComprobar;

	public int[][] equipadoObjetos;
	public int[][] compradosObjetos;

	//Nombres y nivel
	public int nivelDragonOnline;
	public string nombreDragon;

	//privadas
	private InterfazPrincipal interfazPrinc;



	// Use this for initialization
	void Start () {


		interfazPrinc = GameObject.Find("InterfazPrincipal").GetComponent<InterfazPrincipal>();
		// The arrays start zero-filled, so any slot absent from the reply stays 0.
		compradosObjetos = new int[interfazPrinc.nombresSalas.Length][];
		equipadoObjetos = new int[interfazPrinc.nombresSalas.Length][];
		for (int i = 0; i < interfazPrinc.nombresSalas.Length; i++) {
			compradosObjetos[i] = new int[interfazPrinc.objetosSala[i].Length];
			equipadoObjetos[i] = new int[interfazPrinc.objetosSala[i].Length];
		}

		Debug.Log("Dragon Amigo: " + PlayerPrefs.GetString("TemporalDragonAmigo"));

		StartCoroutine(DatosDragonAmigo());

	}





	void Update () {

	}




	IEnumerator DatosDragonAmigo()
	{
		
		//escape a la dirección del correo porque poner algunas direcciones de correo facilitaria el secuestro de la query
		WWW hs_get = new WWW(verificarDatosAmigos+"&correoIS=" + WWW.EscapeURL (PlayerPrefs.GetString("TemporalDragonAmigo")));
		yield return hs_get;
		// A network error is only logged. PantallaGeneralAD receives no name and the flag is not
		// set.
		if(hs_get.error != null)
		{
			Debug.Log("Fallo de servidor: " + hs_get.error);
		}
		else
		{
			try {
				Debug.Log("Texto Actualizar de Servidor con Regalos: " + hs_get.text);
				contenidoComprobar = string.Empty + hs_get.text;
				
				
				infoContenidoComprobar = contenidoComprobar.Split('-');
				// Status 0 means no data. Status 1 means entries follow. Any other number does
				// nothing, and text that is not a number falls to the outer catch.
				if (int.Parse(infoContenidoComprobar[0]) == 0) {//CuentadragonyaRegistrada/contrasenaIncorrecta
					Debug.Log("Fallo con los datos, la cuenta no existe o la contrasena no es correcta (Regalos)");
				} else if (int.Parse(infoContenidoComprobar[0]) == 1) {


				//Sala---info[j]---objeto
				for(int i = 1; i < infoContenidoComprobar.Length; i++){

						// An entry with fewer than three parts or an index outside the arrays
						// throws here and is skipped, so the rest still load.
						try{
					string[] informacionObjeto = infoContenidoComprobar[i].Split('|');
						string campoBasedatos = informacionObjeto[0];
						string contenidoCampoBaseDatos = informacionObjeto[2];
						
						if(campoBasedatos.Contains("CompradosCodigo") || campoBasedatos.Contains("EquipadoObjetos")){
							// Both prefixes are 15 characters long, so position 15 holds a
							// single-digit room and the remaining characters hold the object
							// index.
							int salaObjetoArray = int.Parse(campoBasedatos.Substring(15, 1));
							int PosicionObjetoArray = 0;
							// Tries a three-, then two-, then one-digit index. In
							// "CompradosCodigo312" the room is 3, Substring(16,3) throws for lack
							// of characters, and Substring(16,2) gives 12.
							try{
								PosicionObjetoArray = int.Parse(campoBasedatos.Substring(16,3));
							}catch{
								try{
									PosicionObjetoArray = int.Parse(campoBasedatos.Substring(16,2));
								}catch{
									PosicionObjetoArray = int.Parse(campoBasedatos.Substring(16,1));
								}
							}
							if( campoBasedatos.Contains("CompradosCodigo")){
								compradosObjetos[salaObjetoArray][PosicionObjetoArray] = int.Parse (contenidoCampoBaseDatos);
							}else if(campoBasedatos.Contains("EquipadoObjetos")){
								equipadoObjetos[salaObjetoArray][PosicionObjetoArray] = int.Parse (contenidoCampoBaseDatos);
							}			
						} else if(campoBasedatos.Contains ("nivelDragon")){
							nivelDragonOnline = int.Parse(contenidoCampoBaseDatos);
						} else if(campoBasedatos.Contains ("correo")){
							// The value of the correo field becomes the displayed dragon name.
							nombreDragon = contenidoCampoBaseDatos;
						}
						
				} catch {}
				}//for
Debug.Log("Datos Recogidos Correctamente");
					// Runs once after all entries are read and only for status 1.
					GameObject.Find("PantallaGeneral").GetComponent<PantallaGeneralAD>().controlDragonAmigo = nombreDragon;
					PantallaGeneralAD.dragonNombreColocado = true;
				}
				
			} catch {
				// Shows a translated server-fault text in place of the name when the status cannot
				// be parsed.
				GameObject.Find("PantallaGeneral").GetComponent<PantallaGeneralAD>().controlDragonAmigo = 
				Traductor.traducir (new string[] {"Server Fault", "Fallo del Servidor"});
				Debug.Log("No se ha podido comprobar la informacion fallo de codigo (Regalos)");
			}
			
		}
		
	}


}
