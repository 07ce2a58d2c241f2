using UnityEngine;
using VoxelBusters.NativePlugins;

public class MensajesAyuda : MonoBehaviour {

	
	private Vector3 scale;
	public Texture2D cuadroMensaje;
	float transparenciaActual;
	bool transparencia;
	bool cambiarTransparencia;
	bool mensajeIniciado;

	//Estilos
	public GUIStyle estiloLetraNormal;

	public enum mensajes{cansado,hambre,aburrido,ducha,enfermo,imagen}
	string[] textosPredefinidos;

	private float originalWidth = 640.0f; // you can always change this
	private float originalHeight = 960.0f; // you can always change this

	int textoSeleccionado;
	float tiempoMensaje;
	float tiempoMensajeTotal;

	// Use this for initialization
	void Start () {
		// The order of the texts must match the mensajes enum, because mostrarMensaje picks a text
		// by its integer index.
		textosPredefinidos= new string[]{Traductor.traducir(new string[]{"I am Tired...","Estoy Cansado..."}),Traductor.traducir(new string[]{"I am hungry!","Tengo Hambre!"}),Traductor.traducir(new string[]{"Play with me :(","Juega Conmigo :("}),Traductor.traducir(new string[]{"Can I shower?","¿Me duchas?"}),Traductor.traducir(new string[]{"I am sick: S","Estoy enfermo :S"}),Traductor.traducir(new string[]{"Saved Image","Imagen Guardada"})};
	}
	
	void OnGUI() {

		// Every position in OnGUI is in a 640x960 layout, and this matrix scales it to the real
		// screen.
		scale.x = Screen.width/originalWidth; // calculate hor scale
		scale.y = Screen.height/originalHeight; // calculate vert scale
		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		Color cl= GUI.color;
		cl.a=transparenciaActual;
		GUI.color = cl;
		GUI.DrawTexture(new Rect(150, 740, 340, 72),cuadroMensaje);
		GUI.Label (new Rect(150, 755, 340, 72),textosPredefinidos[textoSeleccionado],estiloLetraNormal);
		// OnGUI runs for several events a frame; the fades and the timer advance only in the
		// repaint, once a frame.
		if(transparenciaActual<1 && transparencia==false && cambiarTransparencia==true && Event.current.type==EventType.Repaint){
			if(transparenciaActual<1){
				transparenciaActual+=1*Time.deltaTime;
			}else{
				cambiarTransparencia=false;
			}
		}
		// Fades out at 0.8 per second, so a full fade takes about 1.25 seconds. The fade in at 1
		// per second takes about 1 second.
		if(transparenciaActual>0 && transparencia==true && cambiarTransparencia==true && Event.current.type==EventType.Repaint){
			if(transparenciaActual>0){
				transparenciaActual-=0.8f*Time.deltaTime;
			}else{
				cambiarTransparencia=false;
			}
		}
		
		// A fade ends when alpha reaches 1 or falls to 0, so the direction flips only then, and
		// only after tiempoMensajeTotal seconds.
		if(transparenciaActual<=0 || transparenciaActual>=1){
			if(tiempoMensaje>tiempoMensajeTotal){
				transparencia=!transparencia;
				tiempoMensaje=0;
				mensajeIniciado=false;
			}
		}
		
		if(mensajeIniciado==true && Event.current.type==EventType.Repaint){
			tiempoMensaje+=1*Time.deltaTime;
		}



		GUI.matrix = svMat; // restore matrix
	}

	/// <summary>
	/// Shows a help message only when no message is timing, since tiempoMensaje is 0 only before
	/// the first message or after the last one ended. A call made while a message runs is dropped,
	/// not queued.
	/// </summary>
	public static void  mostrarMensaje(int mensaje,float tiempoMensaje){

		MensajesAyuda mensajeAy=GameObject.Find("MensajesAyuda").GetComponent<MensajesAyuda>();
		if(mensajeAy.tiempoMensaje==0){
			mensajeAy.textoSeleccionado=mensaje;
			mensajeAy.transparencia=false;
			mensajeAy.cambiarTransparencia=true;
			mensajeAy.tiempoMensajeTotal=tiempoMensaje;
			mensajeAy.mensajeIniciado=true;
		}
	}
}
