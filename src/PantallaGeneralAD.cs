/*
 * Draws another pet screen on the same 640x960 scaled canvas, reading purchases from the
 * DatosDragon object and animation state from the Dragon object, both found by name in Start.
 * Skill buttons here only switch the animation state, with no energy check or cost. The screen
 * also shows need bars, a status label, the like count and the online level. The back button or
 * Escape shows a short loading screen and then loads MenuPrincipal.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class PantallaGeneralAD : MonoBehaviour {


	private Vector3 scale;
	public Texture2D imagenPrincipal;
	public Texture2D barrasVida;
	public Texture2D magias;
	DatosDragon datosDragon;
	Dragon dragon;
	public GUIStyle estiloEnBlanco;
	public GUIStyle estiloMensaje;
	public GUIStyle estiloNumeros;
	public GUIStyle estiloNumeros2;
	public Texture2D[] texturasObjetos;
	public static bool dragonNombreColocado=false;
	public string controlDragonAmigo;

	private float originalWidth = 640.0f; // you can always change this
	private float originalHeight = 960.0f; // you can always change this
	
	Rect[] rectasHabilidades= new Rect[]{new Rect(0, 0, 0, 0),new Rect(540,320,90,65), new Rect(540,400,90,65),
		new Rect(540,480,90,65),new Rect(540,560,90,65)};

	float tiempoCargando;
	public Texture2D imagenCargando;
	string nivelCargando;
	
	void Start () {

		// Reset each time this screen starts, so a value left by an earlier visit does not carry
		// over.
		dragonNombreColocado=false;
		datosDragon=GameObject.Find("DatosDragon").GetComponent<DatosDragon>();
		dragon=GameObject.Find("Dragon").GetComponent<Dragon>();
		controlDragonAmigo=Traductor.traducir(new string[]{"Loading...","Cargando..."});

	}

	void OnGUI () {
		scale.x = Screen.width/originalWidth; // calculate hor scale
		scale.y = Screen.height/originalHeight; // calculate vert scale
		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		//Mostramos la habilidad del objeto
		int numeroHabilidad=1;
		// Textures are indexed from 0 while purchases are read from 1, so texture i belongs to
		// item i+1 of group 5; there is no lamp check here.
		for(int i=0;i<texturasObjetos.Length;i++){
			if(datosDragon.compradosObjetos[5][i+1]>0){
				Color colorHabilidad=GUI.color;
				colorHabilidad.a=0.8f;
				GUI.color=colorHabilidad;
				GUI.DrawTexture(rectasHabilidades[numeroHabilidad],magias);
				colorHabilidad.a=1;
				GUI.color=colorHabilidad;
				if(GUI.Button(new Rect(rectasHabilidades[numeroHabilidad].x+10,rectasHabilidades[numeroHabilidad].y+3,55,55),
				              texturasObjetos[i],estiloEnBlanco)){
					// Each skill only changes the wing and dragon states; the needs in PlayerPrefs
					// are left alone.
					if(i==0){
						if(dragon.estadoActual!=(int)Dragon.estado.danza ){
							Alas.estadoActual=(int)Alas.estado.iddleDesplegadas;
							dragon.estadoActual=(int)Dragon.estado.danza;
						}
					}else if(i==1){
						if(dragon.estadoActual!=(int)Dragon.estado.pirueta){
							Alas.estadoActual=(int)Alas.estado.volando;
							dragon.estadoActual=(int)Dragon.estado.pirueta;
						}
					}else if(i==2){
						if(dragon.estadoActual!=(int)Dragon.estado.vuelo){
							Alas.estadoActual=(int)Alas.estado.volando;
							dragon.estadoActual=(int)Dragon.estado.vuelo;
						}
					}else if(i==3){
						if(dragon.estadoActual!=(int)Dragon.estado.fuego){
							Alas.estadoActual=(int)Alas.estado.volando;
							dragon.estadoActual=(int)Dragon.estado.fuego;
						}
					}
					dragon.continuarAnim=true;
				}
				numeroHabilidad++;
			}
		}

		GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight),imagenPrincipal);

		if(dragon.felicidad>0){
			// Same bar width rule as the main screen, 96*value/100, so energy 25 gives 24.
			GUI.DrawTexture(new Rect(125, 86, (int)(96f/(100f/dragon.felicidad)), 48),barrasVida);
		}
		if(dragon.energia>0){
			GUI.DrawTexture(new Rect(286, 86, (int)(96f/(100f/dragon.energia)), 48),barrasVida);	
		}
		if(dragon.hambre>0){
			GUI.DrawTexture(new Rect(473, 86, (int)(96f/(100f/dragon.hambre)), 48),barrasVida);
		}

		if(GUI.Button(new Rect(10, 440, 90, 75),string.Empty,estiloEnBlanco)){
			print(Application.persistentDataPath);
			string nombreCaptura="DragonVirtual"+System.DateTime.Now.ToString("yyMMddHHmmss")+".jpg";
			Application.CaptureScreenshot(nombreCaptura);
			MensajesAyuda.mostrarMensaje((int)MensajesAyuda.mensajes.imagen,4);
			Debug.Log("Imagen Guardada Correctamente");
		}
		
		

		GUI.Label(new Rect(20, 835, 500, 75),controlDragonAmigo,estiloMensaje);
		// ControlOnline is looked up by name on every OnGUI pass, so that object must exist while
		// this screen is open.
		GUI.Label(new Rect(110, 175, 500, 75),string.Empty+GameObject.Find("ControlOnline").GetComponent<ControlOnline>().numeroMeGusta,estiloNumeros);
		GUI.Label(new Rect(440, 170, 100, 100),string.Empty+datosDragon.nivelDragonOnline,estiloNumeros2);

		if(GUI.Button(new Rect(450, 0, 60, 60),string.Empty,estiloEnBlanco)){
			Application.OpenURL("https://twitter.com/PetStudioExample");
		}
		
		if(GUI.Button(new Rect(510, 0, 60, 60),string.Empty,estiloEnBlanco)){
			Application.OpenURL("https://www.facebook.com/petstudioexample");
		}
		
		if(GUI.Button(new Rect(570, 0, 60, 60),string.Empty,estiloEnBlanco)){
			Application.OpenURL("http://petstudio.example/");
		}

		if(GUI.Button(new Rect(10, 0, 85, 60),string.Empty,estiloEnBlanco) || Input.GetKeyDown(KeyCode.Escape)){
			// 0.1 starts the countdown, which grows on every OnGUI call, not only on repaint. The
			// level loads once it passes 0.2, so the loading image is drawn before the switch.
			tiempoCargando=0.1f;
			nivelCargando="MenuPrincipal";
		}

		if(tiempoCargando>0){
			GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight),imagenCargando);
			tiempoCargando+=1*Time.deltaTime;
			if(tiempoCargando>0.2f){
				Application.LoadLevel(nivelCargando);	
			}
		}

		GUI.matrix = svMat; // restore matrix

	}
}
