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

	}
}
