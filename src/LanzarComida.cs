/*
 * Spawns a random prefab at this transform, named like its prefab and optionally flagged for free
 * fall. The interval shrinks from 10 seconds toward a 2 second floor.
 */
using UnityEngine;

public class LanzarComida : MonoBehaviour {

	public GameObject[] objetosInvocar;
	public float tiempoTranscurrido;
	private int faseActual = 0;
	public bool juegoCaidaLibre = false;
	float tiempoFase = 10;

	void Update () {
		

	tiempoTranscurrido+= 1.0f*Time.deltaTime;	
	// =============== Crear un objeto aleatorio cada "X" tiempo
		if(tiempoTranscurrido > tiempoFase){

			int indiceObjeto = Random.Range(0,objetosInvocar.Length);
			GameObject go = Instantiate(objetosInvocar[indiceObjeto],transform.position,transform.rotation)as GameObject;
			go.name = objetosInvocar[indiceObjeto].name;
			if(juegoCaidaLibre){
				go.GetComponent<ObjetoCaer>().juegoCaidaLibre = true;
			}

			try{
				// On the first spawn the integer division by zero throws and is caught, keeping
				// 10. After that the interval goes 10/1=10, 10/2=5, then 5/3=1, which is raised to
				// 2.
				tiempoFase = ((int)tiempoFase/faseActual);
			}catch{}
			if(tiempoFase < 2){
				tiempoFase = 2;
			}
			faseActual++;

			tiempoTranscurrido = 0;
		}

	}
}
