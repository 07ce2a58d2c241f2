/*
 * Appends timestamped lines to log.txt in the app's persistent data folder. EnterLog is static, so
 * it needs no instance.
 */
using UnityEngine;
using System.Security.Cryptography;

public class GuardarLog : MonoBehaviour {

	public GuardarLog(){}


	// Use this for initialization
	void Start () {
		
	}





	public void subirLog(){
		
	}	


	public static void EnterLog(string informacionLog){
		System.IO.File.AppendAllText(System.IO.Path.Combine(Application.persistentDataPath, "log.txt"),
			System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " " + informacionLog + "\n");
	}
}
