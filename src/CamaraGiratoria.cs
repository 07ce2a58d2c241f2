/*
 * Rotates the object this component is on around its Y axis when one finger drags horizontally
 * across the middle band of the screen. It only does this while window 0 is shown and
 * InterfazPrincipal reports no movement in progress. A touch-down records an anchor position, and
 * each move event turns the object a fixed 2 degrees toward the drag direction and moves the
 * anchor to the finger.
 */
using UnityEngine;

public class CamaraGiratoria : MonoBehaviour {
	
	//rotacion
	private float posTouchX;
	/// <summary>
	/// The Y anchor is recorded on touch-down, but only the X comparison drives rotation.
	/// </summary>
	private float posTouchY;
	private float posTouchXTemporal;
	private float posTouchYTemporal;
	float rotacionActualX;
	
	float rotacionActualY;
	
	//Zoom y alejar camara
	public float posicionCamaraActualZ;

	private int numeroDedos;
	private GameObject camaraPrincipal;
	private VoxelBusters.NativePlugins.VentanasInterfaz ventanasInterfaz;
	private InterfazPrincipal interfazPrinc;
	
	// Use this for initialization
	void Start () {
		
		camaraPrincipal = GameObject.Find("Main Camera");
		ventanasInterfaz = GameObject.Find("VentanasInterfaz").GetComponent<VoxelBusters.NativePlugins.VentanasInterfaz>();
		interfazPrinc = GameObject.Find("InterfazPrincipal").GetComponent<InterfazPrincipal>();
		//valores iniciales
		rotacionActualX = transform.eulerAngles.x;
		
		rotacionActualY = transform.eulerAngles.y;
		
		posicionCamaraActualZ = camaraPrincipal.transform.localPosition.z;
		
	}
	
	
	// Update is called once per frame
	void Update () {
		

		

		
		// Input is ignored while another interface window is open or the main interface is moving.
		if(ventanasInterfaz.ventanaActual == 0 && !interfazPrinc.rectaMoviendose){
			
			
			// The touchCount check inside means two or more fingers cause no rotation at all.
			foreach(Touch touch in Input.touches)
			{
				
				posTouchX = touch.position.x;
				posTouchY = touch.position.y;


				
				//rotacion
				if(Input.touchCount == 1){
					
					// The accepted band is centred on mid-screen, for example 950 ± 500, giving
					// 450 to 1450 pixels when the height is 1900.
					if(posTouchY > Screen.height/2-Screen.height/3.8f && posTouchY < Screen.height/2+Screen.height/3.8f){
						
						if(touch.phase == TouchPhase.Began) {
							// A new touch within 100 pixels of the previous anchor keeps that
							// anchor. With the anchor at 300, a touch at 350 keeps 300, but a
							// touch at 450 resets it to 450.
							if(posTouchXTemporal == 0 || posTouchXTemporal > posTouchX + 100 || posTouchXTemporal < posTouchX - 100){
								posTouchXTemporal = posTouchX;
							}
							if(posTouchYTemporal == 0 || posTouchYTemporal > posTouchY + 100 || posTouchYTemporal < posTouchY - 100){
								posTouchYTemporal = posTouchY;
							}
						} else if (touch.phase == TouchPhase.Moved){
							
							if(posTouchXTemporal > posTouchX)
							{
								// The step is a fixed 2 degrees per move event, whatever the drag
								// distance. The angle accumulates without wrapping, which
								// Quaternion.Euler accepts. X and Z keep their current values.
								rotacionActualY -= 2;
								transform.rotation = Quaternion.Euler(transform.eulerAngles.x, rotacionActualY, transform.eulerAngles.z);
								posTouchXTemporal = posTouchX;
								
							} else if(posTouchXTemporal < posTouchX)
							{
								rotacionActualY += 2;
								transform.rotation = Quaternion.Euler(transform.eulerAngles.x, rotacionActualY, transform.eulerAngles.z);
								posTouchXTemporal = posTouchX;
								
								
							}
						}
						
					}
				}
			}
			
			
		}

	}
}
