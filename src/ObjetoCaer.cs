/*
 * Pushes a spawned object by a small random vertical force each frame, downward normally and
 * upward in free-fall mode. It is destroyed once 10 below the camera or above y 100.
 */
using UnityEngine;

public class ObjetoCaer : MonoBehaviour {
	public Transform transformCamara;
	public bool juegoCaidaLibre = false;
	// Use this for initialization
	void Start () {
		transformCamara = GameObject.Find("Main Camera").transform;
		// The integer Random.Range excludes its maximum, so each spawn adds 1 or 2.
		GameObject.Find("ArbitroControl").GetComponent<GameControl>().scoreActual += Random.Range(1,3);

	}
	
	// Update is called once per frame
	void Update () {
		if(!juegoCaidaLibre){

			GetComponent<Rigidbody>().AddForce(new Vector3(0,Random.Range(-3f,-1f),0));

			float posSalida = transformCamara.transform.position.y;

			if(transform.position.y < posSalida -10){
				Destroy(gameObject);
			}

		}else{
			GetComponent<Rigidbody>().AddForce(new Vector3(0, Random.Range(1f, 3f), 0));

			if (transform.position.y > 100)
			{
				Destroy(gameObject);
			}
		}

	}
}
