/*
 * Draws the main pet screen on a 640x960 design canvas scaled to the real screen, and turns taps
 * into changes on the InterfazPrincipal, VentanasInterfaz and Dragon components found by name in
 * Start. Purchased items of group 5 become skill buttons that set the dragon's animation state and
 * move the needs stored in PlayerPrefs, or raise a tired message through MensajesAyuda. Once the
 * dragon has hatched it also shows room arrows, window buttons, need bars, screenshot, link and
 * exit buttons. Each room change ends with MensajesDragonNecesitado.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class PantallaGeneral : MonoBehaviour {


	private Vector3 scale;
	public Texture2D imagenPrincipal;
	public Texture2D barrasVida;
	public Texture2D magias;
	InterfazPrincipal interfazPrinc;
	VoxelBusters.NativePlugins.VentanasInterfaz ventanasInterfaz;
	Dragon dragon;
	public GUIStyle estiloEnBlanco;
	public GUIStyle letrasNormales;

	private float originalWidth = 640.0f; // you can always change this
	private float originalHeight = 960.0f; // you can always change this

	/// <summary>
	/// Slot 0 is an empty rect that is never used, since numeroHabilidad starts at 1; slots 1 to 4
	/// stack down the right edge 80 units apart.
	/// </summary>
	Rect[] rectasHabilidades= new Rect[]{new Rect(0, 0, 0, 0),new Rect(540,320,90,65), new Rect(540,400,90,65),
		new Rect(540,480,90,65),new Rect(540,560,90,65)};

	void Start () {

		Screen.orientation=ScreenOrientation.Portrait;
		interfazPrinc=GameObject.Find("InterfazPrincipal").GetComponent<InterfazPrincipal>();
		ventanasInterfaz=GameObject.Find("VentanasInterfaz").GetComponent<VoxelBusters.NativePlugins.VentanasInterfaz>();
		dragon=GameObject.Find("Dragon").GetComponent<Dragon>();

	}

	void OnGUI () {
		// Every Rect below is in 640x960 design units; on a 1280x1920 screen both scale factors
		// are 2.
		scale.x = Screen.width/originalWidth; // calculate hor scale
		scale.y = Screen.height/originalHeight; // calculate vert scale
		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		//Mostramos la habilidad del objeto
		int numeroHabilidad=1;
		// Index 0 of group 5 is skipped, and numeroHabilidad counts only purchased items, so slots
		// fill without gaps: with items 2 and 4 bought, item 2 takes slot 1 at y 320 and item 4
		// slot 2 at y 400.
		for(int i=1;i<interfazPrinc.texturasObjetos[5].Length;i++){
			if(interfazPrinc.compradosObjetos[5][i]>0){
				// The slot background is drawn at 0.8 alpha, and full alpha is restored before the
				// icon so the dimming does not carry into later controls.
				Color colorHabilidad=GUI.color;
				colorHabilidad.a=0.8f;
				GUI.color=colorHabilidad;
				GUI.DrawTexture(rectasHabilidades[numeroHabilidad],magias);
				colorHabilidad.a=1;
				GUI.color=colorHabilidad;
				// The button is drawn in every lamp state but a click only acts while the lamp is
				// in its initial state.
				if(GUI.Button(new Rect(rectasHabilidades[numeroHabilidad].x+10,rectasHabilidades[numeroHabilidad].y+3,55,55),
				              interfazPrinc.texturasObjetos[5][i],estiloEnBlanco) && interfazPrinc.estadoLampara==(int)InterfazPrincipal.estadoNivelLampara.inicial){
					// The four skills share one pattern with rising energy thresholds and
					// happiness gains, 10 and 15, 20 and 25, 30 and 35, 50 and 45, each taking 5
					// energy and 5 hunger. With stored energy 25, skills 1 and 2 run while 3 and 4
					// show the tired message for 4 seconds.
					if(i==1){
						if(dragon.estadoActual!=(int)Dragon.estado.danza && PlayerPrefs.GetInt("energiaDragon")>=10){
							Alas.estadoActual=(int)Alas.estado.iddleDesplegadas;
							dragon.estadoActual=(int)Dragon.estado.danza;
							PlayerPrefs.SetInt("felicidadDragon",PlayerPrefs.GetInt("felicidadDragon")+15);
							PlayerPrefs.SetInt("energiaDragon",PlayerPrefs.GetInt("energiaDragon")-5);
							PlayerPrefs.SetInt("hambreDragon",PlayerPrefs.GetInt("hambreDragon")-5);
						}else if(PlayerPrefs.GetInt("energiaDragon")<10 && dragon.estadoActual!=(int)Dragon.estado.danza){
							MensajesAyuda.mostrarMensaje((int)MensajesAyuda.mensajes.cansado,4);
						}
					}else if(i==2){
						if(dragon.estadoActual!=(int)Dragon.estado.pirueta && PlayerPrefs.GetInt("energiaDragon")>=20){
							Alas.estadoActual=(int)Alas.estado.volando;
							dragon.estadoActual=(int)Dragon.estado.pirueta;
							PlayerPrefs.SetInt("felicidadDragon",PlayerPrefs.GetInt("felicidadDragon")+25);
							PlayerPrefs.SetInt("energiaDragon",PlayerPrefs.GetInt("energiaDragon")-5);
							PlayerPrefs.SetInt("hambreDragon",PlayerPrefs.GetInt("hambreDragon")-5);
						}else if(PlayerPrefs.GetInt("energiaDragon")<20 && dragon.estadoActual!=(int)Dragon.estado.pirueta){
							MensajesAyuda.mostrarMensaje((int)MensajesAyuda.mensajes.cansado,4);
						}
					}else if(i==3){
						if(dragon.estadoActual!=(int)Dragon.estado.vuelo && PlayerPrefs.GetInt("energiaDragon")>=30){
							Alas.estadoActual=(int)Alas.estado.volando;
							dragon.estadoActual=(int)Dragon.estado.vuelo;
							PlayerPrefs.SetInt("felicidadDragon",PlayerPrefs.GetInt("felicidadDragon")+35);
							PlayerPrefs.SetInt("energiaDragon",PlayerPrefs.GetInt("energiaDragon")-5);
							PlayerPrefs.SetInt("hambreDragon",PlayerPrefs.GetInt("hambreDragon")-5);
						}else if(PlayerPrefs.GetInt("energiaDragon")<30 && dragon.estadoActual!=(int)Dragon.estado.vuelo){
							MensajesAyuda.mostrarMensaje((int)MensajesAyuda.mensajes.cansado,4);
						}
					}else if(i==4){
						if(dragon.estadoActual!=(int)Dragon.estado.fuego && PlayerPrefs.GetInt("energiaDragon")>=50){
							Alas.estadoActual=(int)Alas.estado.volando;
							dragon.estadoActual=(int)Dragon.estado.fuego;
							PlayerPrefs.SetInt("felicidadDragon",PlayerPrefs.GetInt("felicidadDragon")+45);
							PlayerPrefs.SetInt("energiaDragon",PlayerPrefs.GetInt("energiaDragon")-5);
							PlayerPrefs.SetInt("hambreDragon",PlayerPrefs.GetInt("hambreDragon")-5);
						}else if(PlayerPrefs.GetInt("energiaDragon")<50 && dragon.estadoActual!=(int)Dragon.estado.fuego){
							MensajesAyuda.mostrarMensaje((int)MensajesAyuda.mensajes.cansado,4);
						}
					}
					// Set after every click that passed the lamp check, even when the energy check
					// refused the skill.
					dragon.continuarAnim=true;
				}
				numeroHabilidad++;
			}
		}

		// Drawn after the skill icons, so it paints over them; the buttons still take clicks
		// because a texture draw does not consume events.
		GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight),imagenPrincipal);



		// Everything below, including the exit button and Escape, is only available once
		// dragonNacido is 1.
		if(dragon.dragonNacido==1){

			// Changing rooms is blocked while the lamp is on, while shower water, bubbles or foam
			// exist, while the dragon lazes or dances, and while any window is open.
			if(interfazPrinc.estadoLampara==(int)InterfazPrincipal.estadoNivelLampara.inicial && !GameObject.Find("DuchaAgua") && !GameObject.Find("Burbujas") && !GameObject.Find("Espuma")
			   &&  dragon.estadoActual!=(int)Dragon.estado.bailar && dragon.estadoActual!=(int)Dragon.estado.remolonear && ventanasInterfaz.ventanaActual==0){
				// The left arrow steps to the previous room and wraps from 0 to the last room,
				// with objetoSeleccionado reset to 0 first.
				if(GUI.Button(new Rect(170, 140, 110, 100), string.Empty,estiloEnBlanco)){
					interfazPrinc.salaActual--;
					interfazPrinc.objetoSeleccionado=0;
					if(interfazPrinc.salaActual<0){
						interfazPrinc.salaActual=interfazPrinc.nombresSalas.Length-1;
					}
					if(GameObject.Find("DuchaAgua")){
						Destroy(GameObject.Find("DuchaAgua"));
					}
					//Hacemos un bucle por todas las salas para asegurarnos de que no tenemos ningun objeto será igual a 0
					for(int i=0;interfazPrinc.compradosObjetos[interfazPrinc.salaActual][interfazPrinc.objetoSeleccionado]<=0 &&
					    i<interfazPrinc.objetosSala[interfazPrinc.salaActual].Length;i++){
						// Walks backward from item 0, wrapping to the last item, until a purchased
						// one is found, trying at most as many items as the room has. With 4 items
						// and only item 2 bought it visits 3 and stops at 2; if none is bought it
						// ends back on 0.
						interfazPrinc.objetoSeleccionado-=1;
						if(interfazPrinc.objetoSeleccionado<0){
							interfazPrinc.objetoSeleccionado=interfazPrinc.objetosSala[interfazPrinc.salaActual].Length-1;
						}
					}
					MensajesDragonNecesitado();
					
				}
				if(GUI.Button(new Rect(360, 140, 110, 100), string.Empty,estiloEnBlanco)){
					interfazPrinc.salaActual++;
					interfazPrinc.objetoSeleccionado=0;
					if(interfazPrinc.salaActual>=interfazPrinc.nombresSalas.Length){
						interfazPrinc.salaActual=0;
					}
					if(GameObject.Find("DuchaAgua")){
						Destroy(GameObject.Find("DuchaAgua"));
					}
					//Hacemos un bucle por todas las salas para asegurarnos de que no tenemos ningun objeto será igual a 0
					for(int i=0;interfazPrinc.compradosObjetos[interfazPrinc.salaActual][interfazPrinc.objetoSeleccionado]<=0 && i<interfazPrinc.objetosSala[interfazPrinc.salaActual].Length;i++){
						interfazPrinc.objetoSeleccionado-=1;
						if(interfazPrinc.objetoSeleccionado<0){
							interfazPrinc.objetoSeleccionado=interfazPrinc.objetosSala[interfazPrinc.salaActual].Length-1;
						}
					}
					MensajesDragonNecesitado();
				}
			}

			
			if(ventanasInterfaz.ventanaActual==0){
				
				if(GUI.Button(new Rect(25, 140, 160, 70),string.Empty,estiloEnBlanco)){
					//Tienda: empieza en la lista de salas
					ventanasInterfaz.navegadorVentanaActual=0;
					ventanasInterfaz.ventanaTiendaActual=-1;
					ventanasInterfaz.ventanaActual=(int)VoxelBusters.NativePlugins.VentanasInterfaz.ventanas.Tienda;
				}
				if(GUI.Button(new Rect(25, 210, 160, 70),string.Empty,estiloEnBlanco)){
					//Objetos comprados de la sala actual
					ventanasInterfaz.navegadorVentanaActual=0;
					ventanasInterfaz.ventanaTiendaActual=interfazPrinc.salaActual;
					ventanasInterfaz.ventanaActual=(int)VoxelBusters.NativePlugins.VentanasInterfaz.ventanas.Complementos;
				}
				if(GUI.Button(new Rect(465, 150, 160, 70),string.Empty,estiloEnBlanco)){
					ventanasInterfaz.ventanaActual=(int)VoxelBusters.NativePlugins.VentanasInterfaz.ventanas.verNivelActual;
				}
			}

			
			if(dragon.felicidad>0){
				// Width is 96*value/100 design units, truncated: happiness 50 gives 48, 75 gives
				// 72. The guard keeps 100 from being divided by zero; values over 100 draw wider
				// than 96.
				GUI.DrawTexture(new Rect(125, 86, (int)(96f/(100f/dragon.felicidad)), 48),barrasVida);
			}
			if(dragon.energia>0){
				GUI.DrawTexture(new Rect(286, 86, (int)(96f/(100f/dragon.energia)), 48),barrasVida);	
			}
			if(dragon.hambre>0){
				GUI.DrawTexture(new Rect(473, 86, (int)(96f/(100f/dragon.hambre)), 48),barrasVida);
			}


			if(GUI.Button(new Rect(10, 355, 90, 75),string.Empty,estiloEnBlanco)){
				ventanasInterfaz.ventanaActual=(int)VoxelBusters.NativePlugins.VentanasInterfaz.ventanas.comprarCoins;
			}
			if(GUI.Button(new Rect(10, 440, 90, 75),string.Empty,estiloEnBlanco)){
				print(Application.persistentDataPath);
				// The name uses a two-digit year, month, day, hour, minutes and seconds.
				string nombreCaptura="DragonVirtual"+System.DateTime.Now.ToString("yyMMddHHmmss")+".jpg";
				// A name that changes every second keeps captures from overwriting each other; two
				// taps within one second share a name.
				Application.CaptureScreenshot(nombreCaptura);
				MensajesAyuda.mostrarMensaje((int)MensajesAyuda.mensajes.imagen,4);
				Debug.Log("Imagen Guardada Correctamente");
			}

			if(GUI.Button(new Rect(10, 515, 90, 75),string.Empty,estiloEnBlanco)){
				Application.OpenURL("http://dragonpet.petstudio.example/");
			}

			if(GUI.Button(new Rect(450, 0, 60, 60),string.Empty,estiloEnBlanco)){
				Application.OpenURL("https://twitter.com/PetStudioExample");
			}

			if(GUI.Button(new Rect(510, 0, 60, 60),string.Empty,estiloEnBlanco)){
				Application.OpenURL("https://www.facebook.com/petstudioexample");
			}

			if(GUI.Button(new Rect(570, 0, 60, 60),string.Empty,estiloEnBlanco)){
				Application.OpenURL("http://petstudio.example/");
			}
			
			// With any window open, neither the button nor Escape quits.
			if(GUI.Button(new Rect(10, 0, 85, 60),string.Empty,estiloEnBlanco) || Input.GetKeyDown(KeyCode.Escape)){
				if(ventanasInterfaz.ventanaActual==0){
					Application.Quit();
				}
			}
		}

		
		GUI.matrix = svMat; // restore matrix

	}

	//Otra forma de expresar las necesidades del dragon, en este caso usamos mensajes (en lugar de las luces).
	void MensajesDragonNecesitado(){
		
		// Rooms 1 to 4 each check their own need from the PlayerPrefs values, room 0 none. Only
		// one message appears at a time, because mostrarMensaje ignores calls while a message is
		// still running.
		if(interfazPrinc.salaActual==3){
			if(PlayerPrefs.GetInt("felicidadDragon")<10 || PlayerPrefs.GetInt("energiaDragon")<10){
				MensajesAyuda.mostrarMensaje((int)MensajesAyuda.mensajes.ducha,4);
			}
		}
		if(interfazPrinc.salaActual==4){
			// Sickness needs all three values under 10, while the shower needs only happiness or
			// energy under 10.
			if(PlayerPrefs.GetInt("felicidadDragon")<10 && PlayerPrefs.GetInt("energiaDragon")<10 &&
			   PlayerPrefs.GetInt("hambreDragon")<10){
				MensajesAyuda.mostrarMensaje((int)MensajesAyuda.mensajes.enfermo,4);
			}
		}
		if(interfazPrinc.salaActual==2){
			// Boredom also needs energy of at least 5: happiness 8 with energy 3 shows nothing.
			if(PlayerPrefs.GetInt("felicidadDragon")<10 && PlayerPrefs.GetInt("energiaDragon")>=5){
				MensajesAyuda.mostrarMensaje((int)MensajesAyuda.mensajes.aburrido,4);
			}
		}
		if(interfazPrinc.salaActual==1){
			if(PlayerPrefs.GetInt("hambreDragon")<10){
				MensajesAyuda.mostrarMensaje((int)MensajesAyuda.mensajes.hambre,4);
			}
		}
	}
}
