/*
 * Draws every modal window of the dragon pet's interface with Unity's immediate-mode GUI and
 * routes the player's clicks between those windows. OnGUI scales a 640x960 design layout to the
 * real screen and picks the window function that matches the integer in ventanaActual. Each window
 * function can change ventanaActual, so the new screen appears on the next GUI pass. A ten-slot
 * history made of ventanaAnterior, ventanaTiendaAnterior and navegadorVentanaActual records where
 * Back returns to. Purchases read and write balances, levels and owned counts in PlayerPrefs and
 * in arrays owned by InterfazPrincipal, and real-money packs go through the Soomla store. Gifts
 * and friend lookups query a web server from a coroutine, and scene changes go through
 * tiempoCargando, which shows a loading image before loading the named scene.
 */
using UnityEngine;
using System.Collections;
using com.soomla.unity;
using com.soomla.unity.example;

public class VentanasInterfaz : MonoBehaviour {
	
	/// <summary>
	/// Window ids stored in ventanaActual and tested in OnGUI. Zero is not a member; it means no
	/// window is open, and OnGUI then skips the background image and the close-all button.
	/// </summary>
	public enum ventanas{
		Nacer = 1,
		Tienda = 2,
		Complementos = 3,
		noSuficienteDinero = 4,
		ventanaModenas = 5,
		ventanaBilletes = 6,
		dineroOro = 7,
		dineroBilletes = 8,
		dragonMuerto = 9,
		comprarObjeto = 10,
		subirNivel = 11,
		verNivelActual = 12,
		ventanaRegalos = 13,
		ventanaComentar = 14,
		ventanaActualizar = 15,
		recibirRegalo = 16,
		amigosDragon = 17,
		ventanaVariable = 18,
		cuentaBloqueada = 19
	}
	
	/// <summary>
	/// Per-axis ratio of the real screen size to the 640x960 design size. OnGUI recomputes it at
	/// the start of every call, so all rectangles in this class are written in design coordinates.
	/// </summary>
	private Vector3 scale;
	
	/// <summary>
	/// Scroll offset shared by every window's scroll view, because only one window is shown at a
	/// time. ControlVentana moves it with touch drags, and the close-all button resets it to the
	/// top-left.
	/// </summary>
	private Vector2 scrollPosition;
	/// <summary>
	/// Counts consecutive Moved touch events. ControlVentana only applies a scroll step when this
	/// is above 0.05, so the first Moved event of a drag only records the finger position.
	/// </summary>
	private float tiempoTouch;
	
	public Texture2D imagenVentanas;
	
	public GUISkin skinGUI;
	
	public GUIStyle estiloEnBlanco;
	
	/// <summary>
	/// These three references are resolved in Start by GameObject name. Every window that reads
	/// shop arrays, equipment or dragon state depends on them being found.
	/// </summary>
	private InterfazPrincipal interfazPrinc;
	private ObjetosEquipados objetosEquipados;
	private Dragon dragon;
	/// <summary>
	/// The button index selects the minigame scene in ventanaAccesorios. Only indexes 0 to 5 have a
	/// scene name there; a button beyond that starts nothing.
	/// </summary>
	public Texture2D[] juegosDisponibles;
	
	/// <summary>
	/// Index of the chosen item inside the ventanaTiendaActual section. The shop list sets it
	/// before opening the confirm or gift window, and both of those windows read it.
	/// </summary>
	private int numeroObjetoComprar;
	
	/// <summary>
	/// Design resolution that every GUI rectangle is laid out in; OnGUI divides the screen size by
	/// these values to get the scale.
	/// </summary>
	private float 	originalWidth = 640;
	private float 	originalHeight = 960;
	/// <summary>
	/// Gates every window draw in OnGUI. It starts true and nothing in this class changes it.
	/// </summary>
	private bool	doWindow0		= true;
	
	/// <summary>
	/// One rectangle, in design coordinates, is shared by all windows. Each window is drawn with id
	/// 0, which works because OnGUI shows only one at a time.
	/// </summary>
	private Rect windowRect0	= new Rect(80,250,470,460);

	/// <summary>
	/// Last finger position that caused a scroll step, or the starting zero values. ControlVentana
	/// compares new touches against these values with a 3-pixel dead zone.
	/// </summary>
	private float posTouchX;
	private float posTouchY;
	
	/// <summary>
	/// Id of the open window from the ventanas enum, or 0 for none. It is public, so other scripts
	/// can open a window by assigning it.
	/// </summary>
	public int 	ventanaActual;
	
	/// <summary>
	/// Top of the back-navigation history. A push writes both history arrays at this index and then
	/// increments it. A pop decrements it only while it is above zero and then restores both
	/// values, so popping an empty history keeps reading slot 0.
	/// </summary>
	public int navegadorVentanaActual = 0;
	
	/// <summary>
	/// Parallel histories of window id and shop section, holding up to ten nested steps. They are
	/// always written and read together so that Back restores both the window and the section.
	/// </summary>
	private int[]	ventanaAnterior = new int[10];
	private int[]	ventanaTiendaAnterior = new int[10];
	/// <summary>
	/// Which shop section is listed, as an index into InterfazPrincipal's per-section arrays. The
	/// value -1 means the section picker grid is shown instead of a list.
	/// </summary>
	public int ventanaTiendaActual = -1;
	
	public Texture2D texturaDineroOro;
	public Texture2D texturaDineroBilletes;
	public Texture2D texturaPiedraRenacer;
	public Texture2D texturaVacia;
	
	/// <summary>
	/// Raw gift list copied from PlayerPrefs by OnGUI and parsed by ventanaRecibirRegalo. The
	/// format is entries separated by '|', each written as name-amount.
	/// </summary>
	private string ventanaRegalosTexto = "";
	
	/// <summary>
	/// Translated category labels built in Start. Names are matched against them to filter section
	/// 0, and reemplazarNombre uses them to strip the "(label)" markers from item names.
	/// </summary>
	private string[] nombresComplementos;
	
	/// <summary>
	/// Status line shown at the top of both currency-pack windows. It is static, so one message is
	/// shared by the gold and bill windows.
	/// </summary>
	public static string estadoDeLaCompra;
	
	//Paginas
    private string enviarRegalo = "http://mascotadragon.example/VirtualPet/enviarRegalo.php?" + contrasenaBaseDeDatos;
    //Contraseñas en Texto Claro
    private static string contrasenaBaseDeDatos = "contrasenaBaseDeDatos=PLACEHOLDER_PASSWORD";
    /// <summary>
    /// Status text for gift sending and friend lookup, shown in both of those windows. HacerRegalo
    /// sets it from the server reply.
    /// </summary>
    private string estadoRegalarObjeto = "";
    
    /// <summary>
    /// Holds the ControlEventos instance created in Start in a static field, so the object stays
    /// referenced for the lifetime of the class.
    /// </summary>
    private static ControlEventos eventos;
    
    /// <summary>
    /// The pack amounts shown on screen. Their index lines up with
    /// InformacionTienda.VirtualCurrencyPacks: gold packs use slots 0 to 5, and bill packs use
    /// slots 6 to 11, offset by cantidadesOro.Length.
    /// </summary>
    private int[] cantidadesOro = new int[6] {300, 500, 1000, 3000, 5000, 10000};
    private int[] cantidadesBilletes = new int[6] {100, 350, 600, 925, 1500, 3500};
    
    /// <summary>
    /// Today's date as a six-digit yyMMdd integer, rebuilt every OnGUI call. Comparing it
    /// numerically against fechaCaducidad hides expired shop items.
    /// </summary>
    private int fechaActual;
    
    /// <summary>
    /// Highest unlock level found among all shop items. The shop and accessory lists loop levels 0
    /// to this value so items appear grouped by level.
    /// </summary>
    public int nivelMaximo = 0;
    
	/// <summary>
	/// Sentinel meaning no accessory category is selected. The name is not expected to appear in
	/// any item name, so in section 0 the Contains filter matches nothing and the category grid is
	/// drawn instead.
	/// </summary>
	private string objetoVentanaComplementos = "ContenedorImposible";
	
	/// <summary>
	/// Target dragon name typed in the gift or friends window, limited to 25 characters by its
	/// TextArea. HacerRegalo sends it to the server and clears it after a successful gift or visit.
	/// </summary>
	private string nombreDragonBuscar = "";
	
	/// <summary>
	/// Title and body text for the ventanaVariable window. They are public, so a caller fills them
	/// in before setting ventanaActual to 18.
	/// </summary>
	public string tituloVentanaVariable;
	public string textoVentanaVariable;
	
	/// <summary>
	/// Zero means no scene is loading. Any positive value makes OnGUI show imagenCargando instead
	/// of windows and add frame time until it passes 0.2, then load nivelCargando.
	/// </summary>
	private float tiempoCargando = 0.0f;
	public Texture2D imagenCargando;
	
	private string nivelCargando;
	
	/// <summary>
	/// Static flag set to true just before a Soomla purchase request is issued from the pack
	/// windows.
	/// </summary>
	public static bool objetoComprar = false;

	// Use this for initialization
	void Start () {
		// GameObject.Find returns null when no object has that name, so each scene that uses this
		// component needs objects named InterfazPrincipal, ObjetosEquipados and Dragon.
		interfazPrinc = GameObject.Find("InterfazPrincipal").GetComponent<InterfazPrincipal>();
		objetosEquipados = GameObject.Find("ObjetosEquipados").GetComponent<ObjetosEquipados>();
		dragon = GameObject.Find("Dragon").GetComponent<Dragon>();
		
		// Seven labels in a fixed order. The category grid pairs index y with
		// texturasComplementos[y], and a click stores the label in objetoVentanaComplementos. The
		// last label, Extras, is not translated.
		nombresComplementos = new string[7]{Traductor.traducir("Eyes", "Ojos"), Traductor.traducir("Body", "Cuerpo"), 
			Traductor.traducir("Head", "Cabeza"), Traductor.traducir("Horns", "Cuernos"),Traductor.traducir("Face", "Cara"),
		Traductor.traducir("Wings", "Alas"), "Extras"};
		
		// Runs after interfazPrinc is assigned, because calcularNivelMaximo reads that component's
		// nivelObjetos arrays.
		nivelMaximo = calcularNivelMaximo();
		// The store is initialised with ControlTienda before InformacionTienda.Init and
		// StoreOpening. The pack windows later read item ids from
		// InformacionTienda.VirtualCurrencyPacks.
		StoreController.Initialize(new ControlTienda());
		eventos = new ControlEventos();
		InformacionTienda.Init();
		
		StoreOpening();
	}
	
	/// <summary>
	/// Static wrapper, so code without a reference to this component can still call the store's
	/// StoreOpening.
	/// </summary>
	public static void StoreOpening(){
		StoreController.StoreOpening();
	}
	
	private void OnGUI()
 	{
 		// On a 1280x1920 screen this gives 2 on both axes, so a 470-unit-wide window is drawn 940
 		// pixels wide. On a screen with a different aspect ratio the two axes stretch by different
 		// amounts.
 		scale.x = Screen.width/originalWidth; // calculate hor scale
        scale.y = Screen.height/originalHeight; // calculate vert scale
        scale.z = 1;
        // The caller's GUI matrix is saved here and put back at the end of OnGUI, so the scaling
        // does not leak into GUI drawn by other scripts.
        var svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
    	GUI.skin = skinGUI;
    	
    	// A non-empty "regalosRealizados" value opens the received-gifts window. It takes priority
    	// over whatever window was open.
    	if(PlayerPrefs.GetString("regalosRealizados") != ""){
    		ventanaRegalosTexto = PlayerPrefs.GetString("regalosRealizados");
    		ventanaActual = (int)ventanas.recibirRegalo;
    		Debug.Log("Se ha llamado a la ventana de los Regalos");
    		
    		// Clearing the key right after copying it makes the gift window open only once per
    		// delivery, even though OnGUI runs many times per frame.
    		PlayerPrefs.SetString("regalosRealizados", "");
    	}
    	
        // For example, year 25, month 07 and day 03 produce the integer 250703. Within one
        // century, a later day always gives a larger number.
        fechaActual = int.Parse(System.DateTime.Now.ToString("yy") + System.DateTime.Now.ToString("MM") + System.DateTime.Now.ToString("dd"));
    	
    	//Si no se esta cargando un nivel
    	if(tiempoCargando == 0){
	    	// Full-screen backdrop drawn behind any open window. It is skipped when ventanaActual
	    	// is 0.
	    	if(ventanaActual != 0)
	    		GUI.DrawTexture (new Rect (0, 0, originalWidth, originalHeight), imagenVentanas);
	    
		    if(ventanaActual == (int)ventanas.Nacer && doWindow0){
	    		windowRect0 = GUI.Window(0, windowRect0, ventanaNacer, "");
	    
	    		//Para que no afecte el centrado de la ventana
	    		GUI.BeginGroup(new Rect(0, 0, 340, 480));
			    GUI.EndGroup();
		    }
		    
		    //Tienda
		    if(ventanaActual == (int)ventanas.Tienda){
			    if(doWindow0){   
		    		windowRect0 = GUI.Window(0, windowRect0, ventanaTienda, "");
		    
		    		//Para que no afecte el centrado de la ventana
    				GUI.BeginGroup(new Rect(0, 0, 340, 480));
			    	GUI.EndGroup();
		    	}
		    	
		    	//Boton Cerrar
		    	if(GUI.Button(new Rect(105, 721, 120, 70), "", estiloEnBlanco))
		    		ventanaAtras();
		    }
		    
		    //Complementos del Dragon
		    if(ventanaActual == (int)ventanas.Complementos && doWindow0){
	    		windowRect0 = GUI.Window(0, windowRect0, ventanaAccesorios, "");
	    
	    		//Para que no afecte el centrado de la ventana
    			GUI.BeginGroup(new Rect(0, 0, 340, 480));
			    GUI.EndGroup();
			    
			    //Boton Cerrar
		    	if(GUI.Button(new Rect(105, 721, 120, 70), "", estiloEnBlanco))
		    		ventanaAtras();
		    }
		    
		    //Mostrar Ventana No Hay Suficiente Dinero
		    if(ventanaActual == (int)ventanas.noSuficienteDinero){
		    	if(doWindow0){
	    			windowRect0 = GUI.Window(0, windowRect0, noSuficienteDinero, "");
	    
	    			//Para que no afecte el centrado de la ventana
    				GUI.BeginGroup(new Rect(0, 0, 340, 480));
				    GUI.EndGroup();
			    }
				    
			    //Boton Cerrar
		    	if(GUI.Button(new Rect(105, 721, 120, 70), "", estiloEnBlanco))
		    		ventanaAtras();
			}
			
			//Mostrar Ventana Comprar Dinero Oro
			if(ventanaActual == (int)ventanas.dineroOro){
		    	if(doWindow0){
	    			windowRect0 = GUI.Window(0, windowRect0, ventanaDineroOro, "");
	    
	    			//Para que no afecte el centrado de la ventana
    				GUI.BeginGroup(new Rect(0, 0, 340, 480));
				    GUI.EndGroup();
			    }
				    
			    //Boton Cerrar
		    	if(GUI.Button(new Rect(105, 721, 120, 70), "", estiloEnBlanco))
		    		ventanaAtras();
			}
			
			//Mostrar Ventana Comprar Dinero Billetes
			if(ventanaActual == (int)ventanas.dineroBilletes){
		    	if(doWindow0){
		    		windowRect0 = GUI.Window(0, windowRect0, ventanaDineroBilletes, "");
		    
		    		//Para que no afecte el centrado de la ventana
    				GUI.BeginGroup(new Rect(0, 0, 340, 480));
				    GUI.EndGroup();
			    }
				    
			    //Boton Cerrar
		    	if(GUI.Button(new Rect(105, 721, 120, 70), "", estiloEnBlanco))
		    		ventanaAtras();
			}
		    
		    //Mostrar Ventana Dragon Muerto
		    if(ventanaActual == (int)ventanas.dragonMuerto && doWindow0){
	    		windowRect0 = GUI.Window(0, windowRect0, ventanaDragonMuerto, "");
	    
	    		//Para que no afecte el centrado de la ventana
    			GUI.BeginGroup(new Rect(0, 0, 340, 480));
			    GUI.EndGroup();
			}
			
			//Mostrar ventana confirmar comprar objeto
			if(ventanaActual == (int)ventanas.comprarObjeto){
		    	if(doWindow0){
		    		windowRect0 = GUI.Window(0, windowRect0, ventanaComprarObjeto, "");
		    
		    		//Para que no afecte el centrado de la ventana
    				GUI.BeginGroup(new Rect(0, 0, 340, 480));
				    GUI.EndGroup();
				}
				    
			    //Boton Cerrar
		    	if(GUI.Button(new Rect(105, 721, 120, 70), "", estiloEnBlanco)){
		    		// If a category was picked, going back pops the history directly without
		    		// clearing objetoVentanaComplementos. The shop list therefore reopens still
		    		// filtered by that category. With no category picked, ventanaAtras does the
		    		// same pop.
		    		if(objetoVentanaComplementos == "ContenedorImposible")
		    			ventanaAtras();	
		    		else{
			    		if(navegadorVentanaActual > 0)
		    				navegadorVentanaActual--;
		    			ventanaActual = ventanaAnterior[navegadorVentanaActual];
	    				ventanaTiendaActual = ventanaTiendaAnterior[navegadorVentanaActual]; 
			    	}   
			    }
			}
			
			//Mostrar ventana confirmar regalar objeto
			if(ventanaActual == (int)ventanas.ventanaRegalos){
		    	if(doWindow0){
		    		windowRect0 = GUI.Window(0, windowRect0, ventanaComprarRegalos, "");
		    
		    		//Para que no afecte el centrado de la ventana
    				GUI.BeginGroup(new Rect(0, 0, 340, 480));
				    GUI.EndGroup();
				}
				    
			    //Boton Cerrar
		    	if(GUI.Button(new Rect(105, 721, 120, 70), "", estiloEnBlanco))
		    		ventanaAtras();
			}
			
			//Mostrar ventana de subido de nivel
			if(ventanaActual == (int)ventanas.subirNivel && doWindow0){
	    		windowRect0 = GUI.Window(0, windowRect0, ventanaSubidoNivel, "");
	    
	    		//Para que no afecte el centrado de la ventana
    			GUI.BeginGroup(new Rect(0, 0, 340, 480));
			    GUI.EndGroup();
			}
			
			//Mostrar ventana del nivel actual
			if(ventanaActual == (int)ventanas.verNivelActual && doWindow0){
	    		windowRect0 = GUI.Window(0, windowRect0, ventanaVerNivelActual, "");
	    
	    		//Para que no afecte el centrado de la ventana
    			GUI.BeginGroup(new Rect(0, 0, 340, 480));
			    GUI.EndGroup();
			}
			
			//Mostrar ventana comentar en la tienda de las App
			if(ventanaActual == (int)ventanas.ventanaComentar && doWindow0){
	    		windowRect0 = GUI.Window(0, windowRect0, ventanaComentarAplicacion, "");
	    
	    		//Para que no afecte el centrado de la ventana
    			GUI.BeginGroup(new Rect(0, 0, 340, 480));
			    GUI.EndGroup();
			}
			
			//Mostrar ventana de que hay una nueva actualización de la App
			if(ventanaActual == (int)ventanas.ventanaActualizar && doWindow0){
	    		windowRect0 = GUI.Window(0, windowRect0, ventanaActualizarAplicacion, "");
	    
	    		//Para que no afecte el centrado de la ventana
    			GUI.BeginGroup(new Rect(0, 0, 340, 480));
			    GUI.EndGroup();
			}
			
			//Mostrar ventana recibir regalo
			if(ventanaActual == (int)ventanas.recibirRegalo && doWindow0){
	    		windowRect0 = GUI.Window(0, windowRect0, ventanaRecibirRegalo, "");
	    
	    		//Para que no afecte el centrado de la ventana
    			GUI.BeginGroup(new Rect(0, 0, 340, 480));
			    GUI.EndGroup();
			}
			
			if(ventanaActual == (int)ventanas.amigosDragon){
			    if(doWindow0){   
		    		windowRect0 = GUI.Window(0, windowRect0, ventanaAmigosDragon, "");
		    
		    		//Para que no afecte el centrado de la ventana
    				GUI.BeginGroup(new Rect(0, 0, 340, 480));
			    	GUI.EndGroup();
		    	}
		    	
		    	//Boton Cerrar
		    	if(GUI.Button(new Rect(105, 721, 120, 70), "", estiloEnBlanco))
		    		ventanaAtras();
		    }
		    
		    //Mostrar Ventana Texto Variable
		    if(ventanaActual == (int)ventanas.ventanaVariable && doWindow0){
	    		windowRect0 = GUI.Window(0, windowRect0, ventanaTextoVariable, "");
	    
	    		//Para que no afecte el centrado de la ventana
    			GUI.BeginGroup(new Rect(0, 0, 340, 480));
			    GUI.EndGroup();
			}
			
			if(ventanaActual == (int)ventanas.cuentaBloqueada && doWindow0){
	    		windowRect0 = GUI.Window(0, windowRect0, ventanaCuentaBloqueada, "");
	    
	    		//Para que no afecte el centrado de la ventana
    			GUI.BeginGroup(new Rect(0, 0, 340, 480));
			    GUI.EndGroup();
			}
		    
		    // Make a button to return to main screens
		    if(ventanaActual != 0 && ventanaActual != (int)ventanas.dragonMuerto 
		    	&& dragon.estadoActual != (int)Dragon.estado.muerto && ventanaActual != (int)ventanas.cuentaBloqueada){
		    	if(GUI.Button (new Rect(515, 201, 70, 70), "", estiloEnBlanco)){
			    	ventanaActual = 0;
		    		scrollPosition.x = 0;
		    		scrollPosition.y = 0;
		    		// Closing everything also clears the category choice and the scroll offset, so
		    		// the next window opens at the top of the category grid. The history index is
		    		// not changed here.
		    		objetoVentanaComplementos = "ContenedorImposible";
		    	}
		    }
		    // Touch scrolling runs only while no scene is loading, after all windows have been
		    // laid out for this pass.
		    ControlVentana();
	    }
	    
	    //Si se esta cargando un nivel
	    if(tiempoCargando > 0){
	    	GUI.DrawTexture (new Rect (0, 0, originalWidth, originalHeight), imagenCargando);
	    
	    	// Starting from 0.1, the load fires once more than 0.1 seconds of deltaTime have
	    	// accumulated across OnGUI calls. Until then the loading image stays on screen.
	    	tiempoCargando+= 1 * Time.deltaTime; 
	    	if(tiempoCargando > 0.2f){
	    		Application.LoadLevel(nivelCargando);
	    	}
	    }
	    
	    GUI.matrix = svMat;
 	}
 	
 	//Ventana que aparece cuando se inicia la aplicación
 	void ventanaNacer(int windowID) {
 		// Static welcome text in two paragraph blocks. It has no buttons, so it is closed only
 		// through the close-all button.
 		GUILayout.BeginVertical();
 		GUILayout.BeginHorizontal();
	 		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
	 			GUILayout.Label(Traductor.traducir("Important!", "Importante"),"CampoComprarObjetoTitulo");
	 			GUILayout.Label(Traductor.traducir("This application uses a network connection to store user data, the data will be saved every time THE APPLICATION STARTS, and only when it starts.\n\nIf you want to save something special, off the application and start it. More information on mascotadragon.example\n\n",
	 			"Esta aplicacion utiliza una conexion de red para guardar los datos del usuario, se guardaran los datos cada vez QUE SE INICIE LA APLICACION, y solamente cuando se inicie. Si quieres guardar algo en especial, apaga la aplicacion y vuelve a iniciarla. Mas informacion en mascotadragon.example\n\n"),"CamposFormularioPequeno");
	 			GUILayout.Label(Traductor.traducir("Your Dragon", "Tu dragon"),"CampoComprarObjetoTitulo");
	 			GUILayout.Label(Traductor.traducir("Your little baby dragon is born, from Now you should take care of it, feed it, play with it and pasareis very good times.\n\nWhat you may become happy together!\n\nYou are going to give a few tips for playing:\n\n - you have 3 status bars above the dragon, the smiley face is happiness, lightning is energy and the burger is hunger.\n\n - If you want to take good care of your dragon will have to play a lot with him, to have fun together",
	 			"Tu pequeÃ±o bebe dragon ha nacido, a partir de ahora deberas cuidarlo, darle de comer, jugar con el y pasareis muy buenos ratos.\n\nQue seais felices juntos!\n\nTe vamos a dar unos cuantos consejos para jugar:\n\n - Tienes 3 barras de estado encima del dragoncito, la carita sonriente es la felicidad, el rayo es la energÃ\u00ADa y la hamburguesa es el hambre.\n\n - Si quieres cuidar bien a tu dragoncito tendrÃ¡s que jugar mucho con el, para divertiros juntos"),"CamposFormularioPequeno");
	 		GUILayout.EndScrollView();
 		GUILayout.EndHorizontal();
 		GUILayout.EndVertical();
 	}
 	
 	//Ventana que aparece cuando se accede a las mejoras
 	void ventanaTienda(int windowID) {	
 		GUILayout.BeginVertical();
 		GUILayout.BeginHorizontal();
	 		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
		 		// With no section chosen, draws one icon per section in rows of three. It appends
		 		// the gold and bill pack buttons after the last section.
		 		if(ventanaTiendaActual == -1){
		 			GUILayout.BeginVertical();
		 				int contadorTotal = 0;
		 				for(int x = 0; x < interfazPrinc.nombresSalas.Length; x++){
		 					// contadorTotal counts icons in the current row. A row is opened when
		 					// the count is 0 and closed when it reaches 3, after which the count
		 					// restarts.
		 					if(contadorTotal == 0)
		 						GUILayout.BeginHorizontal();
		 					if(GUILayout.Button (interfazPrinc.texturasGenerales[x], "EstilosIconosTienda")){
								// Push to the history, then switch to the chosen section's item
								// list. The window id stays Tienda, so Back restores section -1
								// and the picker grid.
								ventanaAnterior[navegadorVentanaActual] = ventanaActual;
    							ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;
								ventanaTiendaActual = x;
								navegadorVentanaActual++;
							}
							contadorTotal++;
							if(contadorTotal >= 3){
								GUILayout.EndHorizontal();
								contadorTotal = 0;
							}
							else if(x == interfazPrinc.nombresSalas.Length - 1){
								//Mostrar Opciones de Comprar Dinero
					 			if(GUILayout.Button (texturaDineroOro, "EstilosIconosTienda")){
								ventanaAnterior[navegadorVentanaActual] = ventanaActual;
    							ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;
					 				ventanaActual = (int)ventanas.dineroOro;
					 				navegadorVentanaActual++;
					 			}
					 			//Mostrar Opciones de Comprar Dinero
					 			if(GUILayout.Button (texturaDineroBilletes, "EstilosIconosTienda")){
								ventanaAnterior[navegadorVentanaActual] = ventanaActual;
    							ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;
					 				ventanaActual = (int)ventanas.dineroBilletes;
					 				navegadorVentanaActual++;
					 			}
					 			GUILayout.EndHorizontal();
							}
		 				}
		 			GUILayout.EndVertical();
		 		}
		 		else{
		 			int tamanoGeneral = 0;
		 			
		 			// Section 6 holds gift and free-gold entries, so it gets an extra header line
		 			// above its list.
		 			if(ventanaTiendaActual == 6){
		 				GUILayout.Label(Traductor.traducir("Get Free Gold and give objects to your Dragon friends", "Consigue Oro gratis y regala objetos a tus amigos Dragones"),"letrasTiendaPeq");
		 			}
		 			
		 			//No se muestran los objetos de los niveles que no se han llegado
		 			for(int z = 0; z <= nivelMaximo; z++)
			 			for(int x = 0; x < interfazPrinc.texturasObjetos[ventanaTiendaActual].Length; x++)
			 				if(interfazPrinc.nivelObjetos[ventanaTiendaActual][x] == z){
				 				// Section 0 is filtered by the chosen accessory category name.
				 				// With the sentinel still set, no item matches, and the else
				 				// branch below draws the category grid.
				 				if(ventanaTiendaActual != 0 || interfazPrinc.objetosSala[ventanaTiendaActual][x].Contains(objetoVentanaComplementos)){
				 					// An expiry date of 0 means the item never expires. Otherwise
				 					// the item is listed until fechaActual passes the stored
				 					// yyMMdd value.
				 					if((fechaActual <= interfazPrinc.fechaCaducidad[ventanaTiendaActual][x]) || interfazPrinc.fechaCaducidad[ventanaTiendaActual][x] == 0)
				 						if(interfazPrinc.compradosObjetos[ventanaTiendaActual][x] == 0 || ventanaTiendaActual == 1 || ventanaTiendaActual == 4 || 
				 							(ventanaTiendaActual == 5 && x == 0))
						 				{
						 					GUILayout.BeginVertical();
						 					GUILayout.BeginHorizontal();
							 					if(GUILayout.Button (interfazPrinc.texturasObjetos[ventanaTiendaActual][x], "estiloImagenesTiendaResize", GUILayout.Width(100), GUILayout.Height(100))){
								 					//Hay dinero suficiente o el objeto es de gemas or level superior o el objeto es un accesorio
										 			if((PlayerPrefs.GetInt("oroDragon") >= interfazPrinc.precioOroObjetos[ventanaTiendaActual][x] && PlayerPrefs.GetInt("dineroDragon") >= interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][x] && 
										 				PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][x]) || ventanaTiendaActual != 1){
										 				//Si es la tienda de accesorios se pueden comprar todos
										 				if(ventanaTiendaActual == 1){
															interfazPrinc.compradosObjetos[ventanaTiendaActual][x]++;
															PlayerPrefs.SetInt("CompradosCodigo" + ventanaTiendaActual + "" + x, PlayerPrefs.GetInt("CompradosCodigo" + ventanaTiendaActual + "" + x) + 1);
															PlayerPrefs.SetInt("oroDragon", PlayerPrefs.GetInt("oroDragon") - interfazPrinc.precioOroObjetos[ventanaTiendaActual][x]);
															PlayerPrefs.SetInt("dineroDragon", PlayerPrefs.GetInt("dineroDragon") - interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][x]);
															if(interfazPrinc.salaActual == ventanaTiendaActual)
																interfazPrinc.objetoSeleccionado = x;
										 				}
										 				else if(ventanaTiendaActual != 6){
										 					numeroObjetoComprar = x;
					 										ventanaAnterior[navegadorVentanaActual] = ventanaActual;
    														ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;
										 					ventanaActual = (int)ventanas.comprarObjeto;
										 					navegadorVentanaActual++;
										 				}
										 				else if(PlayerPrefs.GetInt("oroDragon") >= interfazPrinc.precioOroObjetos[ventanaTiendaActual][x] 
							 										&& PlayerPrefs.GetInt("dineroDragon") >= interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][x] 
							 										&& PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][x]){
												 			numeroObjetoComprar = x;
					 										ventanaAnterior[navegadorVentanaActual] = ventanaActual;
    														ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;
										 					ventanaActual = (int)ventanas.ventanaRegalos;
										 					navegadorVentanaActual++;
											 			}
											 			else if(PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][x]){
					 										ventanaAnterior[navegadorVentanaActual] = ventanaActual;
    														ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;
					 										navegadorVentanaActual++;
					 										ventanaActual = (int)ventanas.noSuficienteDinero;
					 									}
					 							}
					 							else if(PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][x]){
					 								ventanaAnterior[navegadorVentanaActual] = ventanaActual;
    												ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;
					 								navegadorVentanaActual++;
					 								ventanaActual = (int)ventanas.noSuficienteDinero;
					 							}
					 					}
					 					// The caption strips the category marker from the name.
					 					// For sections 1 and 4 it adds the owned count after a
					 					// dash.
					 					GUILayout.BeginVertical();
						 					if(ventanaTiendaActual == 1 || ventanaTiendaActual == 4)
						 						GUILayout.Label("  " + reemplazarNombre(interfazPrinc.objetosSala[ventanaTiendaActual][x]) 
						 							+ " - " + interfazPrinc.compradosObjetos[ventanaTiendaActual][x],"letrasTienda");
						 					else
						 						GUILayout.Label("  " + reemplazarNombre(interfazPrinc.objetosSala[ventanaTiendaActual][x]),"letrasTienda");
						 					GUILayout.BeginHorizontal();
						 					// Prices are shown only once the dragon has reached
						 					// the item's level. The bill price is shown only when
						 					// it is above zero; a locked item shows its required
						 					// level instead.
						 					if(PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][x]){
							 					GUILayout.Label("", "textoTiendaOro");
						 						GUILayout.Label("" + interfazPrinc.precioOroObjetos[ventanaTiendaActual][x] , "letrasTiendaPeq");
						 						GUILayout.FlexibleSpace();
						 						if(interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][x] > 0){
						 							GUILayout.Label("", "textoTiendaBilletes");
						 							GUILayout.Label("" + interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][x] , "letrasTiendaPeq");
						 						}
						 					}
						 					else{
						 						GUILayout.Label("    Nivel Requerido: " + interfazPrinc.nivelObjetos[ventanaTiendaActual][x],"letrasTiendaPeq");
						 						GUILayout.FlexibleSpace();
						 					}
						 					GUILayout.EndHorizontal();
						 				GUILayout.EndVertical();
						 			GUILayout.EndHorizontal();
						 			GUILayout.EndVertical();
									// tamanoGeneral counts drawn rows. It stays 0 only when
									// nothing in the section was shown, which triggers the
									// empty-section message.
									tamanoGeneral++;
						 		}
						 	}
						 	else if(objetoVentanaComplementos == "ContenedorImposible"){
						 		// The category grid is drawn once, on the first item index, even
						 		// though this branch is reached for every item that fails the
						 		// filter.
						 		if(x == 0){
						 			int contadorTotal = 0;
						 			// The loop keeps going past the last texture until the row
						 			// holds three cells. Past the end of the texture list, the
						 			// index access throws and the catch draws an empty placeholder
						 			// instead. With seven categories, the rows hold 3 and 3 cells.
						 			// The seventh category starts a third row, and y=7 and y=8
						 			// then fail and add two blanks, which brings contadorTotal to
						 			// 3 and ends the loop.
						 			for(int y = 0; y < interfazPrinc.texturasComplementos.Length || contadorTotal < 3; y++){
						 				try{
						 				string nombreComplementoActual = nombresComplementos[y];
						 				if(contadorTotal == 0)
						 					GUILayout.BeginHorizontal();
						 				GUILayout.BeginVertical();
							 				if(GUILayout.Button (interfazPrinc.texturasComplementos[y], "EstilosIconosTienda")){
												// Selecting a category stores its translated label.
												// From the next pass on, the section 0 list is
												// filtered by that label.
												objetoVentanaComplementos = nombreComplementoActual;
											}
											GUILayout.Label(nombreComplementoActual,"CampoComprarObjetoTitulo2");
					 					GUILayout.EndVertical();
					 					contadorTotal++;
					 					if(contadorTotal >= 3){
											GUILayout.EndHorizontal();
											contadorTotal = 0;
										}
									}
									catch{
										if(contadorTotal == 0)
						 					GUILayout.BeginHorizontal();
						 				GUILayout.BeginVertical();
						 				GUILayout.Button (texturaVacia, "EstilosIconosTienda");
						 				GUILayout.Label("","CampoComprarObjetoTitulo");
						 				GUILayout.EndVertical();
						 				contadorTotal++;
									}		 					
					 				}
						 			GUILayout.EndVertical();
					 			}
						 		tamanoGeneral++;
						 	}
						 }
					 		
			 			// Shown when no row was drawn. This covers a fully owned, expired or
			 			// level-locked section, but not the category grid, because the grid branch
			 			// also increments tamanoGeneral.
			 			try{
			 				if(tamanoGeneral == 0)
		 						GUILayout.Label(Traductor.traducir("There are 0 items on this shop!", "Ya no quedan objetos en esta seccion!"),"letrasTienda");
			 			}
			 			catch{}
		 		}
			GUILayout.EndScrollView();
 		GUILayout.EndHorizontal();
 		GUILayout.EndVertical();
 	}
 	
 	//Ventana que aparece cuando se accede a los Accesorios
 	void ventanaAccesorios(int windowID) {	
 		// Lists what the player already owns in ventanaTiendaActual's section, or, when the dragon
 		// is in room 2, the minigame launcher. The branch is chosen by interfazPrinc.salaActual,
 		// while the items are read from ventanaTiendaActual.
 		GUILayout.BeginVertical();
 		GUILayout.BeginHorizontal();
	 		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
	 			int tamanoGeneral = 0;
		 		//Unity Mobile no soporta obtener en tiempo real objetos de Unity GUI
		 		if(interfazPrinc.salaActual != 2){//Complementos Dragon
		 			//No se muestran los objetos de los niveles que no se han llegado
		 			for(int z = 0; z <= nivelMaximo; z++)
			 			for(int x = 0; x < interfazPrinc.texturasObjetos[ventanaTiendaActual].Length; x++)
			 				if(interfazPrinc.nivelObjetos[ventanaTiendaActual][x] == z){
				 				if(ventanaTiendaActual != 0 || interfazPrinc.objetosSala[ventanaTiendaActual][x].Contains(objetoVentanaComplementos)){
					 				// Only items with a positive owned count are listed, in the
					 				// same level order and with the same category filter as the
					 				// shop.
					 				if(interfazPrinc.compradosObjetos[ventanaTiendaActual][x] > 0)
					 				{
					 					GUILayout.BeginVertical();
						 					GUILayout.BeginHorizontal();
							 					if(GUILayout.Button (interfazPrinc.texturasObjetos[ventanaTiendaActual][x], "estiloImagenesTiendaResize", 
							 						GUILayout.Width(100), GUILayout.Height(100))){
							 						// In room 0, tapping an item toggles it on the
							 						// dragon through EquiparObjetoSalon. In room 6, item
							 						// 0 opens the friends window. Other taps only
							 						// display the item.
							 						if(interfazPrinc.salaActual == 0){
								 						EquiparObjetoSalon(x, interfazPrinc.objetosSala[ventanaTiendaActual][x]);
								 					}
								 					else if(interfazPrinc.salaActual == 6 && x == 0){
								 						ventanaAnterior[navegadorVentanaActual] = ventanaActual;
    													ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;
								 						ventanaActual = (int)ventanas.amigosDragon;
								 						navegadorVentanaActual++;
								 					}
					 							}
						 						GUILayout.BeginVertical();
							 						// Consumable rooms 1 and 4 show the remaining
							 						// quantity, and room 0 marks items whose
							 						// equipadoObjetos flag is 1. Room 6 shows the item
							 						// description.
							 						if(interfazPrinc.salaActual == 1 || interfazPrinc.salaActual == 4){
							 							GUILayout.Label("  " 
							 							+ reemplazarNombre(interfazPrinc.objetosSala[ventanaTiendaActual][x]),"letrasTienda");
							 							GUILayout.Label("  Cantidad: " + interfazPrinc.compradosObjetos[ventanaTiendaActual][x] , 
							 							"letrasTiendaPeq");
							 						}
							 						else
							 							GUILayout.Label("  " + reemplazarNombre(interfazPrinc.objetosSala[ventanaTiendaActual][x]),
							 							"letrasTienda");
							 						GUILayout.BeginHorizontal();
								 						if(interfazPrinc.salaActual == 0 && interfazPrinc.equipadoObjetos[interfazPrinc.salaActual][x] == 1){
								 							GUILayout.Label(Traductor.traducir("  Equipped Item","  Objeto Equipado"), 
								 							"letrasTiendaPeq");
								 						}
								 						//Mostrara la descripcion del congelador del tiempo
								 						if(interfazPrinc.salaActual == 6){
								 							GUILayout.Label("  " + interfazPrinc.descripcionObjetoSala[ventanaTiendaActual][x], "letrasTiendaPeq");
								 						}
						 							GUILayout.EndHorizontal();
						 						GUILayout.EndVertical();
						 					GUILayout.EndHorizontal();
						 				GUILayout.EndVertical();
						 				tamanoGeneral++;
						 			}
						 		}
						 		else if(objetoVentanaComplementos == "ContenedorImposible"){
								 	if(x == 0){
								 		int contadorTotal = 0;
								 		// Same padded category grid as in the shop: when the list
								 		// runs out, failing index accesses add empty cells until
								 		// the row has three.
								 		for(int y = 0; y < interfazPrinc.texturasComplementos.Length || contadorTotal < 3 ; y++){
								 			try{
								 			string nombreComplementoActual = nombresComplementos[y];
								 			if(contadorTotal == 0)
								 				GUILayout.BeginHorizontal();
								 			GUILayout.BeginVertical();
									 			if(GUILayout.Button (interfazPrinc.texturasComplementos[y], "EstilosIconosTienda")){
													objetoVentanaComplementos = nombreComplementoActual;
												}
												GUILayout.Label(nombreComplementoActual,"CampoComprarObjetoTitulo2");
							 				GUILayout.EndVertical();
							 				contadorTotal++;
							 				if(contadorTotal >= 3){
												GUILayout.EndHorizontal();
												contadorTotal = 0;
											}
										}
										catch{
											if(contadorTotal == 0)
								 				GUILayout.BeginHorizontal();
								 			GUILayout.BeginVertical();
								 			GUILayout.Button (texturaVacia, "EstilosIconosTienda");
								 			GUILayout.Label("","CampoComprarObjetoTitulo");
								 			GUILayout.EndVertical();
								 			contadorTotal++;
										}		 					
							 			}
								 		GUILayout.EndVertical();
							 		}
						 			tamanoGeneral++;
						 		}
						 	}
			 		}
			 		//Mostrar (JUEGOS)
			 		else if (interfazPrinc.salaActual == 2){		 		
				 		GUILayout.BeginVertical();
				 			//Lista de juegos disponibles
				 			int contadorTotal = 0;
				 			for(int x = 0; x < juegosDisponibles.Length; x++){
				 				if(contadorTotal == 0)
				 					GUILayout.BeginHorizontal();
				 				if(GUILayout.Button (juegosDisponibles[x], "EstilosIconosTienda")){
				 					//Comprobar que tenga energia
				 					if(PlayerPrefs.GetInt("energiaDragon") >= 5){
				 						//Inicializar Juego
					 					if(x == 0){
											// Setting tiempoCargando to 0.1 hands control to the
											// loading branch of OnGUI, which loads nivelCargando
											// shortly after. The button index decides the scene.
											tiempoCargando = 0.1f;
					 						nivelCargando = "JumpGame";
					 					}
					 					else if(x == 1){
					 						tiempoCargando = 0.1f;
					 						nivelCargando = "esquivar";
					 					}
					 					else if(x == 2){
					 						tiempoCargando = 0.1f;
					 						nivelCargando = "Penaltis";
					 					}
					 					else if(x == 3){
					 						tiempoCargando = 0.1f;
					 						nivelCargando = "Baloncesto";
					 					}
					 					else if(x == 4){
											tiempoCargando = 0.1f;
					 						nivelCargando = "CaidaLibre";
					 					}
					 					else if(x == 5){
											tiempoCargando = 0.1f;
					 						nivelCargando = "pacDragon";
					 					}
				 					}
				 					else
				 						MensajesAyuda.mostrarMensaje((int)MensajesAyuda.mensajes.cansado, 4);
				 				}
				 				contadorTotal++;
				 				if(contadorTotal >= 3){
									GUILayout.EndHorizontal();
									contadorTotal = 0;
								}
								else if(x == juegosDisponibles.Length - 1){
									// Pads the last row with blank buttons so it has three cells.
									// With five games, the second row holds two games and gets one
									// blank.
									if(contadorTotal == 1){
					 					GUILayout.Button (texturaVacia, "EstilosIconosTienda");
					 					GUILayout.Button (texturaVacia, "EstilosIconosTienda");
					 				}
					 				else if(contadorTotal == 2){
					 					GUILayout.Button (texturaVacia, "EstilosIconosTienda");
					 				}
									GUILayout.EndHorizontal();
								}
								tamanoGeneral++;
				 			}
				 		GUILayout.EndVertical();
			 	}
			 	// The wording refers to unbought items, but it also appears when a room's list is
			 	// empty for any other reason, such as the category filter.
			 	try{
			 		if(tamanoGeneral == 0)
		 				GUILayout.Label(Traductor.traducir("Still have not bought Objects in this Section!","Aun no has comprado Objetos en esta Seccion!"),"letrasTienda");
			 	}
			 	catch{}
			 GUILayout.EndScrollView();
 		GUILayout.EndHorizontal();
 		GUILayout.EndVertical();
 	}
 	
 	//Ventana, no hay suficiente dinero para comprar o el dragon no tiene el nivel
 	void noSuficienteDinero(int windowID) {	
 		GUILayout.BeginVertical();
 		GUILayout.BeginHorizontal();
	 		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
		 		GUILayout.Label(Traductor.traducir("You do not have enough money, get money:", "No tienes dinero suficiente, consigue dinero: "),"CamposFormularioPequeno");
		 		GUILayout.Label("","CamposFormularioPequeno");
		 		//Mostrar Opciones de Comprar Dinero
		 		GUILayout.BeginVertical();
		 		GUILayout.BeginHorizontal();
		 			if(GUILayout.Button (texturaDineroOro, "estiloImagenesTiendaResize")){
						ventanaAnterior[navegadorVentanaActual] = ventanaActual;
    					ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;
		 				ventanaActual = (int)ventanas.dineroOro;
		 				navegadorVentanaActual++;
		 			}
		 			GUILayout.BeginVertical();
		 				GUILayout.Label(Traductor.traducir("  Gold Coins!", "  Monedas de Oro!"),"letrasTienda");
		 				GUILayout.BeginHorizontal();
		 					GUILayout.Label(Traductor.traducir("  Gold Coins!", "  Ricas Monedas de Oro"),"letrasTiendaPeq");
		 				GUILayout.EndHorizontal();
		 			GUILayout.EndVertical();
		 		GUILayout.EndHorizontal();
		 		GUILayout.EndVertical();
		 		
		 		//Mostrar Opciones de Comprar Dinero
		 		GUILayout.BeginVertical();
		 		GUILayout.BeginHorizontal();
		 			if(GUILayout.Button (texturaDineroBilletes, "estiloImagenesTiendaResize")){
						ventanaAnterior[navegadorVentanaActual] = ventanaActual;
    					ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;
		 				ventanaActual = (int)ventanas.dineroBilletes;
		 				navegadorVentanaActual++;
		 			}
		 			GUILayout.BeginVertical();
		 				GUILayout.Label(Traductor.traducir("  Airline Money!", "  Billetes!"),"letrasTienda");
		 				GUILayout.BeginHorizontal();
		 					GUILayout.Label(Traductor.traducir("  New banknotes of Money!", "  Nuevos billetes de Dinero"),"letrasTiendaPeq");
		 				GUILayout.EndHorizontal();
		 			GUILayout.EndVertical();
		 		GUILayout.EndHorizontal();
		 		GUILayout.EndVertical();
			GUILayout.EndScrollView();
 		GUILayout.EndHorizontal();
 		GUILayout.EndVertical();
 	}
 	
 	//Ventana, se muestran las opciones de comprar dinero oro
 	void ventanaDineroOro(int windowID) {	
 		GUILayout.BeginVertical();
 		GUILayout.BeginHorizontal();
	 		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
	 			GUILayout.Label(estadoDeLaCompra,"CamposFormulariosFallado");	
		 		GUILayout.Label("\n","CamposFormulariosFallado");
		 		for(int x = 0; x < cantidadesOro.Length; x++){
		 			GUILayout.BeginVertical();
		 				GUILayout.BeginHorizontal();
		 					if(GUILayout.Button (texturaDineroOro, "estiloImagenesTiendaResize")){
									try{
									
									// The flag is set before BuyItem. An exception from the
									// purchase call leaves it true while the message switches to
									// the error text.
									objetoComprar = true;
									StoreInventory.BuyItem(InformacionTienda.VirtualCurrencyPacks[x].ItemId);
									estadoDeLaCompra = Traductor.traducir("Buy: " + cantidadesOro[x] + " Gold Coins","Comprar: " + cantidadesOro[x] + " Monedas de Oro");
								}
								catch (System.Exception e){
									// Store errors are shown to the player with the exception
									// message and a product label built from the pack's one-based
									// position.
									estadoDeLaCompra = "SOOMLA/UNITY " + e.Message + "(Producto: zalreren.producto.oro_" + (x+1) + ")";
								}
		 					}
		 					GUILayout.BeginVertical();
				 				GUILayout.Label(Traductor.traducir("  " + cantidadesOro[x] + " Coins!", "  " + cantidadesOro[x] + " Monedas!"),"letrasTienda");
				 				GUILayout.BeginHorizontal();
				 					// The advertised saving grows by 12 points per pack: the first
				 					// pack shows 0% and the sixth shows 60%.
				 					GUILayout.Label(Traductor.traducir("  Save " + (x*12) + "%", "  Ahorra un " + (x*12) + "%"),"letrasTiendaEsp");
				 				GUILayout.EndHorizontal();
				 			GUILayout.EndVertical();
		 				GUILayout.EndHorizontal();
		 			GUILayout.EndVertical();
		 		}
			GUILayout.EndScrollView();
 		GUILayout.EndHorizontal();
 		GUILayout.EndVertical();
 	}
 	
 	//Se muestra el nivel actual en el que se encuentra el dragon
 	void ventanaVerNivelActual(int windowID) {	
 		GUILayout.BeginVertical();
 		GUILayout.BeginHorizontal();
	 		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
		 		// Shows the stored account email, the level and the experience progress, read from
		 		// PlayerPrefs and Dragon.requisitoSubirNivel.
		 		GUILayout.Label(PlayerPrefs.GetString("correo"),"CampoComprarObjetoTitulo");
		 		GUILayout.Label(Traductor.traducir("Level: " , "Nivel: ") + PlayerPrefs.GetInt("nivelDragon") ,"CampoComprarObjetoTitulo");
		 		GUILayout.Label(Traductor.traducir("Experience: " , "Experiencia: ") + PlayerPrefs.GetInt("experienciaDragon") 
		 			+ " / " + dragon.requisitoSubirNivel ,"letrasTienda");
		 		GUILayout.Label(Traductor.traducir("Leveling grant you many upgrades you can buy new items, visit new places, learn new and especially habilides you to play more.\n\nFor level up your dragon will have to play with, fun to her and spend time together .",
		 		"Subir de nivel te otorgara muchas mejoras, podras comprar objetos nuevos, visitar sitios nuevos, aprender habilides nuevas y sobre todo te divertiras mucho mas.\n\nPara subir de nivel deberas jugar con tu dragon, divertirte a su lado y pasar el tiempo juntos."),"letrasTiendaPeq");
			GUILayout.EndScrollView();
 		GUILayout.EndHorizontal();
 		GUILayout.EndVertical();
 	}
 	
 	//Se muestran los objetos que se han desbloqueado gracias al subir de nivel
 	void ventanaSubidoNivel(int windowID) {	
 		GUILayout.BeginVertical();
 		GUILayout.BeginHorizontal();
	 		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
		 		GUILayout.Label(Traductor.traducir("Â¡Level up!", "Â¡Has subido de Nivel!"),"CampoComprarObjetoTitulo");
		 		GUILayout.Label(Traductor.traducir("Congratulations, you are now level " + PlayerPrefs.GetInt("nivelDragon"),"Felicidades, has subido al nivel" + PlayerPrefs.GetInt("nivelDragon")),"letrasTienda");
		 		GUILayout.Label(Traductor.traducir("Unlocked Items","Objetos Desbloqueados"),"letrasTiendaPeq");
		 		
		 		// Lists every item in every section whose unlock level equals the dragon's current
		 		// level. These are the items that the level-up has just made visible in the shop.
		 		for(int x = 0; x < interfazPrinc.nombresSalas.Length; x++)
		 			for(int y = 0; y < interfazPrinc.texturasObjetos[x].Length; y++)
		 				if(interfazPrinc.nivelObjetos[x][y] == PlayerPrefs.GetInt("nivelDragon"))
		 				{
		 					GUILayout.BeginVertical();
		 						GUILayout.BeginHorizontal();
			 						GUILayout.Label(interfazPrinc.texturasObjetos[x][y], "estiloImagenesTiendaResize", 
			 							GUILayout.Width(100), GUILayout.Height(100));
			 						GUILayout.BeginVertical();
				 						GUILayout.Label("  " + reemplazarNombre(interfazPrinc.objetosSala[x][y]),"letrasTienda");
				 						GUILayout.BeginHorizontal();
				 							GUILayout.Label("", "textoTiendaOro");
				 							GUILayout.Label("" + interfazPrinc.precioOroObjetos[x][y] , "letrasTiendaPeq");
				 							GUILayout.FlexibleSpace();
				 							if(interfazPrinc.precioBilletesObjetos[x][y] > 0){
				 								GUILayout.Label("", "textoTiendaBilletes");
				 								GUILayout.Label("" + interfazPrinc.precioBilletesObjetos[x][y] , "letrasTiendaPeq");
				 							}
				 						GUILayout.EndHorizontal();
				 					GUILayout.EndVertical();
				 				GUILayout.EndHorizontal();
				 			GUILayout.EndVertical();
		 				}
			GUILayout.EndScrollView();
 		GUILayout.EndHorizontal();
 		GUILayout.EndVertical();
 	}
 	
 	//Ventana, se muestran las opciones de comprar dinero billetes
 	void ventanaDineroBilletes(int windowID) {	
 		GUILayout.BeginVertical();
 		GUILayout.BeginHorizontal();
	 		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
		 		GUILayout.Label(estadoDeLaCompra,"CamposFormulariosFallado");	
		 		GUILayout.Label("\n","CamposFormulariosFallado");		
		 		for(int x = 0; x < cantidadesBilletes.Length; x++){
		 			GUILayout.BeginVertical();
		 				GUILayout.BeginHorizontal();
		 					if(GUILayout.Button (texturaDineroBilletes, "estiloImagenesTiendaResize")){
									try{
									
									objetoComprar = true;
									// Bill pack x maps to catalogue slot 6 + x, so the first bill
									// pack is VirtualCurrencyPacks[6].
									StoreInventory.BuyItem(InformacionTienda.VirtualCurrencyPacks[cantidadesOro.Length + x].ItemId);
									estadoDeLaCompra = Traductor.traducir("Buy: " + cantidadesBilletes[x] + " Bills","Comprar: " + cantidadesBilletes[x] + " Billetes");
								}
								catch (System.Exception e){
									estadoDeLaCompra = "SOOMLA/UNITY " + e.Message + "(Producto: zalreren.producto.oro_" + (x+1) + ")";
								}
		 					}
		 					GUILayout.BeginVertical();
				 				GUILayout.Label(Traductor.traducir("  " + cantidadesBilletes[x] + " Bills!", "  " + cantidadesBilletes[x] + " Billetes!"),"letrasTienda");
				 				GUILayout.BeginHorizontal();
				 					GUILayout.Label(Traductor.traducir("  Save " + (x*12) + "%", "  Ahorra un " + (x*14) + "%"),"letrasTiendaEsp");
				 				GUILayout.EndHorizontal();
				 			GUILayout.EndVertical();
		 				GUILayout.EndHorizontal();
		 			GUILayout.EndVertical();
		 		}
			GUILayout.EndScrollView();
 		GUILayout.EndHorizontal();
 		GUILayout.EndVertical();
 	}
 	
 	//Ventana, se comprar un objeto para el dragon
 	void ventanaComprarObjeto(int windowID) {	
 		GUILayout.BeginVertical();
 		GUILayout.BeginHorizontal();
	 		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
	 			GUILayout.Label(reemplazarNombre(interfazPrinc.objetosSala[ventanaTiendaActual][numeroObjetoComprar]),"CampoComprarObjetoTitulo");
	 			GUILayout.Button(interfazPrinc.texturasObjetos[ventanaTiendaActual][numeroObjetoComprar], "estiloImagenesTiendaResizeComprar");
	 			GUILayout.Label(interfazPrinc.descripcionObjetoSala[ventanaTiendaActual][numeroObjetoComprar],"letrasTiendaPeq");
	 			GUILayout.Label(" ","letrasTiendaPeq");	 			
			 	GUILayout.BeginVertical();
				 	GUILayout.BeginHorizontal();
						 	if(PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][numeroObjetoComprar]){
							 	GUILayout.Label("", "textoTiendaOro");
						 		GUILayout.Label("" + interfazPrinc.precioOroObjetos[ventanaTiendaActual][numeroObjetoComprar] , "letrasTiendaPeq");
						 		GUILayout.FlexibleSpace();
						 		if(interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][numeroObjetoComprar] > 0){
						 			GUILayout.Label("", "textoTiendaBilletes");
						 			GUILayout.Label("" + interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][numeroObjetoComprar] , "letrasTiendaPeq");
						 		}
						 	}
						 	else{
						 		GUILayout.Label("    Nivel Requerido: " + interfazPrinc.nivelObjetos[ventanaTiendaActual][numeroObjetoComprar],"letrasTiendaPeq");
						 		GUILayout.FlexibleSpace();
						 	}
				 	GUILayout.EndHorizontal();
				GUILayout.EndVertical();
				GUILayout.BeginVertical();
					GUILayout.BeginHorizontal();
				 		if(GUILayout.Button(Traductor.traducir("Buy Item", "Comprar"), "CampoComprarObjetoTitulo")){
							//Si hay dinero y tiene el dragon el nivel 	 							
				 			if(PlayerPrefs.GetInt("oroDragon") >= interfazPrinc.precioOroObjetos[ventanaTiendaActual][numeroObjetoComprar] && 
				 				PlayerPrefs.GetInt("dineroDragon") >= interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][numeroObjetoComprar] && 
				 				PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][numeroObjetoComprar]){
				 				//Caramelos de velocidad no se cuentan en la tienda
				 				if((ventanaTiendaActual == 5 && numeroObjetoComprar != 0) || ventanaTiendaActual != 5){
									interfazPrinc.compradosObjetos[ventanaTiendaActual][numeroObjetoComprar]++;
									PlayerPrefs.SetInt("CompradosCodigo" + ventanaTiendaActual + "" + numeroObjetoComprar, PlayerPrefs.GetInt("CompradosCodigo" + ventanaTiendaActual + "" + numeroObjetoComprar) + 1);
								}
								// Balances are written back as old value minus price. The check
								// above guarantees that neither balance drops below zero at this
								// point.
								PlayerPrefs.SetInt("oroDragon", PlayerPrefs.GetInt("oroDragon") - interfazPrinc.precioOroObjetos[ventanaTiendaActual][numeroObjetoComprar]);
								PlayerPrefs.SetInt("dineroDragon", PlayerPrefs.GetInt("dineroDragon") - interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][numeroObjetoComprar]);
								
								// After a purchase the window pops back to the shop list.
								// ventanaTiendaActual returns to the section pushed on entry,
								// which is the same section the item came from.
								if(navegadorVentanaActual > 0)
		    						navegadorVentanaActual--;
		    					ventanaActual = ventanaAnterior[navegadorVentanaActual];
	    						ventanaTiendaActual = ventanaTiendaAnterior[navegadorVentanaActual];
								// When the dragon is in the room whose item was just bought, that
								// item becomes the room's selected object.
								if(interfazPrinc.salaActual == ventanaTiendaActual)
									interfazPrinc.objetoSeleccionado = numeroObjetoComprar;
									
								//Comprar Caramelo da una experiencia
								if(ventanaTiendaActual == 5 && numeroObjetoComprar == 0){
									PlayerPrefs.SetInt("experienciaDragon", PlayerPrefs.GetInt("experienciaDragon") + 100);
								}	
					 		}
					 		//Si no hay dinero suficiente pero tiene el nivel
					 		else if(PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][numeroObjetoComprar]){
					 			// Lacking money but having the level pushes the confirm window, so
					 			// Back from the money screen returns to this confirm.
					 			ventanaAnterior[navegadorVentanaActual] = ventanaActual;
    							ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;
					 			navegadorVentanaActual++;
					 			ventanaActual = (int)ventanas.noSuficienteDinero;
					 		}
				 		}
				 		// Cancel pops the history without buying.
				 		if(GUILayout.Button(Traductor.traducir("Cancel", "Cancelar"), "CampoComprarObjetoTitulo")){
		    				if(navegadorVentanaActual > 0)
		    					navegadorVentanaActual--;
		    				ventanaActual = ventanaAnterior[navegadorVentanaActual];
    						ventanaTiendaActual = ventanaTiendaAnterior[navegadorVentanaActual]; 
						}
					GUILayout.EndHorizontal();
		 		GUILayout.EndVertical();
			GUILayout.EndScrollView();
 		GUILayout.EndHorizontal();
 		GUILayout.EndVertical();
 	}
 	
 	//Ventana, se comprar un objeto para regalar a otro dragon
 	void ventanaComprarRegalos(int windowID) {	
 		GUILayout.BeginVertical();
 		GUILayout.BeginHorizontal();
	 		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
	 			GUILayout.Label(reemplazarNombre(interfazPrinc.objetosSala[ventanaTiendaActual][numeroObjetoComprar]),"CampoComprarObjetoTitulo");
	 			GUILayout.Button(interfazPrinc.texturasObjetos[ventanaTiendaActual][numeroObjetoComprar], "estiloImagenesTiendaResizeComprar");
	 			GUILayout.Label(interfazPrinc.descripcionObjetoSala[ventanaTiendaActual][numeroObjetoComprar],"letrasTiendaPeq");
	 			GUILayout.Label(estadoRegalarObjeto,"CamposFormulariosFallado");
	 			GUILayout.Label(" ","letrasTiendaPeq");
	 			//Solo entrara aqui si el objeto no es Dinero oro, gemas o el Like de Facebook
	 			if(numeroObjetoComprar != 0 && numeroObjetoComprar != 1 && numeroObjetoComprar != 2){
		 			GUILayout.Label(Traductor.traducir("Dragon Name: ","Nombre del Dragon: "),"letrasTiendaPeq");	 			
				 	// The TextArea caps input at 25 characters. The same field value is shared
				 	// with the friends window.
				 	nombreDragonBuscar = GUILayout.TextArea(nombreDragonBuscar,25, "CamposFormulariosIntroducir");
				 	GUILayout.Label(" ","letrasTiendaPeq");
				}
			 	GUILayout.BeginVertical();
			 		GUILayout.BeginHorizontal();
				 	if(numeroObjetoComprar != 0 && numeroObjetoComprar != 1 && numeroObjetoComprar != 2){
					 	if(PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][numeroObjetoComprar]){
						 	GUILayout.Label("", "textoTiendaOro");
					 		GUILayout.Label("" + interfazPrinc.precioOroObjetos[ventanaTiendaActual][numeroObjetoComprar] , "letrasTiendaPeq");
					 		GUILayout.FlexibleSpace();
					 		if(interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][numeroObjetoComprar] > 0){
					 			GUILayout.Label("", "textoTiendaBilletes");
					 			GUILayout.Label("" + interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][numeroObjetoComprar] , "letrasTiendaPeq");
					 		}
					 	}
					 	else{
					 		GUILayout.Label("    Nivel Requerido: " + interfazPrinc.nivelObjetos[ventanaTiendaActual][numeroObjetoComprar],"letrasTiendaPeq");
					 		GUILayout.FlexibleSpace();
					 	}
					}
					GUILayout.EndHorizontal();
				GUILayout.EndVertical();
				GUILayout.BeginVertical();
					GUILayout.BeginHorizontal();
				 	if(numeroObjetoComprar != 0 && numeroObjetoComprar != 1 && numeroObjetoComprar != 2){
				 		// Affordability is checked here, but no money is taken. HacerRegalo
				 		// subtracts the prices only after the server confirms that the target
				 		// dragon exists.
				 		if(GUILayout.Button(Traductor.traducir("Award", "Regalar"), "CampoComprarObjetoTitulo")){
							//Si hay dinero y tiene el dragon el nivel 	 							
				 			if(PlayerPrefs.GetInt("oroDragon") >= interfazPrinc.precioOroObjetos[ventanaTiendaActual][numeroObjetoComprar] && 
				 				PlayerPrefs.GetInt("dineroDragon") >= interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][numeroObjetoComprar] && 
				 				PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][numeroObjetoComprar]){
				 				estadoRegalarObjeto = Traductor.traducir("Looking for Dragon ...", "Buscando Dragon...");
				 				StartCoroutine(HacerRegalo(numeroObjetoComprar, 
				 				interfazPrinc.precioOroObjetos[ventanaTiendaActual][numeroObjetoComprar], 
				 				interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][numeroObjetoComprar]));
				 			}	 			
				 		}
				 	}
				 	else{
				 		if(GUILayout.Button(Traductor.traducir("Follow", "Seguir"), "CampoComprarObjetoTitulo")){
				 			//Like a Facebook sumara 100 oros, link a login
				 			if(numeroObjetoComprar == 1){
				 				Application.OpenURL("https://www.facebook.com/mascotadragonvirtual");
				 				if(PlayerPrefs.GetInt("FacebookLike") == 0){
				 					PlayerPrefs.SetInt("oroDragon", PlayerPrefs.GetInt("oroDragon") + 100);
				 					PlayerPrefs.SetInt("FacebookLike", 1);
				 				}
				 			}
					 		//Seguir en twitter sumara 100 oros, link a login
				 			if(numeroObjetoComprar == 2){
				 				Application.OpenURL("https://twitter.com/mascotadragonvirtual");
				 				if(PlayerPrefs.GetInt("TwiterLike") == 0){
				 					PlayerPrefs.SetInt("oroDragon", PlayerPrefs.GetInt("oroDragon") + 100);
				 					PlayerPrefs.SetInt("TwiterLike", 1);
				 				}
				 			}
				 		}
				 	}
				 		if(GUILayout.Button(Traductor.traducir("Cancel", "Cancelar"), "CampoComprarObjetoTitulo")){
		    				if(navegadorVentanaActual > 0)
		    					navegadorVentanaActual--;
		    				ventanaActual = ventanaAnterior[navegadorVentanaActual];
    						ventanaTiendaActual = ventanaTiendaAnterior[navegadorVentanaActual]; 
						}
					GUILayout.EndHorizontal();
		 		GUILayout.EndVertical();
			GUILayout.EndScrollView();
 		GUILayout.EndHorizontal();
 		GUILayout.EndVertical();
 	}
 	
 	/// <summary>
 	/// Shown when the dragon has died. Its only exit is paying for the revive item, because OnGUI
 	/// hides the close-all button for this window.
 	/// </summary>
 	void ventanaDragonMuerto(int windowID) {	
 		GUILayout.BeginVertical();
 		GUILayout.BeginHorizontal();
	 		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
	 			GUILayout.Label(Traductor.traducir("Your little dragon is dead...\n\nYou did you care enough, and now you'll have to resurrect using the object that we offer.\n\nYou will be another way to get your dragon...\n",
	 			"Tu PequeÃ±o dragon ha muerto...\n\nNo lo has cuidado lo suficiente, y ahora tendras que resucitarlo utilizando el objeto que le ofrecemos.\n\nNo habra otra forma de recuperar tu dragoncito...\n"),"CamposFormularioPequeno");	
			 			
		 		GUILayout.BeginVertical();
		 			GUILayout.BeginHorizontal();
		 				if(GUILayout.Button (texturaPiedraRenacer, "estiloImagenesTiendaResize", GUILayout.Width(100), GUILayout.Height(100))){
		 					//Si hay oro suficiente, se resucitara
		 					if(PlayerPrefs.GetInt("oroDragon") >= PlayerPrefs.GetInt("vecesMuerto") * 100){
		 						PlayerPrefs.SetInt("oroDragon", PlayerPrefs.GetInt("oroDragon") - PlayerPrefs.GetInt("vecesMuerto") * 100);
		 						// Clears the death flags and counters, closes the window, sets
		 						// happiness, energy and hunger to 100, and moves the dragon into
		 						// its revive state.
		 						PlayerPrefs.SetInt("HaEmpezadoMorir", 0);
		 						PlayerPrefs.SetInt("YaSeHaMuerto", 0);
		 						PlayerPrefs.SetInt("contadorMuerte", 0);
		 						ventanaActual = 0;
		 						dragon.dragonMuerto = false;
		 						//Le damos ajustes bajos al dragon
								PlayerPrefs.SetInt("felicidadDragon", 100);
								PlayerPrefs.SetInt("energiaDragon", 100);
								PlayerPrefs.SetInt("hambreDragon", 100);
								dragon.estadoActual = (int)Dragon.estado.revivir;
		 					}
		 					else{
								// Without enough gold, the not-enough-money window opens above the
								// death window, and Back returns to it.
								ventanaAnterior[navegadorVentanaActual] = ventanaActual;
    							ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;
								navegadorVentanaActual++;
								ventanaActual = (int)ventanas.noSuficienteDinero;
							}
						}
						GUILayout.BeginVertical();
		 					GUILayout.Label("  Piedra Revivir","letrasTienda");
		 					GUILayout.BeginHorizontal();
		 						GUILayout.Label("", "textoTiendaOro");
		 						GUILayout.Label("" + PlayerPrefs.GetInt("vecesMuerto") * 100, "letrasTiendaPeq");
		 						GUILayout.FlexibleSpace();
		 					GUILayout.EndHorizontal();
		 				GUILayout.EndVertical();
		 			GUILayout.EndHorizontal();
		 		GUILayout.EndVertical();
			GUILayout.EndScrollView();
 		GUILayout.EndHorizontal();
 		GUILayout.EndVertical();
 		}
 		
 		/// <summary>
 		/// Invitation to rate the app. The button opens the app's store page.
 		/// </summary>
 		void ventanaComentarAplicacion(int windowID) {	
 		GUILayout.BeginVertical();
 		GUILayout.BeginHorizontal();
	 		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
	 			GUILayout.Label(Traductor.traducir("Rate the App", "Puntua la App"), "CampoComprarObjetoTitulo");	
		 		GUILayout.Label(Traductor.traducir("Do you like playing with your Dragon? Rate the application and let him know to others.",
		 		"Â¿Te esta gustando jugar con tu Dragoncito? Puntua la aplicacion y hazselo saber a otros usuarios."),"letrasTienda");
		 		GUILayout.Label(Traductor.traducir("Scoring the application help us to let us know and others do know how good this application discloses our application, it would be greatly appreciated!",
		 		"Puntuando la aplicacion nos ayudas a darnos a conocer y le haces saber a otros usuarios lo buena que es esta aplicacion, da a conocer nuestra aplicacion, se lo agradeceremos mucho!"),"letrasTiendaPeq");
		 		GUILayout.Label(" ","letrasTiendaPeq");
		 		if(GUILayout.Button(Traductor.traducir("Rate It!", "Puntuar!"), "CampoComprarObjetoTitulo")){
		 			Application.OpenURL("https://play.google.com/store/apps/details?id=com.zalreren.dragonvirtual");
		 		}
			GUILayout.EndScrollView();
 		GUILayout.EndHorizontal();
 		GUILayout.EndVertical();
 	}
 	
 	/// <summary>
 	/// Update notice. The button opens the same store page as the rating window.
 	/// </summary>
 	void ventanaActualizarAplicacion(int windowID) {	
 		GUILayout.BeginVertical();
 		GUILayout.BeginHorizontal();
	 		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
	 			GUILayout.Label(Traductor.traducir("Upgrade App", "Actualiza la App"), "CampoComprarObjetoTitulo");	
		 		GUILayout.Label(Traductor.traducir("It has released a new version of the Application.","Se ha publicado una nueva version de la Aplicacion."),"letrasTienda");
		 		GUILayout.Label(Traductor.traducir("Do not miss the new upgrade enhancements of the application, you can be losing you objects, interesting improvements, new mini-games and much more, download and update!",
		 		"No te pierdas las mejoras de la nueva actualizacion de la aplicacion, puedes estar perdiendote objetos, mejoras interesantes, nuevos minijuegos y mucho mas, descargate ya la actualizacion!"),"letrasTiendaPeq");
		 		GUILayout.Label(" ","letrasTiendaPeq");
		 		if(GUILayout.Button(Traductor.traducir("Upgrade", "Actualizar"), "CampoComprarObjetoTitulo")){
		 			Application.OpenURL("https://play.google.com/store/apps/details?id=com.zalreren.dragonvirtual");
		 		}
			GUILayout.EndScrollView();
 		GUILayout.EndHorizontal();
 		GUILayout.EndVertical();
 	}
 	
 	/// <summary>
 	/// Renders each gift from ventanaRegalosTexto. An entry that cannot be parsed is logged and
 	/// skipped, so the other entries still show.
 	/// </summary>
 	void ventanaRecibirRegalo(int windowID) {	
 		GUILayout.BeginVertical();
 		GUILayout.BeginHorizontal();
	 		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
	 			GUILayout.Label(Traductor.traducir("You received gifts!", "Has recibido Regalos!"), "CampoComprarObjetoTitulo");	
		 		GUILayout.Label(Traductor.traducir("The large community of Dragons has presented the following gifts.",
		 		"La gran comunidad de Dragones te ha regalado los siguientes obsequios."),"letrasTienda");
		 		// "A-3|B-5" yields two entries. Each entry splits on '-' into a name and an
		 		// amount, and the amount is shown as text without parsing.
		 		string[] regalos = ventanaRegalosTexto.Split('|');
		 		for(int x = 0; x < regalos.Length; x++){
			 		GUILayout.BeginVertical();
			 		GUILayout.BeginHorizontal();
		 				try{
		 					string[] regaloText = regalos[x].Split('-');
							string nombreRegalo = regaloText[0];
							string cantidadRegalo = regaloText[1];
							int posicionObjeto = 0;
							try{
							// Reads the item index from character 16 onward, trying 3, then 2,
							// then 1 digits, and defaults to 0 when all fail. For a name ending in
							// "312" right after the first 15 characters, the 3-digit read runs
							// past the end. The 2-digit read then gives 12, and character 15 gives
							// section 3.
							posicionObjeto = int.Parse(nombreRegalo.Substring(16,3));
							}catch{
							try{
							posicionObjeto = int.Parse(nombreRegalo.Substring(16,2));
							}catch{
							try{
							posicionObjeto = int.Parse(nombreRegalo.Substring(16,1));
							}
							catch{
							posicionObjeto = 0;
							}
							}
							}
		 					try{
					 			// These offsets line up with keys shaped like the
					 			// "CompradosCodigo"+section+index purchase-count keys, because
					 			// that prefix has 15 characters. Names too short for index 15 fall
					 			// to the catch.
					 			GUILayout.Label(interfazPrinc.texturasObjetos[int.Parse(nombreRegalo.Substring(15,1))][posicionObjeto], "estiloImagenesTiendaResize", 
					 							GUILayout.Width(100), GUILayout.Height(100));
					 			GUILayout.BeginVertical();
					 			try{
					 				GUILayout.Label("  " + reemplazarNombre(interfazPrinc.objetosSala[int.Parse(nombreRegalo.Substring(15,1))][posicionObjeto]),"letrasTienda");	
					 			}
					 			catch{
					 				GUILayout.Label(nombreRegalo,"letrasTienda");
					 			}
					 		}
					 		catch{
					 			// The currency names "oroDragon" and "dineroDragon" get the gold
					 			// or bill icon. Other names that fail the item lookup get no
					 			// picture row here.
					 			if(nombreRegalo == "oroDragon") {
					 				GUILayout.Label(texturaDineroOro, "estiloImagenesTiendaResize", GUILayout.Width(100), GUILayout.Height(100));
					 				GUILayout.BeginVertical();
					 				GUILayout.Label("  Oro Dragon","letrasTienda");
					 			}
					 			else if(nombreRegalo == "dineroDragon"){
					 				GUILayout.Label(texturaDineroBilletes, "estiloImagenesTiendaResize", GUILayout.Width(100), GUILayout.Height(100));
					 				GUILayout.BeginVertical();
					 				GUILayout.Label("  Billetes Dragon","letrasTienda");
					 			}
					 		}	
					 			GUILayout.Label("    Cantidad: " + cantidadRegalo,"letrasTiendaPeq");
						 	GUILayout.EndVertical();
						}
						catch{
							Debug.Log("No se ha podido ejecutar Regalo: " + regalos[x]);
						}
						GUILayout.EndHorizontal();
			 		GUILayout.EndVertical();
		 		}
			GUILayout.EndScrollView();
 		GUILayout.EndHorizontal();
 		GUILayout.EndVertical();
 	}
 	
 	
 	/// <summary>
 	/// Looks up another player's dragon by name. A successful lookup stores the name and loads the
 	/// DragonesAmigos scene through HacerRegalo with object number -1.
 	/// </summary>
 	void ventanaAmigosDragon(int windowID) {	
 		GUILayout.BeginVertical();
 		GUILayout.BeginHorizontal();
	 		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
	 			GUILayout.Label(Traductor.traducir("Dragon Friends", "Dragones Amigos"), "CampoComprarObjetoTitulo");	
		 		GUILayout.Label(Traductor.traducir("From here you can see other dragons friends, compare yourself to them and see which dragon is the best! That dragon is the nicest and which is better care.",
		 		"Desde aqui podras ver a otros dragones amigos, compararte con ellos y ver que dragon es el mejor! Que dragon es el mas bonito y cual esta mejor cuidado."),"letrasTiendaPeq");	
		 		GUILayout.Label(" ","letrasTiendaPeq");
		 		GUILayout.Label(estadoRegalarObjeto,"CamposFormulariosFallado");	
				GUILayout.Label(" ","letrasTiendaPeq");
		 		GUILayout.Label(Traductor.traducir("Dragon Name: ","Nombre del Dragon: "),"letrasTiendaPeq");	 			
				nombreDragonBuscar = GUILayout.TextArea(nombreDragonBuscar,25, "CamposFormulariosIntroducir");
                GUILayout.Label(" ","letrasTiendaPeq");
		 		if(GUILayout.Button(Traductor.traducir("See Dragon!", "Ver Dragon!"), "CampoComprarObjetoTitulo")){
		 			// A lookup is only started while no scene is loading, so repeated taps during
		 			// the load do not start another visit.
		 			if(tiempoCargando == 0){
		 				estadoRegalarObjeto = Traductor.traducir("Looking for Dragon ...", "Buscando Dragon...");
		 				StartCoroutine(HacerRegalo(-1, 0, 0));
		 			}
		 		}
			GUILayout.EndScrollView();
 		GUILayout.EndHorizontal();
 		GUILayout.EndVertical();
 	}
 	
 	/// <summary>
 	/// Generic message window whose title and body come from the public fields
 	/// tituloVentanaVariable and textoVentanaVariable.
 	/// </summary>
 	void ventanaTextoVariable(int windowID) {	
 		GUILayout.BeginVertical();
 		GUILayout.BeginHorizontal();
	 		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
	 			GUILayout.Label(tituloVentanaVariable, "CampoComprarObjetoTitulo");	
	 			GUILayout.Label(" ","letrasTiendaPeq");
		 		GUILayout.Label(textoVentanaVariable,"letrasTiendaPeq");	
			GUILayout.EndScrollView();
 		GUILayout.EndHorizontal();
 		GUILayout.EndVertical();
 	}
 	
 	/// <summary>
 	/// Shown for a blocked account. OnGUI hides the close-all button for this window, so nothing in
 	/// this class lets the player leave it.
 	/// </summary>
 	void ventanaCuentaBloqueada(int windowID) {	
 		GUILayout.BeginVertical();
 		GUILayout.BeginHorizontal();
	 		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
	 			GUILayout.Label(Traductor.traducir("Your account has been Locked","Su Cuenta ha sido Bloqueada"), "CampoComprarObjetoTitulo");	
	 			GUILayout.Label(" ","letrasTiendaPeq");
		 		GUILayout.Label(Traductor.traducir("For reasons that we can not here enter your account has been blocked completely, if you want more information and reclaim your account can write to soporte@mascotadragon.example and our technical team will review your case.", "Debido a su comportamiento y por razones que aqui no le podemos especificar su cuenta ha sido bloqueada totalmente, si quiere mas informacion y recuperar su cuenta puede escribirnos a soporte@mascotadragon.example y nuestro equipo tecnico revisara su caso."),"letrasTiendaPeq");	
			GUILayout.EndScrollView();
 		GUILayout.EndHorizontal();
 		GUILayout.EndVertical();
 	}
 	
 	//Cuando se aprieta el boton Nacer
 	public void VentanaNacer()
 	{
 		// Opens the welcome window directly without pushing the history, so no Back step leads
 		// here.
 		ventanaActual = (int)ventanas.Nacer;
 	}
 	
 	/// <summary>
 	/// Turns finger drags into scroll steps of 35 design units for every active touch. Horizontal
 	/// scrolling moves opposite to the finger, and vertical scrolling follows Unity's upward screen
 	/// y.
 	/// </summary>
 	private void ControlVentana()
	{
			foreach(Touch touch in Input.touches)
			{
			//Si se esta moviendo con el dedo
			if((touch.phase == TouchPhase.Moved))
			{
				// A move must pass 3 pixels from the last recorded position to count. Smaller
				// jitters leave the scroll and the recorded position unchanged.
				int distanciaMinimaParaMover = 3;
				int velocidadMover = 35;
				float tiempoMinimoPorVez = 0.05f;
				if(posTouchX < touch.position.x - distanciaMinimaParaMover)
				{
					// On a drag's first Moved event tiempoTouch is 0, so only the position is
					// stored. From the second event on, each qualifying event moves the scroll by
					// 35.
					if(tiempoTouch > tiempoMinimoPorVez)
						scrollPosition.x-=velocidadMover;
					posTouchX = touch.position.x;
				} 
				else if(posTouchX > touch.position.x + distanciaMinimaParaMover)
				{
					if(tiempoTouch > tiempoMinimoPorVez)
						scrollPosition.x+= velocidadMover;	
					posTouchX = touch.position.x;
				}	
				
				if(posTouchY < touch.position.y - distanciaMinimaParaMover)
				{
					if(tiempoTouch > tiempoMinimoPorVez)
						scrollPosition.y+=velocidadMover;
					posTouchY = touch.position.y;
				} 
				else if(posTouchY > touch.position.y + distanciaMinimaParaMover)
				{
					if(tiempoTouch > tiempoMinimoPorVez)
						scrollPosition.y-= velocidadMover;	
					posTouchY = touch.position.y;
				}
				
				// tiempoTouch goes up by one per Moved event, not by time, so the 0.05 threshold
				// only means "at least one earlier Moved event".
				tiempoTouch++;
			}
			else
			{
				// Any non-Moved phase, including a stationary finger, resets the counter. A drag
				// that pauses then needs one more Moved event before scrolling again.
				tiempoTouch = 0;
			}
			
			if((touch.phase == TouchPhase.Canceled) || (touch.phase == TouchPhase.Ended)){
				tiempoTouch = 0;
			}
			
			}
	}
	
	/// <summary>
	/// Toggles item nuevoObjeto of room 0 on the dragon while keeping at most one item equipped per
	/// body slot. Changes go both to interfazPrinc.equipadoObjetos and to "EquipadoObjetos0"+index
	/// keys. The slot is chosen from the item name, with eyes tested first, then body, head or
	/// horns, face, wings and extras.
	/// </summary>
	private void EquiparObjetoSalon(int nuevoObjeto, string nuevoObjetoNombre){
		bool puedeEquipar = true;
		// Every room-0 item is visited, so conflicting items anywhere in the list are switched off
		// before the new one is equipped.
		for (int x= 0; x < interfazPrinc.equipadoObjetos[0].Length ;x++) {
			//Cambia los ojos si tienen estos nombres
			//En cada prenda de vestir se comprueba el nombre y el equipado del objeto nuevo para poder implamentar dos cosas importantes
			//Las prendas de vestir son dos "cabeza" y "cuerpo" - "eyes" y "horns"
			//No se pueden poner dos prendas de vestir si estas ocupan el mismo lugar
			//Y no se puede poner una prenda de vestir mas de una vez, todo lo que cubre una prenda debe ser desactivado
			
			if(nuevoObjetoNombre.Contains("Ojos") || nuevoObjetoNombre.Contains("Eyes")){
				// Eyes and body items only clear others of their own kind, including the item
				// itself. puedeEquipar stays true, so tapping an equipped eye item equips it again
				// rather than removing it.
				if(interfazPrinc.objetosSala[0][x].Contains("Ojos") || interfazPrinc.objetosSala[0][x].Contains("Eyes")){
					if(interfazPrinc.equipadoObjetos[0][x] == 1){
						interfazPrinc.equipadoObjetos[0][x] = 0;
						PlayerPrefs.SetInt("EquipadoObjetos" + 0 +  ""+ x, 0);
					}
				}
			}
			
			
			
			//Cambia el cuerpo si ese es el nombre
			else if(nuevoObjetoNombre.Contains("Cuerpo") || nuevoObjetoNombre.Contains("Body")){
				if(interfazPrinc.objetosSala[0][x].Contains("Cuerpo") || interfazPrinc.objetosSala[0][x].Contains("Body")){
					if(interfazPrinc.equipadoObjetos[0][x] == 1){
						interfazPrinc.equipadoObjetos[0][x] = 0;
						PlayerPrefs.SetInt("EquipadoObjetos" + 0 +  ""+ x, 0);
					}
				}
			}
			
			else if(nuevoObjetoNombre.Contains("Cabeza") || nuevoObjetoNombre.Contains("Head")  || nuevoObjetoNombre.Contains("Horns") || nuevoObjetoNombre.Contains("Cuernos")){
				// Head and horns share one slot. If the tapped item is off, any equipped head or
				// horn item is switched off and ObjetosEquipados is told to compare both name
				// pairs. The tapped item is then equipped.
				if(interfazPrinc.equipadoObjetos[0][nuevoObjeto] == 0){
					if(interfazPrinc.objetosSala[0][x].Contains("Cabeza") || interfazPrinc.objetosSala[0][x].Contains("Head") || interfazPrinc.objetosSala[0][x].Contains("Horns") || interfazPrinc.objetosSala[0][x].Contains("Cuernos")){
						if(interfazPrinc.equipadoObjetos[0][x] == 1){
							if(nuevoObjetoNombre.Contains("Cabeza") || nuevoObjetoNombre.Contains("Head")  || nuevoObjetoNombre.Contains("Horns") || nuevoObjetoNombre.Contains("Cuernos")){
								objetosEquipados.CompararObjetos("Cabeza", "Head");
								objetosEquipados.CompararObjetos("Horns", "Cuernos");
							}
							interfazPrinc.equipadoObjetos[0][x] = 0;
							PlayerPrefs.SetInt("EquipadoObjetos" + 0 +  ""+ x, 0);
						}
					}
				}
				else{
						// If the tapped head item is already on, the first pass switches it off
						// and sets puedeEquipar false. Later passes find nothing equipped in the
						// slot, so the item ends unequipped. Tapping an equipped item therefore
						// removes it.
						if(interfazPrinc.objetosSala[0][nuevoObjeto].Contains("Cabeza") || interfazPrinc.objetosSala[0][nuevoObjeto].Contains("Head") || interfazPrinc.objetosSala[0][nuevoObjeto].Contains("Horns") || interfazPrinc.objetosSala[0][nuevoObjeto].Contains("Cuernos")){
							if(interfazPrinc.equipadoObjetos[0][nuevoObjeto] == 1){
								if(nuevoObjetoNombre.Contains("Cabeza") || nuevoObjetoNombre.Contains("Head")  || nuevoObjetoNombre.Contains("Horns") || nuevoObjetoNombre.Contains("Cuernos")){
									objetosEquipados.CompararObjetos("Cabeza", "Head");
									objetosEquipados.CompararObjetos("Horns", "Cuernos");
								}
								interfazPrinc.equipadoObjetos[0][nuevoObjeto] = 0;
								PlayerPrefs.SetInt("EquipadoObjetos" + 0 +  ""+ nuevoObjeto, 0);
							}
						}
						//Si el otro objeto activado es otro y no es el mismo, pues no se puede llevar los dos
						puedeEquipar = false;
				}
			}
			
			else if(nuevoObjetoNombre.Contains("Cara") || nuevoObjetoNombre.Contains("Face")){
				// Face items follow the same toggle rule as the head slot, using the Cara/Face
				// pair.
				if(interfazPrinc.equipadoObjetos[0][nuevoObjeto] == 0){
					if(interfazPrinc.objetosSala[0][x].Contains("Cara") || interfazPrinc.objetosSala[0][x].Contains("Face")){
						if(interfazPrinc.equipadoObjetos[0][x] == 1){
							if(nuevoObjetoNombre.Contains("Cara") || nuevoObjetoNombre.Contains("Face")){
								objetosEquipados.CompararObjetos("Cara", "Face");
							}
							interfazPrinc.equipadoObjetos[0][x] = 0;
							PlayerPrefs.SetInt("EquipadoObjetos" + 0 +  ""+ x, 0);
						}
					}
				}
				else{
						if(interfazPrinc.objetosSala[0][nuevoObjeto].Contains("Cara") || interfazPrinc.objetosSala[0][nuevoObjeto].Contains("Face")){
							if(interfazPrinc.equipadoObjetos[0][nuevoObjeto] == 1){
								if(nuevoObjetoNombre.Contains("Cara") || nuevoObjetoNombre.Contains("Face")){
									objetosEquipados.CompararObjetos("Cara", "Face");
								}
								interfazPrinc.equipadoObjetos[0][nuevoObjeto] = 0;
								PlayerPrefs.SetInt("EquipadoObjetos" + 0 +  ""+ nuevoObjeto, 0);
							}
						}
						//Si el otro objeto activado es otro y no es el mismo, pues no se puede llevar los dos
						puedeEquipar = false;
				}
			} 
			
			
			
			
			else if(nuevoObjetoNombre.Contains("Alas") || nuevoObjetoNombre.Contains("Wings")){
				// Wings clear other equipped wings but have no removal branch, so like eyes they
				// cannot be toggled off by tapping.
				if(interfazPrinc.equipadoObjetos[0][nuevoObjeto] == 0){
					if(interfazPrinc.objetosSala[0][x].Contains("Alas") || interfazPrinc.objetosSala[0][x].Contains("Wings")){
						if(interfazPrinc.equipadoObjetos[0][x] == 1){
							if(nuevoObjetoNombre.Contains("Alas") || nuevoObjetoNombre.Contains("Wings")){
								objetosEquipados.CompararObjetos("Alas", "Wings");
							}
							interfazPrinc.equipadoObjetos[0][x] = 0;
							PlayerPrefs.SetInt("EquipadoObjetos" + 0 +  ""+ x, 0);
						}
					}
				}
			}
			
			else if(nuevoObjetoNombre.Contains("Extras")){
				// Extras follow the head-slot toggle rule: a tapped equipped extra is removed, and
				// otherwise it replaces any other equipped extra.
				if(interfazPrinc.equipadoObjetos[0][nuevoObjeto] == 0){
					if(interfazPrinc.objetosSala[0][x].Contains("Extras")){
						if(interfazPrinc.equipadoObjetos[0][x] == 1){
							if(nuevoObjetoNombre.Contains("Extras")){
								objetosEquipados.CompararObjetos("Extras", "Extras");
							}
							interfazPrinc.equipadoObjetos[0][x] = 0;
							PlayerPrefs.SetInt("EquipadoObjetos" + 0 +  ""+ x, 0);
						}
					}
				}
				else{
						if(interfazPrinc.objetosSala[0][nuevoObjeto].Contains("Extras")){
							if(interfazPrinc.equipadoObjetos[0][nuevoObjeto] == 1){
								if(nuevoObjetoNombre.Contains("Extras")){
									objetosEquipados.CompararObjetos("Extras", "Extras");
								}
								interfazPrinc.equipadoObjetos[0][nuevoObjeto] = 0;
								PlayerPrefs.SetInt("EquipadoObjetos" + 0 +  ""+ nuevoObjeto, 0);
							}
						}
						//Si el otro objeto activado es otro y no es el mismo, pues no se puede llevar los dos
						puedeEquipar = false;
				}
			}
		}
		//No hay ojos o ojos que ocupen el mismo lugar puestos (Asi puedes llevar ojos sin llevar complementos equipados)
		//Cabeza no hay
		//Cara no hay
		//Alas no hay
		//Y el dragon estaria desnudo
		//Con doble ojo no se equiparia nada encima, seria raro llevar doble ojo y no se ve fatal, doble alas tampoco se ve guay
		if(puedeEquipar){
				// Saved with the same key shape used when unequipping, so the equipped state
				// survives a restart.
				interfazPrinc.equipadoObjetos[0][nuevoObjeto] = 1;
				PlayerPrefs.SetInt("EquipadoObjetos" + 0 +  ""+ nuevoObjeto, 1);
		}
		
	}
	
	/// <summary>
	/// Back has two stages. If an accessory category is selected, the first press only clears it
	/// and returns to the category grid. Otherwise the history is popped, restoring the previous
	/// window and shop section.
	/// </summary>
	private void ventanaAtras(){
		if(objetoVentanaComplementos == "ContenedorImposible"){
			if(navegadorVentanaActual > 0)
		    				navegadorVentanaActual--;
		    				ventanaActual = ventanaAnterior[navegadorVentanaActual];
    						ventanaTiendaActual = ventanaTiendaAnterior[navegadorVentanaActual];
    	}
	   	else
		    objetoVentanaComplementos = "ContenedorImposible";
	}
	
	//Realiza un regalo, para ello hace las comprobaciones en el servidor
	IEnumerator HacerRegalo(int numeroObjeto, int costeOro, int costeBilletes)
    {
        // The query carries the escaped target name and the object number, with -1 meaning a
        // friend lookup rather than a gift. The shared base URL already includes the other
        // parameters.
        string urlHacerRegalo = enviarRegalo + "&dragon=" + WWW.EscapeURL(nombreDragonBuscar) + "&numeroObjeto=" + numeroObjeto;
        WWW hs_get = new WWW(urlHacerRegalo);
        // Yielding the WWW suspends the coroutine until the request finishes. The window stays
        // interactive meanwhile, and estadoRegalarObjeto shows the searching message.
        yield return hs_get;
		// A transport error is only logged. The status line keeps its searching text and no money
		// is taken.
		if (hs_get.error != null)
		{
			Debug.Log("Fallo de servidor: " + hs_get.error);
		}
		else
		{
			try{
	        	// The reply must be a plain integer. The value 0 reports an unknown dragon, 1
	        	// reports success, and any other number changes nothing. Non-numeric text throws
	        	// and falls to the catch, which shows the server-unavailable message.
	        	if(int.Parse(hs_get.text) == 0){
	        		Debug.Log("Fallo con los datos, la cuenta no existe o la contrasena no es correcta (Regalos)");
	        		estadoRegalarObjeto = Traductor.traducir("The Dragon you entered does not exist.", "El Dragon que ha introducido no existe.");
	        	}
	        	else if(int.Parse(hs_get.text) == 1){
	        		// For a real gift the prices captured when the gift started are subtracted
	        		// from the current balances. The history is then popped back to the shop, and
	        		// the gift is logged.
	        		if(numeroObjeto != -1){
		        		//Le quitamos el dinero
						PlayerPrefs.SetInt("oroDragon", PlayerPrefs.GetInt("oroDragon") - costeOro);
						PlayerPrefs.SetInt("dineroDragon", PlayerPrefs.GetInt("dineroDragon") - costeBilletes);
						
						if(navegadorVentanaActual > 0)
	    					navegadorVentanaActual--;
	    				ventanaActual = ventanaAnterior[navegadorVentanaActual];
						ventanaTiendaActual = ventanaTiendaAnterior[navegadorVentanaActual];
						
						GuardarLog.EnterLog("Se ha realizado el regalo " + numeroObjeto + " al usuario " + nombreDragonBuscar + ".");
						estadoRegalarObjeto = "";
						nombreDragonBuscar = "";
					}
	        		else{
		        		// For a lookup, the name is stored in "TemporalDragonAmigo" for the next
		        		// scene and loading starts, unless a load is already running.
		        		if(tiempoCargando == 0){
		        			PlayerPrefs.SetString("TemporalDragonAmigo", nombreDragonBuscar);
				        	tiempoCargando = 0.1f;
				        	nivelCargando = "DragonesAmigos";
				        	nombreDragonBuscar = "";
				        	
				        	Debug.Log("Dragon Amigo Llamado");
				        }
					}
				}
			}
			catch{
       			Debug.Log("No se ha podido comprobar la informacion fallo de codigo (Regalos)");
       			estadoRegalarObjeto = Traductor.traducir("The server does not answer, try again later.", "El servidor no contesta, intentalo de nuevo mas tarde.");
			}	
		}
    }
    
    /// <summary>
    /// Scans every section's item levels and returns the largest one, or 0 when all levels are 0 or
    /// there are no items. Levels [1,4] and [3] give 4.
    /// </summary>
    private int calcularNivelMaximo(){
    	int nivelMaximoAux = 0;
    	for(int x = 0; x < interfazPrinc.nombresSalas.Length; x++)
		 			for(int y = 0; y < interfazPrinc.nivelObjetos[x].Length; y++)
		 				if(interfazPrinc.nivelObjetos[x][y] > nivelMaximoAux)
		 					nivelMaximoAux = interfazPrinc.nivelObjetos[x][y];
		return nivelMaximoAux;
    }
    
    /// <summary>
    /// Removes each "(label)" marker for the seven translated category names, so "Gafas (Ojos)"
    /// becomes "Gafas ". The space before the marker remains, and markers in the other language are
    /// left untouched.
    /// </summary>
    private string reemplazarNombre(string cadena){
    	string cadenaTemporal = cadena;
    	for(int x = 0; x < nombresComplementos.Length; x++)
			cadenaTemporal = cadenaTemporal.Replace("(" + nombresComplementos[x] + ")", "");
    	return cadenaTemporal;
    }
}
