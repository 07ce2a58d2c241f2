/*
 * Draws every modal window of the game's main scene with Unity's immediate-mode GUI and turns
 * button presses into changes of saved game state. OnGUI runs on each GUI event, scales a 640x960
 * design space to the screen and calls the one window function that matches ventanaActual, so
 * every window is a method drawing into the shared windowRect0 and scrollPosition. Windows move
 * between each other through a small back-stack (ventanaAnterior, ventanaTiendaAnterior and the
 * depth navegadorVentanaActual): a window pushes before switching and pops on back or cancel.
 * Money, level, purchases and equipped items live in PlayerPrefs and in arrays owned by
 * InterfazPrincipal, which the shop and inventory windows read and write. Gift sending and friend
 * lookups run as a coroutine, and scene changes go through the tiempoCargando loading timer.
 */
using UnityEngine;
using System;
using System.Collections;
using VoxelBusters.NativePlugins;

namespace VoxelBusters.NativePlugins
{
/// <summary>
/// Derives from Billing, whose BuyProduct gives the pass or fail result that ComprarPaquete uses to
/// decide whether a paid coin or bill package is credited.
/// </summary>
public class VentanasInterfaz : Billing
{
    /// <summary>
    /// Window identifiers stored in ventanaActual as plain ints. Numbering starts at 1 so that 0
    /// can mean "no window open": OnGUI skips the background and every window when ventanaActual is
    /// 0.
    /// </summary>
    public enum ventanas
    {
        /// <summary>
        /// Explicit 1; the members after it count up by one, so Tienda is 2 and comprarCoins is 20.
        /// Reordering or inserting members changes those ints, which callers elsewhere may store in
        /// ventanaActual.
        /// </summary>
        Nacer=1,
        Tienda,
        Complementos,
        noSuficienteDinero,
        ventanaModenas,
        ventanaBilletes,
        dineroOro,
        dineroBilletes,
        dragonMuerto,
        comprarObjeto,
        subirNivel,
        verNivelActual,
        ventanaRegalos,
        ventanaComentar,
        ventanaActualizar,
        recibirRegalo,
        amigosDragon,
        ventanaVariable,
        cuentaBloqueada,
        comprarCoins,
    }

    /// <summary>
    /// Per-axis factor from the 640x960 design space to the real screen, recomputed at the start of
    /// every OnGUI call; z stays 1 so the GUI matrix does not flatten anything.
    /// </summary>
    Vector3 scale;
    /// <summary>
    /// Single scroll offset shared by every window's scroll view and moved by ControlVentana's
    /// touch dragging. Only the close button resets it, so opening another window keeps the
    /// previous offset.
    /// </summary>
    private Vector2 scrollPosition;
    /// <summary>
    /// Counts consecutive moved-touch events in ControlVentana; scrolling only applies once it is
    /// above 0.05, that is from the second moved event on, and any other touch phase sets it back
    /// to 0.
    /// </summary>
    private float tiempoTouch = 0;
    private static string contrasenaBaseDeDatos = "contrasenaBaseDeDatos=YOUR_DATABASE_PASSWORD";
    //Las variables centrales de todo el juego
    public Texture2D imagenVentanas;
    public GUISkin skinGUI;
    public GUIStyle estiloEnBlanco;
    InterfazPrincipal interfazPrinc;
    ObjetosEquipados objetosEquipados;
    Dragon dragon;

    /// <summary>
    /// All GUI rectangles in this class are written in this 640x960 space; OnGUI scales them to the
    /// screen, so on a 320x480 screen every coordinate is halved.
    /// </summary>
    private float originalWidth = 640.0f;  // define here the original resolution
    private float originalHeight = 960.0f; // you used to create the GUI contents 
    /// <summary>
    /// Every window branch in OnGUI tests this flag before drawing, and nothing in the class sets
    /// it to false.
    /// </summary>
    private bool doWindow0 = true;
    /// <summary>
    /// One rectangle shared by all windows under window ID 0. GUI.Window returns the rect after any
    /// dragging, which OnGUI stores back here, so a moved window keeps its position for the next
    /// window opened.
    /// </summary>
    private Rect windowRect0 = new Rect(80, 250, 470, 460); // used for Boxes

    /// <summary>
    /// Mini-game icons for the inventory view of room 2; the position of each icon picks the scene
    /// loaded in ventanaAccesorios, so order must match that if-chain (index 0 to 6).
    /// </summary>
    public Texture2D[] juegosDisponibles;
    /// <summary>
    /// Index, inside room ventanaTiendaActual, of the item shown by the purchase and gift windows;
    /// the shop sets it before pushing either window.
    /// </summary>
    private int numeroObjetoComprar = 0;
    /// <summary>
    /// Last touch position used by ControlVentana; only updated once the finger moves more than 3
    /// pixels from it, so small jitter does not scroll.
    /// </summary>
    private float posTouchX=0;
    private float posTouchY = 0;
    /// <summary>
    /// Enum value of the open window as an int; 0 closes all windows. Other scripts can set it
    /// through this public field.
    /// </summary>
    public int ventanaActual;
    /// <summary>
    /// Back-stack of previous window ids indexed by navegadorVentanaActual: a push writes at the
    /// current depth then increments it, a pop decrements (never below 0) then reads. Ten slots, so
    /// the depth must stay below ten when pushing.
    /// </summary>
    private int[] ventanaAnterior = new int[10];
    /// <summary>
    /// Parallel stack to ventanaAnterior holding the shop room that was open at each push, so going
    /// back restores both the window and the room (or -1 for the room grid).
    /// </summary>
    private int[] ventanaTiendaAnterior = new int[10];
    /// <summary>
    /// Shop or inventory room being listed; -1 makes the shop draw the grid of room icons instead
    /// of items.
    /// </summary>
    public int ventanaTiendaActual = -1;
    /// <summary>
    /// Depth of the back-stack, that is the number of saved entries; the close button resets it to
    /// 0 without clearing the arrays.
    /// </summary>
    public int navegadorVentanaActual = 0;
    public Texture2D texturaDineroOro;
    public Texture2D texturaDineroBilletes;
    public Texture2D texturaPiedraRenacer;
    public Texture2D texturaVacia;
    /// <summary>
    /// Localised names of the nine accessory categories, filled in Start; index h labels
    /// texturasComplementos[h] in the category grid, and reemplazarNombre strips "(name)" tags
    /// built from these entries.
    /// </summary>
    private string[] nombresComplementos;
    /// <summary>
    /// Localised three-letter month names indexed 0 to 11, used to print expiry dates; month "01"
    /// maps to index 0.
    /// </summary>
    private string[] mesesEnLetra;
    /// <summary>
    /// Gift list as received from PlayerPrefs, entries separated by '|' and each entry
    /// "name-amount"; parsed on every draw by ventanaRecibirRegalo.
    /// </summary>
    string ventanaRegalosTexto = string.Empty;
    /// <summary>
    /// Status text shown in the gift and friend windows; set while a lookup is running and by
    /// HacerRegalo when it finishes or fails.
    /// </summary>
    string estadoRegalarObjeto = string.Empty;
    /// <summary>
    /// Static, so the result of the last coin purchase is shared by every instance and stays shown
    /// in both coin windows until the next purchase.
    /// </summary>
    public static string estadoDeLaCompra = string.Empty;
    /// <summary>
    /// Today as a yyMMdd integer, rebuilt in every OnGUI call and compared with item expiry values
    /// in the same format.
    /// </summary>
    private int fechaActual = 0;
    /// <summary>
    /// Gold per package; entry i is sold as product "producto.oro_" + (i + 1), so the fourth entry
    /// (3000) is "producto.oro_4". Changing length or order changes which product id credits which
    /// amount.
    /// </summary>
    private int[] cantidadesOro = new int[7] { 300, 500, 1000, 3000, 5000, 10000, 45000 };
    /// <summary>
    /// Bills per package, matched to "producto.billetes_" + (i + 1) in the same way as the gold
    /// amounts.
    /// </summary>
    private int[] cantidadesBilletes = new int[7] { 100, 350, 600, 925, 1500, 3500, 9000 };
    /// <summary>
    /// Highest item level over all rooms, computed once in Start; the shop and inventory loops run
    /// level 0 up to this value inclusive to list items ordered by level.
    /// </summary>
    public int nivelMaximo = 0;
    /// <summary>
    /// Title and body of the generic text window (ventanaVariable), meant to be filled before
    /// setting ventanaActual to that window.
    /// </summary>
    public string tituloVentanaVariable=string.Empty;
    public string textoVentanaVariable=string.Empty;
    /// <summary>
    /// Chosen accessory category in room 0. The value "ContenedorImposible" is the code's marker
    /// for "no category chosen", which makes the shop and inventory show the category grid instead
    /// of items; back navigation and the close button reset it to this marker.
    /// </summary>
    private string objetoVentanaComplementos = "ContenedorImposible";
    /// <summary>
    /// Loading-screen timer: 0 means idle, any positive value makes OnGUI draw imagenCargando
    /// instead of windows and load nivelCargando once the value passes 0.2.
    /// </summary>
    private float tiempoCargando = 0f;
    public Texture2D imagenCargando;
    /// <summary>
    /// Scene name loaded when the loading timer runs out; always set together with tiempoCargando.
    /// </summary>
    string nivelCargando = string.Empty;
    /// <summary>
    /// Dragon name typed in the gift or friend window and sent by HacerRegalo; the inventory also
    /// fills it with the player's own "correo" value or the special random marker before starting a
    /// lookup.
    /// </summary>
    string nombreDragonBuscar=string.Empty;
    /// <summary>
    /// Base address of the gift and lookup request; HacerRegalo appends the dragon and item
    /// parameters. The static field it uses is initialised before any instance field, so the
    /// concatenation sees its value.
    /// </summary>
    private string enviarRegalo = "http://mascotadragon.example/VirtualPet/enviarRegalo.php?" + contrasenaBaseDeDatos;

    public static bool objetoComprar = false;

    void Awake()
    {
    }

    void Start()
    {
        // GameObject.Find returns null when no object has that exact name, so the GetComponent
        // call throws and the window system never initialises; the three scene objects must exist
        // with these names.
        interfazPrinc = GameObject.Find("InterfazPrincipal").GetComponent<InterfazPrincipal>();
        objetosEquipados = GameObject.Find("ObjetosEquipados").GetComponent<ObjetosEquipados>();
        dragon = GameObject.Find("Dragon").GetComponent<Dragon>();

        // Nine entries; the order must match texturasComplementos because the category grid pairs
        // them by index. Most names go through Traductor.traducir with an English-Spanish pair,
        // while "Extras" and "Decor" are the same in both.
        nombresComplementos = new string[] { Traductor.traducir(new string[] { "Eyes", "Ojos" }), Traductor.traducir(new string[] { "Body", "Cuerpo" }), Traductor.traducir(new string[] { "Head", "Cabeza" }), Traductor.traducir(new string[] { "Horns", "Cuernos" }), Traductor.traducir(new string[] { "Face", "Cara" }), Traductor.traducir(new string[] { "Wings", "Alas" }), "Extras", "Decor", Traductor.traducir(new string[] { "Base", "Suelo" }) };
        mesesEnLetra = new string[12] { Traductor.traducir(new string[] { "Jan", "Ene" }), Traductor.traducir(new string[] { "Feb", "Feb" }), Traductor.traducir(new string[] { "Mar", "Mar" }), Traductor.traducir(new string[] { "Apr", "Abr" }), Traductor.traducir(new string[] { "May", "May" }), Traductor.traducir(new string[] { "Jun", "Jun" }), Traductor.traducir(new string[] { "Jul", "Jul" }), Traductor.traducir(new string[] { "Aug", "Ago" }), Traductor.traducir(new string[] { "Sep", "Sep" }), Traductor.traducir(new string[] { "Oct", "Oct" }), Traductor.traducir(new string[] { "Nov", "Nov" }), Traductor.traducir(new string[] { "Dec", "Dic" }) };
        // Needs interfazPrinc and its nivelObjetos arrays to be filled when Start runs; a level
        // added later is not listed by the shop until this is computed again.
        nivelMaximo = calcularNivelMaximo();
    }
    /// <summary>
    /// Runs for every GUI event, possibly several times a frame. Each call rescales the GUI, checks
    /// for newly received gifts, draws the window selected by ventanaActual plus its back and close
    /// buttons, handles touch scrolling, and drives the loading timer.
    /// </summary>
    void OnGUI()
    {	
        scale.x = Screen.width / originalWidth; // calculate hor scale
        scale.y = Screen.height / originalHeight; // calculate vert scale
        scale.z = 1;
        // The matrix is restored at the end of OnGUI so other scripts' GUI drawing is not scaled
        // by this one.
        Matrix4x4 svMat = GUI.matrix; // save current matrix

        // Only scale is applied; every hard-coded rect below is in 640x960 units. With a 1280x1920
        // screen, scale is (2, 2, 1) and the close button at x 515 lands at 1030 pixels.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale); // substitute matrix - only scale is altered

        GUI.skin = skinGUI;

        // Gifts received elsewhere are passed in through this PlayerPrefs key. Clearing it right
        // after copying means the gift window opens once per delivery instead of on every GUI
        // event.
        if (PlayerPrefs.GetString("regalosRealizados") != string.Empty)
        {
            ventanaRegalosTexto = PlayerPrefs.GetString("regalosRealizados");
            ventanaActual = (int)ventanas.recibirRegalo;
            Debug.Log("Se ha llamado a la ventana de los Regalos");
            PlayerPrefs.SetString("regalosRealizados",string.Empty);
        }

        // Joins two-digit year, month and day, so the result grows with the date within one
        // century and can be compared directly with fechaCaducidad values; a leading zero in the
        // year is dropped by int.Parse.
        fechaActual = (int.Parse(DateTime.Now.ToString("yy") + DateTime.Now.ToString("MM") + DateTime.Now.ToString("dd")));
        // Windows are only drawn while no scene is loading; once tiempoCargando is positive the
        // loading image replaces them.
        if (tiempoCargando == 0f)
        {

            if (ventanaActual != 0)
            {
                // The backdrop covers the whole design area and is drawn for any open window id,
                // including ids with no branch below.
                GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), imagenVentanas);
            }
            //Ventana de Quienes somos
            if (ventanaActual == (int)ventanas.Nacer)
            {
                if (doWindow0)
                    windowRect0 = GUI.Window(0, windowRect0, ventanaNacer, string.Empty);

                GUI.BeginGroup(new Rect(0, 0, 340, 480));
                GUI.EndGroup();
            }
            //Llamada a la ventana de la tienda
            if (ventanaActual == (int)ventanas.Tienda)
            {
                if (doWindow0)
                    windowRect0 = GUI.Window(0, windowRect0, ventanaTienda, string.Empty);

                GUI.BeginGroup(new Rect(0, 0, 340, 480));
                GUI.EndGroup();

                // Invisible back button over the backdrop's back area; ventanaAtras first leaves
                // an open accessory category, and only then pops the back-stack.
                if (GUI.Button(new Rect(105, 721, 120, 70), "", estiloEnBlanco))
                {
                    ventanaAtras();
                }
            }
            //Llamada a la ventana de los complementos
            if (ventanaActual == (int)ventanas.Complementos)
            {
                if (doWindow0)
                    windowRect0 = GUI.Window(0, windowRect0, ventanaAccesorios, string.Empty);

                GUI.BeginGroup(new Rect(0, 0, 340, 480));
                GUI.EndGroup();

                if (GUI.Button(new Rect(105, 721, 120, 70), "", estiloEnBlanco))
                {
                    ventanaAtras();
                }
            }

            //Ventana no suficiente dinero
            if (ventanaActual == (int)ventanas.noSuficienteDinero)
            {
                if (doWindow0)
                    windowRect0 = GUI.Window(0, windowRect0, noSuficienteDinero, string.Empty);

                GUI.BeginGroup(new Rect(0, 0, 340, 480));
                GUI.EndGroup();

                if (GUI.Button(new Rect(105, 721, 120, 70), "", estiloEnBlanco))
                {
                    ventanaAtras();
                }
            }

            //Ventana de compra de monedas
            if (ventanaActual == (int)ventanas.comprarCoins)
            {
                if (doWindow0)
                    windowRect0 = GUI.Window(0, windowRect0, ventanaComprarCoins, string.Empty);

                GUI.BeginGroup(new Rect(0, 0, 340, 480));
                GUI.EndGroup();

                if (GUI.Button(new Rect(105, 721, 120, 70), "", estiloEnBlanco))
                {
                    ventanaAtras();
                }
            }
            //Ventana de compra de Dragon Oro
            if (ventanaActual == (int)ventanas.dineroOro)
            {
                if (doWindow0)
                    windowRect0 = GUI.Window(0, windowRect0, ventanaDineroOro, string.Empty);

                GUI.BeginGroup(new Rect(0, 0, 340, 480));
                GUI.EndGroup();

                if (GUI.Button(new Rect(105, 721, 120, 70), "", estiloEnBlanco))
                {
                    ventanaAtras();
                }
            }
            //Ventana de compra de Dragon Billetes
            if (ventanaActual == (int)ventanas.dineroBilletes)
            {
                if (doWindow0)
                    windowRect0 = GUI.Window(0, windowRect0, ventanaDineroBilletes, string.Empty);

                GUI.BeginGroup(new Rect(0, 0, 340, 480));
                GUI.EndGroup();

                if (GUI.Button(new Rect(105, 721, 120, 70), "", estiloEnBlanco))
                {
                    ventanaAtras();
                }
            }
            //Ventana de Dragon muerto
            if (ventanaActual == (int)ventanas.dragonMuerto)
            {
                if (doWindow0)
                    windowRect0 = GUI.Window(0, windowRect0, ventanaDragonMuerto, string.Empty);

                GUI.BeginGroup(new Rect(0, 0, 340, 480));
                GUI.EndGroup();
            }
            // The purchase window is reached both from the shop and from within a room-0 category
            // list, so its back button has its own rule.
            if (ventanaActual == (int)ventanas.comprarObjeto)
            {
                if (doWindow0)
                    windowRect0 = GUI.Window(0, windowRect0, ventanaComprarObjeto, string.Empty);

                GUI.BeginGroup(new Rect(0, 0, 340, 480));
                GUI.EndGroup();

                if (GUI.Button(new Rect(105, 721, 120, 70), "", estiloEnBlanco))
                {
                    // With no category chosen, back works like every other window.
                    if (objetoVentanaComplementos == "ContenedorImposible")
                    {
                        ventanaAtras();
                    }
                    else
                    {
                        // With a category chosen, the stack is popped directly instead of calling
                        // ventanaAtras, which would clear the category; going back therefore
                        // returns to the same filtered item list.
                        if (navegadorVentanaActual > 0)
                        {
                            navegadorVentanaActual--;
                        }
                        ventanaActual = ventanaAnterior[navegadorVentanaActual];
                        ventanaTiendaActual = ventanaTiendaAnterior[navegadorVentanaActual];
                    }
                }
            }
            if (ventanaActual == (int)ventanas.ventanaRegalos)
            {
                if (doWindow0)
                    windowRect0 = GUI.Window(0, windowRect0, ventanaComprarRegalos, string.Empty);

                GUI.BeginGroup(new Rect(0, 0, 340, 480));
                GUI.EndGroup();

                if (GUI.Button(new Rect(105, 721, 120, 70), "", estiloEnBlanco))
                {
                    ventanaAtras();
                }
            }
            if (ventanaActual==(int) ventanas.subirNivel)
            {
                if (doWindow0)
                    windowRect0 = GUI.Window(0, windowRect0, ventanaSubidoNivel, string.Empty);

                GUI.BeginGroup(new Rect(0, 0, 340, 480));
                GUI.EndGroup();
            }
            if (ventanaActual == (int)ventanas.verNivelActual)
            {
                if (doWindow0)
                    windowRect0 = GUI.Window(0, windowRect0, ventanaVerNivelActual, string.Empty);

                GUI.BeginGroup(new Rect(0, 0, 340, 480));
                GUI.EndGroup();
            }
            if (ventanaActual == (int)ventanas.ventanaComentar)
            {
                if (doWindow0)
                    windowRect0 = GUI.Window(0, windowRect0, ventanaComentarAplicacion, string.Empty);

                GUI.BeginGroup(new Rect(0, 0, 340, 480));
                GUI.EndGroup();
            }
            if (ventanaActual == (int)ventanas.ventanaActualizar)
            {
                if (doWindow0)
                    windowRect0 = GUI.Window(0, windowRect0, ventanaActualizarAplicacion, string.Empty);

                GUI.BeginGroup(new Rect(0, 0, 340, 480));
                GUI.EndGroup();
            }
            if (ventanaActual == (int)ventanas.recibirRegalo)
            {
                if (doWindow0)
                    windowRect0 = GUI.Window(0, windowRect0, ventanaRecibirRegalo, string.Empty);

                GUI.BeginGroup(new Rect(0, 0, 340, 480));
                GUI.EndGroup();
            }
            if (ventanaActual == (int)ventanas.amigosDragon)
            {
                if (doWindow0)
                    windowRect0 = GUI.Window(0, windowRect0, ventanaAmigosDragon, string.Empty);

                GUI.BeginGroup(new Rect(0, 0, 340, 480));
                GUI.EndGroup();

                if (GUI.Button(new Rect(105, 721, 120, 70), "", estiloEnBlanco))
                {
                    ventanaAtras();
                }
            }
            if (ventanaActual == (int)ventanas.ventanaVariable)
            {
                if (doWindow0)
                    windowRect0 = GUI.Window(0, windowRect0, ventanaTextoVariable, string.Empty);

                GUI.BeginGroup(new Rect(0, 0, 340, 480));
                GUI.EndGroup();
            }
            if (ventanaActual == (int)ventanas.cuentaBloqueada)
            {
                if (doWindow0)
                    windowRect0 = GUI.Window(0, windowRect0, ventanaCuentaBloqueada, string.Empty);

                GUI.BeginGroup(new Rect(0, 0, 340, 480));
                GUI.EndGroup();
            }
            //Esto es (X) Para cerrar (Vale para todos los casos excepto en Dragon muerto o Cuenta bloqueada)
            if (ventanaActual != 0 && ventanaActual != (int)ventanas.dragonMuerto)
            {
                if (dragon.estadoActual != (int)Dragon.estado.muerto && ventanaActual != (int)ventanas.cuentaBloqueada)
                {
                    if (GUI.Button(new Rect(515, 201, 70, 70), "", estiloEnBlanco))
                    {
                        // Closing drops the whole back-stack by resetting its depth, returns
                        // scrolling to the top-left and clears the accessory category, so the next
                        // window opens fresh.
                        ventanaActual = 0;
                        navegadorVentanaActual = 0;
                        scrollPosition.x = 0;
                        scrollPosition.y = 0;
                        objetoVentanaComplementos = "ContenedorImposible";
                    }
                }
            }
            // Touch scrolling runs after the windows are drawn, so its change to scrollPosition
            // shows from the next GUI event.
            ControlVentana();
        }

        if (tiempoCargando > 0)
        {
            GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), imagenCargando);
            // Time.deltaTime is added on each OnGUI call, and OnGUI can run more than once a
            // frame, so the timer advances per GUI event. Starting at 0.1 it needs just over 0.1
            // seconds of added time before the load.
            tiempoCargando += 1f * Time.deltaTime;
            if (tiempoCargando > 0.2f)
            {
                // Called on every GUI event while the timer stays above 0.2 until the scene switch
                // happens.
                Application.LoadLevel(nivelCargando);
            }
        }
        GUI.matrix = svMat; // restore matrix
    }

    // ######################################
    // ######################################
    // VENTANAS
    // ######################################
    // ######################################
    void ventanaNacer(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);

        GUILayout.Label(Traductor.traducir(new string[] { "Important!", "Importante" }), "CampoComprarObjetoTitulo");
        GUILayout.Label(Traductor.traducir(new string[] { "This application uses a network connection to store user data, the data will be saved every time THE APPLICATION STARTS, and only when it starts.\n\nIf you want to save something special, off the application and start it. More information on mascotadragon.example\n\n", "Esta aplicacion utiliza una conexion de red para guardar los datos del usuario, se guardaran los datos cada vez QUE SE INICIE LA APLICACION, y solamente cuando se inicie. Si quieres guardar algo en especial, apaga la aplicacion y vuelve a iniciarla. Mas informacion en mascotadragon.example\n\n" }), "CamposFormularioPequeno");
        GUILayout.Label(Traductor.traducir(new string[] { "Your Dragon", "Tu dragon" }), "CampoComprarObjetoTitulo");
        GUILayout.Label(Traductor.traducir(new string[] { "Your little baby dragon is born, from Now you should take care of it, feed it, play with it and pasareis very good times.\n\nWhat you may become happy together!\n\nYou are going to give a few tips for playing:\n\n - you have 3 status bars above the dragon, the smiley face is happiness, lightning is energy and the burger is hunger.\n\n - If you want to take good care of your dragon will have to play a lot with him, to have fun together", "Tu pequeño bebe dragon ha nacido, a partir de ahora deberas cuidarlo, darle de comer, jugar con el y pasareis muy buenos ratos.\n\nQue seais felices juntos!\n\nTe vamos a dar unos cuantos consejos para jugar:\n\n - Tienes 3 barras de estado encima del dragoncito, la carita sonriente es la felicidad, el rayo es la energía y la hamburguesa es el hambre.\n\n - Si quieres cuidar bien a tu dragoncito tendrás que jugar mucho con el, para divertiros juntos" }), "CamposFormularioPequeno");

        GUILayout.EndScrollView();

        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }

    /// <summary>
    /// Shop window. With ventanaTiendaActual at -1 it shows room icons three per row; otherwise it
    /// lists the room's items ordered by level, filtered by category (room 0), expiry and
    /// ownership, and each item button buys directly, opens the purchase window, the gift window or
    /// the not-enough-money window depending on room and funds.
    /// </summary>
    void ventanaTienda(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);

        if (ventanaTiendaActual == -1)
        {
            // Counts icons in the current row; a horizontal group opens at 0 and closes at 3, and
            // the last icon closes a partly filled row. With 7 rooms the rows hold 3, 3 and 1
            // icons.
            int contadorTotal = 0;
            GUILayout.BeginVertical();
            for (int i = 0; i < interfazPrinc.nombresSalas.Length; i++)
            {
                if (contadorTotal == 0)
                {
                    GUILayout.BeginHorizontal();
                }
                // Picking a room pushes the room grid (-1) so back returns to it, then switches
                // the listing to room i within the same window.
                if (GUILayout.Button(interfazPrinc.texturasGenerales[i], "EstilosIconosTienda"))
                {
                    ventanaAnterior[navegadorVentanaActual] = ventanaActual;
                    ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;

                    ventanaTiendaActual = i;
                    navegadorVentanaActual++;
                }

                contadorTotal++;
                if (contadorTotal >= 3)
                {
                    GUILayout.EndHorizontal();
                    contadorTotal = 0;
                }
                else
                {
                    if (i == interfazPrinc.nombresSalas.Length - 1)
                    {
                        GUILayout.EndHorizontal();
                    }
                }
            }
            GUILayout.EndVertical();
        }
        else
        {
            int objetosCargados = 0;

            // Room 6 gets an extra heading line above its list.
            if (ventanaTiendaActual == 6)
            {
                GUILayout.Label(Traductor.traducir(new string[] { "Get Free Gold and give objects to your Dragon friends", "Consigue Oro gratis y regala objetos a tus amigos Dragones" }), "letrasTiendaPeq");
            }

            // Outer loop over levels and inner loop over items, showing an item only when its
            // level equals j, so items appear sorted by level and then by index. An item with a
            // level above nivelMaximo or below 0 never appears.
            for (int j = 0; j <= nivelMaximo; j++)
            {
                for (int i = 0; i < interfazPrinc.texturasObjetos[ventanaTiendaActual].Length; i++)
                {

                    if (interfazPrinc.nivelObjetos[ventanaTiendaActual][i] == j)
                    {
                        // Room 0 lists only items whose name contains the chosen category text;
                        // all other rooms skip the category filter.
                        if (ventanaTiendaActual != 0 || interfazPrinc.objetosSala[ventanaTiendaActual][i].Contains(objetoVentanaComplementos))
                        {


                            // An expiry of 0 means the item never expires; otherwise it shows
                            // while today's yyMMdd value is not past it, so an item expiring today
                            // is still listed.
                            if (fechaActual <= interfazPrinc.fechaCaducidad[ventanaTiendaActual][i] || interfazPrinc.fechaCaducidad[ventanaTiendaActual][i] == 0)
                            {
                                // Owned items are hidden, except in rooms 1 and 4, where items can
                                // be bought repeatedly and show their count, and for item 0 of
                                // room 5, which stays listed.
                                if ((interfazPrinc.compradosObjetos[ventanaTiendaActual][i] == 0 ||
                                    ventanaTiendaActual == 1 ||
                                    ventanaTiendaActual == 4 ||
                                    (ventanaTiendaActual == 5 && i == 0)))
                                {



                                    GUILayout.BeginVertical();
                                    GUILayout.BeginHorizontal();
                                    if (GUILayout.Button(interfazPrinc.texturasObjetos[ventanaTiendaActual][i], "estiloImagenesTiendaResize", GUILayout.Width(100), GUILayout.Height(100)))
                                    {

                                        // Condition for acting on a press: the player can pay both
                                        // prices and meets the level, or the room is not 1. Only
                                        // room 1 buys in place, so only room 1 needs the check
                                        // here; the other rooms check later or in the next window.
                                        if ((PlayerPrefs.GetInt("oroDragon") >= interfazPrinc.precioOroObjetos[ventanaTiendaActual][i] && PlayerPrefs.GetInt("dineroDragon") >= interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][i] && PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][i])
                                            || ventanaTiendaActual != 1)
                                        {

                                            // Room 1 buys immediately without a confirm window:
                                            // the in-memory count and the saved "CompradosCodigo"
                                            // + room + index count rise by one and both currencies
                                            // are reduced. The key is plain concatenation, so room
                                            // 1, item 12 saves under "CompradosCodigo112".
                                            if (ventanaTiendaActual == 1)//Esto es si compramos en la pestaña de Tienda

                                            {
                                                interfazPrinc.compradosObjetos[ventanaTiendaActual][i] += 1;
                                                PlayerPrefs.SetInt("CompradosCodigo" + ventanaTiendaActual + "" + i, PlayerPrefs.GetInt("CompradosCodigo" + ventanaTiendaActual + "" + i) + 1);
                                                PlayerPrefs.SetInt("oroDragon", PlayerPrefs.GetInt("oroDragon") - interfazPrinc.precioOroObjetos[ventanaTiendaActual][i]);
                                                PlayerPrefs.SetInt("dineroDragon", PlayerPrefs.GetInt("dineroDragon") - interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][i]);

                                                // When the shop room is the room currently on
                                                // display, the new item becomes its selected item.
                                                if (interfazPrinc.salaActual == ventanaTiendaActual)
                                                {
                                                    interfazPrinc.objetoSeleccionado = i;
                                                }

                                            }
                                            else if (ventanaTiendaActual != 6)
                                            {
                                                // The item index must be set before the push,
                                                // because the purchase window reads
                                                // numeroObjetoComprar from the first frame it draws.
                                                numeroObjetoComprar = i;

                                                ventanaAnterior[navegadorVentanaActual] = ventanaActual;
                                                ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;

                                                ventanaActual = (int)ventanas.comprarObjeto;
                                                navegadorVentanaActual++;
                                            }
                                            else if (PlayerPrefs.GetInt("oroDragon") >= interfazPrinc.precioOroObjetos[ventanaTiendaActual][i] && PlayerPrefs.GetInt("dineroDragon") >= interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][i] && PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][i])
                                            {
                                                numeroObjetoComprar = i;

                                                ventanaAnterior[navegadorVentanaActual] = ventanaActual;
                                                ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;


                                                ventanaActual = (int)ventanas.ventanaRegalos;
                                                navegadorVentanaActual++;
                                            }
                                            else if (PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][i])
                                            {

                                                ventanaAnterior[navegadorVentanaActual] = ventanaActual;
                                                ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;


                                                navegadorVentanaActual++;
                                                ventanaActual = (int)ventanas.noSuficienteDinero;
                                            }

                                        }
                                        else if (PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][i])
                                        {
                                            ventanaAnterior[navegadorVentanaActual] = ventanaActual;
                                            ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;


                                            navegadorVentanaActual++;
                                            ventanaActual = (int)ventanas.noSuficienteDinero;
                                        }
                                    }

                                    GUILayout.BeginVertical();
                                    if (ventanaTiendaActual == 1 ||
                                        ventanaTiendaActual == 4
                                     )
                                    {
                                        // Rooms 1 and 4 append the owned count to the name, since
                                        // their items can be held more than once.
                                        GUILayout.Label("  " + reemplazarNombre(interfazPrinc.objetosSala[ventanaTiendaActual][i]) + " - " + interfazPrinc.compradosObjetos[ventanaTiendaActual][i], "letrasTienda");
                                    }
                                    else
                                    {
                                        GUILayout.Label("  " + reemplazarNombre(interfazPrinc.objetosSala[ventanaTiendaActual][i]), "letrasTienda");
                                    }
                                    GUILayout.BeginHorizontal();
                                    // Below the required level, the price is hidden and the
                                    // required level is shown instead.
                                    if (PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][i])
                                    {
                                        GUILayout.Label("", "textoTiendaOro");
                                        GUILayout.Label("" + interfazPrinc.precioOroObjetos[ventanaTiendaActual][i], "letrasTiendaPeq");
                                        GUILayout.FlexibleSpace();
                                        // The bills price is only shown when positive, so
                                        // gold-only items show one price.
                                        if (interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][i] > 0)
                                        {
                                            GUILayout.Label("", "textoTiendaBilletes");
                                            GUILayout.Label("" + interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][i], "letrasTiendaPeq");

                                        }
                                    }
                                    else
                                    {
                                        GUILayout.Label("    Nivel Requerido: " + interfazPrinc.nivelObjetos[ventanaTiendaActual][i], "letrasTiendaPeq");
                                        GUILayout.FlexibleSpace();
                                    }

                                    // Expiring items get a second row with the end date; that row
                                    // replaces the price row's horizontal group, so the closing
                                    // EndHorizontal below serves whichever row is open.
                                    if (interfazPrinc.fechaCaducidad[ventanaTiendaActual][i] != 0)
                                    {
                                        GUILayout.EndHorizontal();//text
                                        GUILayout.BeginHorizontal();

                                        string fechaCadu = "" + interfazPrinc.fechaCaducidad[ventanaTiendaActual][i];
                                        // Reads the expiry as yyMMdd text: characters 0-1 are the
                                        // year, 2-3 the month (1-12, used as month index minus
                                        // one) and 4-5 the day, printed as day, month name and
                                        // "20" plus year. It expects exactly six digits.
                                        GUILayout.Label(Traductor.traducir(new string[] { "Until", "Hasta el" }) + " " + (fechaCadu.Substring(4, 2) + Traductor.traducir(new string[] { " of ", " de " }) + mesesEnLetra[int.Parse(fechaCadu.Substring(2, 2)) - 1] + " 20" + fechaCadu.Substring(0, 2)), "letrasTiendaPeq");

                                    }

                                    GUILayout.EndHorizontal();
                                    GUILayout.EndVertical();

                                    GUILayout.EndHorizontal();
                                    GUILayout.EndVertical();
                                    objetosCargados++;
                                }
                            }

                        }
                        else
                        {
                            if (objetoVentanaComplementos == "ContenedorImposible")
                            {
                                // Item 0 has exactly one level, so this guard draws the category
                                // grid once even though this code is reached for every unmatched
                                // item.
                                if (i == 0)
                                {
                                    int contFil = 0;


                                    // Runs over the category textures and then goes on until the
                                    // row counter reaches three, padding the final row. Any index
                                    // whose name or texture lookup throws is drawn by the catch
                                    // block as an empty tile, so the grid keeps full rows.
                                    for (int h = 0; h < interfazPrinc.texturasComplementos.Length || contFil < 3; h++)
                                    {
                                        try
                                        {
                                            string nombreComplementoActual = nombresComplementos[h];

                                            if (contFil == 0)
                                            {
                                                GUILayout.BeginHorizontal();
                                            }
                                            GUILayout.BeginVertical();

                                            if (GUILayout.Button(interfazPrinc.texturasComplementos[h], "EstilosIconosTienda"))
                                            {
                                                // Choosing a tile stores the category name, which
                                                // becomes the Contains filter for room 0 items from
                                                // the next draw.
                                                objetoVentanaComplementos = nombreComplementoActual;
                                            }
                                            GUILayout.Label(nombreComplementoActual, "CampoComprarObjetoTitulo2");

                                            GUILayout.EndVertical();


                                            contFil++;
                                            if (contFil >= 3)
                                            {
                                                GUILayout.EndHorizontal();
                                                contFil = 0;

                                            }
                                        }
                                        catch
                                        {
                                            if (contFil == 0)
                                            {
                                                GUILayout.BeginHorizontal();
                                            }
                                            GUILayout.BeginVertical();

                                            GUILayout.Button(texturaVacia, "EstilosIconosTienda");
                                            GUILayout.Label("", "CampoComprarObjetoTitulo");

                                            GUILayout.EndVertical();

                                            contFil++;
                                        }
                                    }
                                    GUILayout.EndVertical();



                                }
                                // Counted for every unmatched room 0 item while no category is
                                // chosen, so the "no items" message is not shown over the grid.
                                objetosCargados++;
                            }
                        }

                    }
                }
            }
            try
            {
                // Shown when no item passed the filters, for example when every item of a one-time
                // room is owned or expired.
                if (objetosCargados == 0)
                {
                    GUILayout.Label(Traductor.traducir(new string[] { "There are 0 items on this shop!", "Ya no quedan objetos en esta seccion!" }), "letrasTienda");
                }
            }
            catch { }

        }

        GUILayout.EndScrollView();

        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }

    /// <summary>
    /// Inventory window: lists items the player already owns in room ventanaTiendaActual and acts
    /// on them according to interfazPrinc.salaActual; room 2 instead shows the mini-game launcher.
    /// Room 0 items are equipped, and room 6 items start the friend view or a dragon lookup.
    /// </summary>
    void ventanaAccesorios(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);

        int objetosCargados = 0;


        // Branch choice depends on the room on display (salaActual), while the listed items come
        // from ventanaTiendaActual.
        if (interfazPrinc.salaActual != 2)
        {
            for (int j = 0; j <= nivelMaximo; j++)
            {
                for (int i = 0; i < interfazPrinc.texturasObjetos[ventanaTiendaActual].Length; i++)
                {

                    if (interfazPrinc.nivelObjetos[ventanaTiendaActual][i] == j)
                    {
                        if (ventanaTiendaActual != 0 || interfazPrinc.objetosSala[ventanaTiendaActual][i].Contains(objetoVentanaComplementos))
                        {
                            // Only owned items, with a count of at least 1, are listed here.
                            if (interfazPrinc.compradosObjetos[ventanaTiendaActual][i] > 0)
                            {
                                GUILayout.BeginVertical();
                                GUILayout.BeginHorizontal();
                                if (GUILayout.Button(interfazPrinc.texturasObjetos[ventanaTiendaActual][i], "estiloImagenesTiendaResize", GUILayout.Width(100), GUILayout.Height(100)))
                                {
                                    if (interfazPrinc.salaActual == 0)
                                    {
                                        // Room 0 items toggle or replace equipped accessories
                                        // through EquiparObjetoSalon, which keeps one item
                                        // equipped per category.
                                        EquiparObjetoSalon(i, interfazPrinc.objetosSala[ventanaTiendaActual][i]);

                                    }
                                    if (interfazPrinc.salaActual == 6)
                                    {
                                        // Room 6 items act by index: 0 opens the friend search, 7
                                        // looks up the player's own dragon and 8 a random dragon;
                                        // other indexes do nothing on press.
                                        if (i == 0)
                                        {
                                            ventanaAnterior[navegadorVentanaActual] = ventanaActual;
                                            ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;

                                        	ventanaActual=(int) ventanas.amigosDragon;
                                        	navegadorVentanaActual++;
                                        }
                                        else if (i == 7)
                                        {
                                            ventanaAnterior[navegadorVentanaActual] = ventanaActual;
                                            ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;

                                            // Uses the player's saved "correo" value as the dragon
                                            // name; with -1 as item number HacerRegalo opens the
                                            // friend scene on success instead of sending a gift.
                                            nombreDragonBuscar = PlayerPrefs.GetString("correo");
                                            StartCoroutine(HacerRegalo(-1, 0, 0));
                                            navegadorVentanaActual++;
                                        }
                                        else if (i == 8)
                                        {
                                            ventanaAnterior[navegadorVentanaActual] = ventanaActual;
                                            ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;

                                            // This marker name makes HacerRegalo treat any numeric
                                            // server answer as a success and skip the not-found
                                            // message.
                                            nombreDragonBuscar = "AleatorioDelJuegoAleatorio1234";
                                            StartCoroutine(HacerRegalo(-1, 0, 0));
                                            navegadorVentanaActual++;
                                        }
                                    }

                                }

                                GUILayout.BeginVertical();
                                if (interfazPrinc.salaActual == 1 ||
                                        interfazPrinc.salaActual == 4)
                                {
                                    GUILayout.Label("  " + reemplazarNombre(interfazPrinc.objetosSala[ventanaTiendaActual][i]), "letrasTienda");
                                    GUILayout.Label("  Cantidad: " + interfazPrinc.compradosObjetos[ventanaTiendaActual][i], "letrasTiendaPeq");

                                }
                                else
                                {
                                    GUILayout.Label("  " + reemplazarNombre(interfazPrinc.objetosSala[ventanaTiendaActual][i]), "letrasTienda");
                                }

                                GUILayout.BeginHorizontal();
                                // Marks equipped room 0 items; the flag is read from
                                // equipadoObjetos, which EquiparObjetoSalon keeps in step with
                                // PlayerPrefs.
                                if (interfazPrinc.salaActual == 0 && interfazPrinc.equipadoObjetos[interfazPrinc.salaActual][i] == 1)
                                {
                                    GUILayout.Label(Traductor.traducir(new string[] { "  Equipped Item", "  Objeto Equipado" }), "letrasTiendaPeq");
                                }
                                if (interfazPrinc.salaActual == 6)
                                {
                                    GUILayout.Label("  " + interfazPrinc.descripcionObjetoSala[ventanaTiendaActual][i], "letrasTiendaPeq");
                                }
                                GUILayout.EndHorizontal();//text
                                GUILayout.EndVertical();

                                GUILayout.EndHorizontal();//image text

                                GUILayout.EndVertical();
                                objetosCargados++;
                            }

                        }
                        else
                        {
                            // Same category grid as in the shop: drawn once at item 0 while no
                            // category is chosen, with empty padding tiles.
                            if (objetoVentanaComplementos == "ContenedorImposible")
                            {
                                if (i == 0)
                                {
                                    int contFil = 0;


                                    for (int h = 0; h < interfazPrinc.texturasComplementos.Length || contFil < 3; h++)
                                    {
                                        try
                                        {
                                            string nombreComplementoActual = nombresComplementos[h];

                                            if (contFil == 0)
                                            {
                                                GUILayout.BeginHorizontal();
                                            }
                                            GUILayout.BeginVertical();

                                            if (GUILayout.Button(interfazPrinc.texturasComplementos[h], "EstilosIconosTienda"))
                                            {
                                                objetoVentanaComplementos = nombreComplementoActual;
                                            }
                                            GUILayout.Label(nombreComplementoActual, "CampoComprarObjetoTitulo2");

                                            GUILayout.EndVertical();


                                            contFil++;
                                            if (contFil >= 3)
                                            {
                                                GUILayout.EndHorizontal();
                                                contFil = 0;

                                            }
                                        }
                                        catch
                                        {
                                            if (contFil == 0)
                                            {
                                                GUILayout.BeginHorizontal();
                                            }
                                            GUILayout.BeginVertical();

                                            GUILayout.Button(texturaVacia, "EstilosIconosTienda");
                                            GUILayout.Label("", "CampoComprarObjetoTitulo");

                                            GUILayout.EndVertical();

                                            contFil++;
                                        }
                                    }
                                    GUILayout.EndVertical();



                                }
                                objetosCargados++;
                            }
                        }

                    }
                }
            }
        }
        else if (interfazPrinc.salaActual == 2)
        {
            GUILayout.BeginVertical();

            int contadorTotal = 0;
            // Mini-game icons three per row; a final partial row is padded with empty buttons so
            // icons keep their width. With 7 games the last row holds one icon and two blanks.
            for (int i = 0; i < juegosDisponibles.Length; i++)
            {
                if (contadorTotal == 0)
                {
                    GUILayout.BeginHorizontal();
                }
                if (GUILayout.Button(juegosDisponibles[i], "EstilosIconosTienda"))
                {
                    // Starting a game needs at least 5 energy; with less, the cansado help message
                    // is shown and nothing loads.
                    if (PlayerPrefs.GetInt("energiaDragon") >= 5)
                    {

                        if (i == 0)
                        {
                            // Starting the timer at 0.1 switches OnGUI to the loading image and
                            // makes it load nivelCargando once the timer passes 0.2.
                            tiempoCargando = 0.1f;
                            nivelCargando = "JumpGame";

                        }
                        else if (i == 1)
                        {
                            tiempoCargando = 0.1f;
                            nivelCargando = "esquivar";

                        }
                        else if (i == 2)
                        {
                            tiempoCargando = 0.1f;
                            nivelCargando = "Penaltis";
                        }
                        else if (i == 3)
                        {
                            tiempoCargando = 0.1f;
                            nivelCargando = "Baloncesto";
                        }
                        else if (i == 4)
                        {
                            tiempoCargando = 0.1f;
                            nivelCargando = "CaidaLibre";
                        }
                        else if (i == 5)
                        {
                            tiempoCargando = 0.1f;
                            nivelCargando = "pacDragon";
                        }
                        else if (i == 6)
                        {
                            tiempoCargando = 0.1f;
                            nivelCargando = "VueloDragon";
                        }
                    }
                    else
                    {
                        MensajesAyuda.mostrarMensaje((int)MensajesAyuda.mensajes.cansado, 4f);
                    }
                }
                contadorTotal++;
                if (contadorTotal >= 3)
                {
                    GUILayout.EndHorizontal();
                    contadorTotal = 0;
                }
                else
                {
                    if (i == juegosDisponibles.Length - 1)
                    {
                        if (contadorTotal == 1)
                        {
                            GUILayout.Button(texturaVacia, "EstilosIconosTienda");
                            GUILayout.Button(texturaVacia, "EstilosIconosTienda");
                        }
                        else if (contadorTotal == 2)
                        {
                            GUILayout.Button(texturaVacia, "EstilosIconosTienda");
                        }
                        GUILayout.EndHorizontal();
                    }
                }
                // Every game icon counts as an item, so the "nothing bought" message never shows
                // for room 2 when icons exist.
                objetosCargados++;
            }
            GUILayout.EndVertical();
        }
        try
        {
            // Shown when no owned item passed the filters in the current room.
            if (objetosCargados == 0)
            {
                GUILayout.Label(Traductor.traducir(new string[] { "Still have not bought Objects in this Section!", "Aun no has comprado Objetos en esta Seccion!" }), "letrasTienda");
            }
        }
        catch { }

        GUILayout.EndScrollView();

        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }

    /// <summary>
    /// Not-enough-money window: two buttons that push this window and open the gold or the bills
    /// package window, so back returns here.
    /// </summary>
    void noSuficienteDinero(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        GUILayout.Label(Traductor.traducir(new string[] { "You do not have enough money, get money:", "No tienes dinero suficiente, consigue dinero: " }), "CamposFormularioPequeno");
        GUILayout.Label("", "CamposFormularioPequeno");
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        if (GUILayout.Button(texturaDineroOro, "estiloImagenesTiendaResize"))
        {
            ventanaAnterior[navegadorVentanaActual] = ventanaActual;
            ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;

            navegadorVentanaActual++;
            ventanaActual = (int)ventanas.dineroOro;
        }
        GUILayout.BeginVertical();
        GUILayout.Label(Traductor.traducir(new string[] { "  Gold Coins!", "  Monedas de Oro!" }), "letrasTienda");
        GUILayout.BeginHorizontal();
        GUILayout.Label(Traductor.traducir(new string[] { "  Gold Coins!", "  Ricas Monedas de Oro" }), "letrasTiendaPeq");
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();

        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        if (GUILayout.Button(texturaDineroBilletes, "estiloImagenesTiendaResize"))
        {
            ventanaAnterior[navegadorVentanaActual] = ventanaActual;
            ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;


            navegadorVentanaActual++;
            ventanaActual = (int)ventanas.dineroBilletes;
        }
        GUILayout.BeginVertical();
        GUILayout.Label(Traductor.traducir(new string[] { "  Bills!", "  Billetes!" }), "letrasTienda");
        GUILayout.BeginHorizontal();
        GUILayout.Label(Traductor.traducir(new string[] { "  New Bills of Money!", "  Nuevos billetes de Dinero" }), "letrasTiendaPeq");
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();

        GUILayout.EndScrollView();

        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }
    /// <summary>
    /// Gold package list: one row per entry of cantidadesOro, each selling its product through
    /// ComprarPaquete, with the last purchase result shown at the top.
    /// </summary>
    void ventanaDineroOro(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        GUILayout.Label(estadoDeLaCompra, "CamposFormulariosFallado");
        GUILayout.Label("\n", "CamposFormulariosFallado");

        for (int i = 0; i < cantidadesOro.Length; i++)
        {
            GUILayout.BeginVertical();
            GUILayout.BeginHorizontal();
            if (GUILayout.Button(texturaDineroOro, "estiloImagenesTiendaResize"))
            {
                // Index i sells "producto.oro_" + (i + 1); the third row (i = 2) sells
                // "producto.oro_3" and credits 1000 gold on success.
                ComprarPaquete("producto.oro_" + (i + 1), "oroDragon", "OroComprado", cantidadesOro[i]);
            }
            GUILayout.BeginVertical();
            GUILayout.Label(Traductor.traducir(new string[] { "  " + cantidadesOro[i] + " Coins!", "  " + cantidadesOro[i] + " Monedas!" }), "letrasTienda");
            GUILayout.BeginHorizontal();
            // Savings label grows by 12 per row: the first row shows 0% and the seventh 72%. It is
            // a display value and does not take part in any price.
            GUILayout.Label(Traductor.traducir(new string[] { "  Save " + (i * 12) + "%", "  Ahorra un " + (i * 12) + "%" }), "letrasTiendaEsp");
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
        }

        GUILayout.EndScrollView();

        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }

    /// <summary>
    /// Read-only level view: the saved "correo" value, the current level, and experience against
    /// the dragon's requirement for the next level.
    /// </summary>
    void ventanaVerNivelActual(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);

        GUILayout.Label(PlayerPrefs.GetString("correo"), "CampoComprarObjetoTitulo");
        GUILayout.Label(Traductor.traducir(new string[] { "Level: ", "Nivel: " }) + PlayerPrefs.GetInt("nivelDragon"), "CampoComprarObjetoTitulo");
        GUILayout.Label(Traductor.traducir(new string[] { "Experience: ", "Experiencia: " }) + PlayerPrefs.GetInt("experienciaDragon") + " / " + dragon.requisitoSubirNivel, "letrasTienda");
        GUILayout.Label(Traductor.traducir(new string[] { "Leveling grant you many upgrades you can buy new items, visit new places, learn new and especially habilides you to play more.\n\nFor level up your dragon will have to play with, fun to her and spend time together .", "Subir de nivel te otorgara muchas mejoras, podras comprar objetos nuevos, visitar sitios nuevos, aprender habilides nuevas y sobre todo te divertiras mucho mas.\n\nPara subir de nivel deberas jugar con tu dragon, divertirte a su lado y pasar el tiempo juntos." }), "letrasTiendaPeq");

        GUILayout.EndScrollView();

        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }

    /// <summary>
    /// Level-up window: after the title, lists every item in every room whose required level equals
    /// the player's new level, with prices, as newly unlocked items.
    /// </summary>
    void ventanaSubidoNivel(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);

        GUILayout.Label(Traductor.traducir(new string[] { "¡Level up!", "¡Has subido de Nivel!" }), "CampoComprarObjetoTitulo");

        GUILayout.Label(Traductor.traducir(new string[] { "Congratulations, you are now level " + PlayerPrefs.GetInt("nivelDragon"), "Felicidades, has subido al nivel" + PlayerPrefs.GetInt("nivelDragon") }), "letrasTienda");
        GUILayout.Label(Traductor.traducir(new string[] { "Unlocked Items", "Objetos Desbloqueados" }), "letrasTiendaPeq");
        for (int i = 0; i < interfazPrinc.nombresSalas.Length; i++)
        {

            for (int index = 0; index < interfazPrinc.texturasObjetos[i].Length; index++)
            {
                // Matches only the exact current level, so items of skipped levels are not listed
                // when several levels are gained at once.
                if (interfazPrinc.nivelObjetos[i][index] == PlayerPrefs.GetInt("nivelDragon"))
                {
                    GUILayout.BeginVertical();
                    GUILayout.BeginHorizontal();
                    GUILayout.Label(interfazPrinc.texturasObjetos[i][index], "estiloImagenesTiendaResize", GUILayout.Width(100), GUILayout.Height(100));
                    GUILayout.BeginVertical();
                    GUILayout.Label("  " + reemplazarNombre(interfazPrinc.objetosSala[i][index]), "letrasTienda");
                    GUILayout.BeginHorizontal();
                    GUILayout.Label("", "textoTiendaOro");
                    GUILayout.Label("" + interfazPrinc.precioOroObjetos[i][index], "letrasTiendaPeq");
                    GUILayout.FlexibleSpace();

                    if (interfazPrinc.precioBilletesObjetos[i][index] > 0)
                    {
                        GUILayout.Label("", "textoTiendaBilletes");
                        GUILayout.Label("" + interfazPrinc.precioBilletesObjetos[i][index], "letrasTiendaPeq");

                    }
                    GUILayout.EndHorizontal();
                    GUILayout.EndVertical();

                    GUILayout.EndHorizontal();
                    GUILayout.EndVertical();
                }
            }



        }

        GUILayout.EndScrollView();

        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }
    /// <summary>
    /// Bills package list, built like the gold list from cantidadesBilletes and the
    /// "producto.billetes_" product ids.
    /// </summary>
    void ventanaDineroBilletes(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        GUILayout.Label(estadoDeLaCompra, "CamposFormulariosFallado");
        GUILayout.Label("\n", "CamposFormulariosFallado");
        for (int i = 0; i < cantidadesBilletes.Length; i++)
        {
            GUILayout.BeginVertical();
            GUILayout.BeginHorizontal();
            if (GUILayout.Button(texturaDineroBilletes, "estiloImagenesTiendaResize"))
            {
                ComprarPaquete("producto.billetes_" + (i + 1), "dineroDragon", "BilletesComprados", cantidadesBilletes[i]);
            }
            GUILayout.BeginVertical();
            GUILayout.Label(Traductor.traducir(new string[] { "  " + cantidadesBilletes[i] + " Bills!", "  " + cantidadesBilletes[i] + " Billetes!" }), "letrasTienda");
            GUILayout.BeginHorizontal();
            GUILayout.Label(Traductor.traducir(new string[] { "  Save " + (i * 12) + "%", "  Ahorra un " + (i * 12) + "%" }), "letrasTiendaEsp");
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
        }

        GUILayout.EndScrollView();

        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }

    /// <summary>
    /// Purchase confirm window for item numeroObjetoComprar in room ventanaTiendaActual: shows it,
    /// and its Buy button checks funds and level, charges, counts the item and pops back to the
    /// shop; Cancel only pops.
    /// </summary>
    void ventanaComprarObjeto(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);

        GUILayout.Label(reemplazarNombre(interfazPrinc.objetosSala[ventanaTiendaActual][numeroObjetoComprar]), "CampoComprarObjetoTitulo");
        GUILayout.Button(interfazPrinc.texturasObjetos[ventanaTiendaActual][numeroObjetoComprar], "estiloImagenesTiendaResizeComprar");
        GUILayout.Label(interfazPrinc.descripcionObjetoSala[ventanaTiendaActual][numeroObjetoComprar], "letrasTiendaPeq");

        GUILayout.Label(" ", "letrasTiendaPeq");

        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        if (PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][numeroObjetoComprar])
        {
            GUILayout.Label("", "textoTiendaOro");
            GUILayout.Label("" + interfazPrinc.precioOroObjetos[ventanaTiendaActual][numeroObjetoComprar], "letrasTiendaPeq");
            GUILayout.FlexibleSpace();

            if (interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][numeroObjetoComprar] > 0)
            {
                GUILayout.Label("", "textoTiendaBilletes");
                GUILayout.Label("" + interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][numeroObjetoComprar], "letrasTiendaPeq");

            }
        }
        else
        {
            GUILayout.Label("    Nivel Requerido: " + interfazPrinc.nivelObjetos[ventanaTiendaActual][numeroObjetoComprar], "letrasTiendaPeq");
            GUILayout.FlexibleSpace();
        }
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        if (GUILayout.Button(Traductor.traducir(new string[] { "Buy Item", "Comprar" }), "CampoComprarObjetoTitulo"))
        {
            // Funds and level are checked again here, since the shop opens this window for any
            // item regardless of money.
            if (PlayerPrefs.GetInt("oroDragon") >= interfazPrinc.precioOroObjetos[ventanaTiendaActual][numeroObjetoComprar] && PlayerPrefs.GetInt("dineroDragon") >= interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][numeroObjetoComprar] && PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][numeroObjetoComprar])
            {
                // Room 5 item 0 is charged but never counted as owned, which keeps it buyable in
                // the shop again and again.
                if (ventanaTiendaActual == 5 && numeroObjetoComprar != 0 || ventanaTiendaActual != 5)
                {
                    interfazPrinc.compradosObjetos[ventanaTiendaActual][numeroObjetoComprar] += 1;
                    PlayerPrefs.SetInt("CompradosCodigo" + ventanaTiendaActual + "" + numeroObjetoComprar, PlayerPrefs.GetInt("CompradosCodigo" + ventanaTiendaActual + "" + numeroObjetoComprar) + 1);
                }
                // Both prices are taken from the saved balances; a price of 0 leaves that balance
                // unchanged.
                PlayerPrefs.SetInt("oroDragon", PlayerPrefs.GetInt("oroDragon") - interfazPrinc.precioOroObjetos[ventanaTiendaActual][numeroObjetoComprar]);
                PlayerPrefs.SetInt("dineroDragon", PlayerPrefs.GetInt("dineroDragon") - interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][numeroObjetoComprar]);
                if (navegadorVentanaActual > 0)
                {
                    navegadorVentanaActual--;
                }
                // Pops the back-stack, returning to the shop list that opened this window.
                ventanaActual = ventanaAnterior[navegadorVentanaActual];
                ventanaTiendaActual = ventanaTiendaAnterior[navegadorVentanaActual];
                // Uses the restored room, which is the room the item was bought from, so a
                // purchase in the room on display becomes its selected item.
                if (interfazPrinc.salaActual == ventanaTiendaActual)
                {
                    interfazPrinc.objetoSeleccionado = numeroObjetoComprar;
                }

                // Room 5 item 0 grants 100 experience on each purchase instead of an owned count.
                if (ventanaTiendaActual == 5 && numeroObjetoComprar == 0)
                {
                    PlayerPrefs.SetInt("experienciaDragon", PlayerPrefs.GetInt("experienciaDragon") + 100);

                }
            }
            else if (PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][numeroObjetoComprar])
            {
                ventanaAnterior[navegadorVentanaActual] = ventanaActual;
                ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;


                navegadorVentanaActual++;
                ventanaActual = (int)ventanas.noSuficienteDinero;
            }
        }
        if (GUILayout.Button(Traductor.traducir(new string[] { "Cancel", "Cancelar" }), "CampoComprarObjetoTitulo"))
        {
            if (navegadorVentanaActual > 0)
            {
                navegadorVentanaActual--;
            }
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
    /// Gift window for room 6 items. Items 0 to 2 have no name field or price and show a Follow
    /// button instead; the others take a dragon name and, when affordable, send the gift through
    /// HacerRegalo, which charges only on a server success.
    /// </summary>
    void ventanaComprarRegalos(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);

        GUILayout.Label(reemplazarNombre(interfazPrinc.objetosSala[ventanaTiendaActual][numeroObjetoComprar]), "CampoComprarObjetoTitulo");
        GUILayout.Button(interfazPrinc.texturasObjetos[ventanaTiendaActual][numeroObjetoComprar], "estiloImagenesTiendaResizeComprar");
        GUILayout.Label(interfazPrinc.descripcionObjetoSala[ventanaTiendaActual][numeroObjetoComprar], "letrasTiendaPeq");
        GUILayout.Label(estadoRegalarObjeto, "CamposFormulariosFallado");

        GUILayout.Label(" ", "letrasTiendaPeq");
        // Items 0, 1 and 2 skip the name field; the same test is repeated for the price row and
        // the action buttons.
        if (numeroObjetoComprar != 0 && numeroObjetoComprar != 1 && numeroObjetoComprar != 2)
        {
            GUILayout.Label(Traductor.traducir(new string[] { "Dragon Name: ", "Nombre del Dragon: " }), "letrasTiendaPeq");
            // TextArea with a 25-character limit; the typed name is kept in nombreDragonBuscar
            // between draws.
            nombreDragonBuscar = GUILayout.TextArea(nombreDragonBuscar, 25, "CamposFormulariosIntroducir");
            GUILayout.Label(" ", "letrasTiendaPeq");
        }

        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        if (numeroObjetoComprar != 0 && numeroObjetoComprar != 1 && numeroObjetoComprar != 2)
        {
            if (PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][numeroObjetoComprar])
            {
                GUILayout.Label("", "textoTiendaOro");
                GUILayout.Label("" + interfazPrinc.precioOroObjetos[ventanaTiendaActual][numeroObjetoComprar], "letrasTiendaPeq");
                GUILayout.FlexibleSpace();

                if (interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][numeroObjetoComprar] > 0)
                {
                    GUILayout.Label("", "textoTiendaBilletes");
                    GUILayout.Label("" + interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][numeroObjetoComprar], "letrasTiendaPeq");

                }
            }
            else
            {
                GUILayout.Label("    Nivel Requerido: " + interfazPrinc.nivelObjetos[ventanaTiendaActual][numeroObjetoComprar], "letrasTiendaPeq");
                GUILayout.FlexibleSpace();
            }
        }
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        if (numeroObjetoComprar != 0 && numeroObjetoComprar != 1 && numeroObjetoComprar != 2)
        {
            if (GUILayout.Button(Traductor.traducir(new string[] { "Award", "Regalar" }), "CampoComprarObjetoTitulo"))
            {
                if (PlayerPrefs.GetInt("oroDragon") >= interfazPrinc.precioOroObjetos[ventanaTiendaActual][numeroObjetoComprar] && PlayerPrefs.GetInt("dineroDragon") >= interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][numeroObjetoComprar] && PlayerPrefs.GetInt("nivelDragon") >= interfazPrinc.nivelObjetos[ventanaTiendaActual][numeroObjetoComprar])
                {
                    estadoRegalarObjeto = Traductor.traducir(new string[] { "Looking for Dragon ...", "Buscando Dragon..." });
                    // Prices are passed in rather than read again later, because HacerRegalo
                    // subtracts them only after the server confirms, when the window state may
                    // have changed.
                    StartCoroutine(HacerRegalo(numeroObjetoComprar, interfazPrinc.precioOroObjetos[ventanaTiendaActual][numeroObjetoComprar], interfazPrinc.precioBilletesObjetos[ventanaTiendaActual][numeroObjetoComprar]));
                }
            }
        }
        else
        {
            if (GUILayout.Button(Traductor.traducir(new string[] { "Follow", "Seguir" }), "CampoComprarObjetoTitulo"))
            {
                // Item 1 opens an external page; the 100 gold reward is paid only the first time,
                // guarded by the saved "FacebookLike" flag.
                if (numeroObjetoComprar == 1)
                {
                    Application.OpenURL("https://www.facebook.com/mascotadragon");
                    if (PlayerPrefs.GetInt("FacebookLike") == 0)
                    {
                        PlayerPrefs.SetInt("oroDragon", PlayerPrefs.GetInt("oroDragon") + 100);
                        PlayerPrefs.SetInt("FacebookLike", 1);
                    }
                }
                // Item 2 works the same way with its own page and the "TwiterLike" flag; item 0
                // has no action on Follow.
                if (numeroObjetoComprar == 2)
                {
                    Application.OpenURL("https://twitter.com/mascotadragon");
                    if (PlayerPrefs.GetInt("TwiterLike") == 0)
                    {
                        PlayerPrefs.SetInt("oroDragon", PlayerPrefs.GetInt("oroDragon") + 100);
                        PlayerPrefs.SetInt("TwiterLike", 1);
                    }
                }
            }
        }
        if (GUILayout.Button(Traductor.traducir(new string[] { "Cancel", "Cancelar" }), "CampoComprarObjetoTitulo"))
        {
            if (navegadorVentanaActual > 0)
            {
                navegadorVentanaActual--;
            }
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
    /// Dead-dragon window: one revive item whose gold price grows with the saved death count;
    /// paying clears the death flags, refills the three stats to 100 and sets the dragon to revive.
    /// </summary>
    void ventanaDragonMuerto(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);

        GUILayout.Label(Traductor.traducir(new string[] { "Your little dragon is dead...\n\nYou did you care enough, and now you'll have to resurrect using the object that we offer.\n\nYou will be another way to get your dragon...\n",
            "Tu Pequeño dragon ha muerto...\n\nNo lo has cuidado lo suficiente, y ahora tendras que resucitarlo utilizando el objeto que le ofrecemos.\n\nNo habra otra forma de recuperar tu dragoncito...\n" }), "CamposFormularioPequeno");

        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        if (GUILayout.Button(texturaPiedraRenacer, "estiloImagenesTiendaResize", GUILayout.Width(100), GUILayout.Height(100)))
        {


            // Price is 100 gold per recorded death, so after 3 deaths the revive costs 300. With a
            // count of 0 the price is 0 and the revive is free.
            if (PlayerPrefs.GetInt("oroDragon") >= PlayerPrefs.GetInt("vecesMuerto") * 100)
            {
                PlayerPrefs.SetInt("oroDragon", PlayerPrefs.GetInt("oroDragon") - (PlayerPrefs.GetInt("vecesMuerto") * 100));

                PlayerPrefs.SetInt("HaEmpezadoMorir", 0);
                PlayerPrefs.SetInt("YaSeHaMuerto", 0);
                PlayerPrefs.SetInt("contadorMuerte", 0);
                // Closing the window directly, without the back-stack, since this window has no
                // close button.
                ventanaActual = 0;
                dragon.dragonMuerto = false;

                PlayerPrefs.SetInt("felicidadDragon", 100);
                PlayerPrefs.SetInt("energiaDragon", 100);
                PlayerPrefs.SetInt("hambreDragon", 100);

                // Sets the dragon's state to revivir in the same press, together with the cleared
                // flags and full stats.
                dragon.estadoActual = (int)Dragon.estado.revivir;
            }
            else
            {
                // Without enough gold the money window is pushed, so backing out of it returns to
                // this window.
                ventanaAnterior[navegadorVentanaActual] = ventanaActual;
                ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;


                navegadorVentanaActual++;
                ventanaActual = (int)ventanas.noSuficienteDinero;
            }
        }
        GUILayout.BeginVertical();
        GUILayout.Label("  Piedra Revivir", "letrasTienda");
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
    /// Rating prompt: static text and a button that opens the app's store page.
    /// </summary>
    void ventanaComentarAplicacion(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);

        GUILayout.Label(Traductor.traducir(new string[] { "Rate the App", "Puntua la App" }), "CampoComprarObjetoTitulo");
        GUILayout.Label(Traductor.traducir(new string[] { "Do you like playing with your Dragon? Rate the application and let him know to others.", "¿Te esta gustando jugar con tu Dragoncito? Puntua la aplicacion y hazselo saber a otros usuarios." }), "letrasTienda");
        GUILayout.Label(Traductor.traducir(new string[] { "Scoring the application help us to let us know and others do know how good this application discloses our application, it would be greatly appreciated!", "Puntuando la aplicacion nos ayudas a darnos a conocer y le haces saber a otros usuarios lo buena que es esta aplicacion, da a conocer nuestra aplicacion, se lo agradeceremos mucho!" }), "letrasTiendaPeq");
        GUILayout.Label(" ", "letrasTiendaPeq");
        if (GUILayout.Button(Traductor.traducir(new string[] { "Rate It!", "Puntuar!" }), "CampoComprarObjetoTitulo"))
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dragonvirtual");
        }

        GUILayout.EndScrollView();

        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }
    /// <summary>
    /// Update prompt with the same layout as the rating prompt, opening the same store page.
    /// </summary>
    void ventanaActualizarAplicacion(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);

        GUILayout.Label(Traductor.traducir(new string[] { "Upgrade App", "Actualiza la App" }), "CampoComprarObjetoTitulo");
        GUILayout.Label(Traductor.traducir(new string[] { "It has released a new version of the Application.", "Se ha publicado una nueva version de la Aplicacion." }), "letrasTienda");
        GUILayout.Label(Traductor.traducir(new string[] { "Do not miss the new upgrade enhancements of the application, you can be losing you objects, interesting improvements, new mini-games and much more, download and update!", "No te pierdas las mejoras de la nueva actualizacion de la aplicacion, puedes estar perdiendote objetos, mejoras interesantes, nuevos minijuegos y mucho mas, descargate ya la actualizacion!" }), "letrasTiendaPeq");
        GUILayout.Label(" ", "letrasTiendaPeq");
        if (GUILayout.Button(Traductor.traducir(new string[] { "Upgrade", "Actualizar" }), "CampoComprarObjetoTitulo"))
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dragonvirtual");
        }

        GUILayout.EndScrollView();

        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }

    /// <summary>
    /// Gift receipt window: parses ventanaRegalosTexto into "name-amount" entries, shows an item
    /// picture and name when the name encodes a room and item index, or the gold or bills picture
    /// for those keys, and the amount under each.
    /// </summary>
    void ventanaRecibirRegalo(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        GUILayout.Label(Traductor.traducir(new string[] { "You received gifts!", "Has recibido Regalos!" }), "CampoComprarObjetoTitulo");
        GUILayout.Label(Traductor.traducir(new string[] { "The large community of Dragons has presented the following gifts.", "La gran comunidad de Dragones te ha regalado los siguientes obsequios." }), "letrasTienda");


        // Entries are separated by '|'; an empty string still gives one empty entry, which fails
        // to parse and is logged instead of drawn.
        string[] regalosJuego = ventanaRegalosTexto.Split('|');

        for (int i = 0; i < regalosJuego.Length; i++)
        {
            GUILayout.BeginVertical();
            GUILayout.BeginHorizontal();
            try
            {
                // Each entry is "name-amount"; an entry without '-' throws on index 1 and the
                // outer catch logs it.
                string[] regalitosJuego = regalosJuego[i].Split('-');
                string nombreRegalito = regalitosJuego[0];
                string numeroRegalito = regalitosJuego[1];
                int numeroEnteroRegalito = 0;
                try
                {
                    // The item index is read from character 16 on, trying three, then two, then
                    // one digit; a name whose characters 16 to 18 are "045" gives 45, while a name
                    // ending after "45" fails the three-digit read and gives 45 from two digits.
                    // With no digits there it falls back to 0.
                    numeroEnteroRegalito = int.Parse(nombreRegalito.Substring(16, 3));
                }
                catch
                {
                    try
                    {
                        numeroEnteroRegalito = int.Parse(nombreRegalito.Substring(16, 2));
                    }
                    catch
                    {
                        try
                        {
                            numeroEnteroRegalito = int.Parse(nombreRegalito.Substring(16, 1));
                        }
                        catch
                        {
                            numeroEnteroRegalito = 0;
                        }
                    }
                }
                try
                {
                    // Character 15 gives the room index. If it is not a digit or the indexes are
                    // out of range, the catch below checks for the currency keys instead.
                    GUILayout.Label(interfazPrinc.texturasObjetos[int.Parse(nombreRegalito.Substring(15, 1))][numeroEnteroRegalito], "estiloImagenesTiendaResize", GUILayout.Width(100), GUILayout.Height(100));
                    GUILayout.BeginVertical();
                    try
                    {
                        GUILayout.Label("  " + reemplazarNombre(interfazPrinc.objetosSala[int.Parse(nombreRegalito.Substring(15, 1))][numeroEnteroRegalito]), "letrasTienda");
                    }
                    catch
                    {
                        GUILayout.Label(nombreRegalito, "letrasTienda");
                    }
                }
                catch
                {
                    // Names with no room and item index are currency gifts: "oroDragon" for gold
                    // and "dineroDragon" for bills.
                    if (nombreRegalito == "oroDragon")
                    {
                        GUILayout.Label(texturaDineroOro, "estiloImagenesTiendaResize", GUILayout.Width(100), GUILayout.Height(100));
                        GUILayout.BeginVertical();
                        GUILayout.Label("  Oro Dragon", "letrasTienda");
                    }
                    else if (nombreRegalito == "dineroDragon")
                    {
                        GUILayout.Label(texturaDineroBilletes, "estiloImagenesTiendaResize", GUILayout.Width(100), GUILayout.Height(100));
                        GUILayout.BeginVertical();
                        GUILayout.Label("  Billetes Dragon", "letrasTienda");
                    }
                }
                GUILayout.Label("    Cantidad: " + numeroRegalito, "letrasTiendaPeq");
                GUILayout.EndVertical();

            }

            catch
            {
                Debug.Log("No se ha podido ejecutar Regalo: " + regalosJuego[i]);
            }

            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
        }

        GUILayout.EndScrollView();

        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }

    /// <summary>
    /// Friend search window: takes a dragon name and starts HacerRegalo with item -1, which on
    /// success saves the name and loads the friend scene.
    /// </summary>
    void ventanaAmigosDragon(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        GUILayout.Label(Traductor.traducir(new string[] { "Dragon Friends", "Dragones Amigos" }), "CampoComprarObjetoTitulo");
        GUILayout.Label(Traductor.traducir(new string[] { "From here you can see other dragons friends, compare yourself to them and see which dragon is the best! That dragon is the nicest and which is better care.", "Desde aqui podras ver a otros dragones amigos, compararte con ellos y ver que dragon es el mejor! Que dragon es el mas bonito y cual esta mejor cuidado." }), "letrasTiendaPeq");
        GUILayout.Label(" ", "letrasTiendaPeq");
        GUILayout.Label(estadoRegalarObjeto, "CamposFormulariosFallado");

        GUILayout.Label(" ", "letrasTiendaPeq");

        GUILayout.Label(Traductor.traducir(new string[] { "Dragon Name: ", "Nombre del Dragon: " }), "letrasTiendaPeq");
        nombreDragonBuscar = GUILayout.TextArea(nombreDragonBuscar, 25, "CamposFormulariosIntroducir");
        GUILayout.Label(" ", "letrasTiendaPeq");

        if (GUILayout.Button(Traductor.traducir(new string[] { "See Dragon!", "Ver Dragon!" }), "CampoComprarObjetoTitulo"))
        {
            // Prevents starting a new lookup while a scene load is already timing.
            if (tiempoCargando == 0f)
            {
                estadoRegalarObjeto = Traductor.traducir(new string[] { "Looking for Dragon ...", "Buscando Dragon..." });
                StartCoroutine(HacerRegalo(-1, 0, 0));
            }
        }

        GUILayout.EndScrollView();

        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }

    /// <summary>
    /// Generic message window whose title and body come from the public fields set before opening
    /// it.
    /// </summary>
    void ventanaTextoVariable(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        GUILayout.Label(tituloVentanaVariable, "CampoComprarObjetoTitulo");
        GUILayout.Label(" ", "letrasTiendaPeq");
        GUILayout.Label(textoVentanaVariable, "letrasTiendaPeq");


        GUILayout.EndScrollView();

        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }

    /// <summary>
    /// Blocked-account notice; OnGUI hides the close button for this window, so it stays open once
    /// shown.
    /// </summary>
    void ventanaCuentaBloqueada(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        GUILayout.Label(Traductor.traducir(new string[] { "Your account has been Locked", "Su Cuenta ha sido Bloqueada" }), "CampoComprarObjetoTitulo");
        GUILayout.Label(" ", "letrasTiendaPeq");
        GUILayout.Label(Traductor.traducir(new string[] { "For reasons that we can not here enter your account has been blocked completely, if you want more information and reclaim your account can write to soporte@mascotadragon.example and our technical team will review your case.", "Debido a su comportamiento y por razones que aqui no le podemos especificar su cuenta ha sido bloqueada totalmente, si quiere mas informacion y recuperar su cuenta puede escribirnos a soporte@mascotadragon.example y nuestro equipo tecnico revisara su caso." }), "letrasTiendaPeq");

        GUILayout.EndScrollView();

        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }

    /// <summary>
    /// Entry point for buying currency: two buttons that push this window and open the gold or
    /// bills package list.
    /// </summary>
    void ventanaComprarCoins(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        GUILayout.Label(Traductor.traducir(new string[] { "Buy\nCoins & Bills", "Compra\nMonedas y Billetes" }), "CampoComprarObjetoTitulo");
        GUILayout.Label("", "CamposFormularioPequeno");
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        if (GUILayout.Button(texturaDineroOro, "estiloImagenesTiendaResize"))
        {
            ventanaAnterior[navegadorVentanaActual] = ventanaActual;
            ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;


            navegadorVentanaActual++;
            ventanaActual = (int)ventanas.dineroOro;
        }
        GUILayout.BeginVertical();
        GUILayout.Label(Traductor.traducir(new string[] { "  Gold Coins!", "  Monedas de Oro!" }), "letrasTienda");
        GUILayout.BeginHorizontal();
        GUILayout.Label(Traductor.traducir(new string[] { "  Gold Coins!", "  Ricas Monedas de Oro" }), "letrasTiendaPeq");
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();

        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        if (GUILayout.Button(texturaDineroBilletes, "estiloImagenesTiendaResize"))
        {
            ventanaAnterior[navegadorVentanaActual] = ventanaActual;
            ventanaTiendaAnterior[navegadorVentanaActual] = ventanaTiendaActual;


            navegadorVentanaActual++;
            ventanaActual = (int)ventanas.dineroBilletes;
        }
        GUILayout.BeginVertical();
        GUILayout.Label(Traductor.traducir(new string[] { "  Bills!", "  Billetes!" }), "letrasTienda");
        GUILayout.BeginHorizontal();
        GUILayout.Label(Traductor.traducir(new string[] { "  New Bills of Money!", "  Nuevos billetes de Dinero" }), "letrasTiendaPeq");
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();

        GUILayout.EndScrollView();

        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }


    // ######################################
    // ######################################
    // ACCIONES BOTONES
    // ######################################
    // ######################################
    //Compra un paquete de dinero por la tienda; solo se suma si la compra se ha pagado.
    void ComprarPaquete(string producto, string clave, string claveComprado, int cantidad)
    {
        // Credit happens only when BuyProduct returns true; the amount goes to the spendable
        // balance key and to a separate running total of bought currency. Buying package 2 of
        // bills adds 350 to both "dineroDragon" and "BilletesComprados".
        if (BuyProduct(producto))
        {
            PlayerPrefs.SetInt(clave, PlayerPrefs.GetInt(clave) + cantidad);
            PlayerPrefs.SetInt(claveComprado, PlayerPrefs.GetInt(claveComprado) + cantidad);
            estadoDeLaCompra = Traductor.traducir(new string[] { "Bought: " + cantidad, "Comprado: " + cantidad });
        }
        else
        {
            estadoDeLaCompra = Traductor.traducir(new string[] { "The purchase was not completed.", "La compra no se ha completado." });
        }
    }

    /// <summary>
    /// Public entry to show the first-run window; it sets the window directly without pushing onto
    /// the back-stack.
    /// </summary>
    public void VentanaNacer()
    {
        ventanaActual = (int)ventanas.Nacer;
    }
    /// <summary>
    /// Turns finger drags into steps of 35 units on the shared scroll offset, since the GUI scroll
    /// views do not follow touches by themselves. A move must exceed 3 pixels from the last anchor,
    /// and the first moved event of a drag only sets the anchor.
    /// </summary>
    void ControlVentana()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Moved)
            {
                int distancia = 3;
                int cantidadSubir = 35;
                float tiempoScroll = 0.05f;

                // Finger moving right lowers the horizontal offset and moving left raises it, so
                // content follows the finger. The anchor moves in both cases, so each step needs
                // another 3 pixels.
                if (posTouchX < touch.position.x - distancia)
                {
                    if (tiempoTouch > tiempoScroll)
                    {
                        scrollPosition.x -= cantidadSubir;
                    }
                    posTouchX = touch.position.x;
                }
                else if (posTouchX > touch.position.x + distancia)
                {
                    if (tiempoTouch > tiempoScroll)
                    {
                        scrollPosition.x += cantidadSubir;
                    }
                    posTouchX = touch.position.x;
                }
                // Touch y grows upwards while GUI y grows downwards, so a finger moving up raises
                // the offset by 35 units, scrolling the content up along with it.
                if (posTouchY < touch.position.y - distancia)
                {
                    if (tiempoTouch > tiempoScroll)
                    {
                        scrollPosition.y += cantidadSubir;
                    }
                    posTouchY = touch.position.y;
                }
                else if (posTouchY > touch.position.y + distancia)
                {
                    if (tiempoTouch > tiempoScroll)
                    {
                        scrollPosition.y -= cantidadSubir;
                    }
                    posTouchY = touch.position.y;
                }
                // One count per moved event, so after the first moved event tiempoTouch is 1 and
                // every later one passes the 0.05 check.
                tiempoTouch += 1f;
            }
            else
            {
                // Any phase other than Moved resets the counter, so a drag that pauses with a
                // stationary finger skips its next moved step too.
                tiempoTouch = 0f;
            }
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                tiempoTouch = 0f;
            }

        }
    }

    /// <summary>
    /// Equips room 0 item nuevoObjeto while keeping one item per category: the category is found by
    /// the name containing a Spanish or English tag, and matching equipped items are unequipped in
    /// memory and in PlayerPrefs. Head or horns, face, extras and decor act as toggles (pressing
    /// the equipped item removes it), while eyes, body, wings and base always end equipped.
    /// </summary>
    void EquiparObjetoSalon(int nuevoObjeto, string nuevoObjetoNombre)
    {
        bool puedeEquipar = true;
        for (int i = 0; i < interfazPrinc.equipadoObjetos[0].Length; i++)
        {
            // The else-if order decides the category, so a name holding both an eyes tag and a
            // later tag is treated as eyes.
            if (nuevoObjetoNombre.Contains("Ojos") || nuevoObjetoNombre.Contains("Eyes"))
            {
                if (interfazPrinc.objetosSala[0][i].Contains("Ojos") || interfazPrinc.objetosSala[0][i].Contains("Eyes"))
                {
                    // Clears every equipped eyes item, the pressed one included; puedeEquipar
                    // stays true, so the pressed item is equipped again after the loop.
                    if (interfazPrinc.equipadoObjetos[0][i] == 1)
                    {
                        interfazPrinc.equipadoObjetos[0][i] = 0;
                        PlayerPrefs.SetInt("EquipadoObjetos" + 0 + "" + i, 0);
                    }
                }
            }
            else if (nuevoObjetoNombre.Contains("Cuerpo") || nuevoObjetoNombre.Contains("Body"))
            {
                if (interfazPrinc.objetosSala[0][i].Contains("Cuerpo") || interfazPrinc.objetosSala[0][i].Contains("Body"))
                {
                    if (interfazPrinc.equipadoObjetos[0][i] == 1)
                    {
                        interfazPrinc.equipadoObjetos[0][i] = 0;
                        PlayerPrefs.SetInt("EquipadoObjetos" + 0 + "" + i, 0);
                    }
                }
            }
            else if (nuevoObjetoNombre.Contains("Cabeza") || nuevoObjetoNombre.Contains("Head") || nuevoObjetoNombre.Contains("Horns") || nuevoObjetoNombre.Contains("Cuernos"))
            {
                // When the pressed item is not equipped, any equipped item of the same slot is
                // removed and objetosEquipados is told about both tag pairs before the change.
                if (interfazPrinc.equipadoObjetos[0][nuevoObjeto] == 0)
                {
                    if (interfazPrinc.objetosSala[0][i].Contains("Cabeza") || interfazPrinc.objetosSala[0][i].Contains("Head") || interfazPrinc.objetosSala[0][i].Contains("Horns") || interfazPrinc.objetosSala[0][i].Contains("Cuernos"))
                    {
                        if (interfazPrinc.equipadoObjetos[0][i] == 1)
                        {
                            if (nuevoObjetoNombre.Contains("Cabeza") || nuevoObjetoNombre.Contains("Head") || nuevoObjetoNombre.Contains("Horns") || nuevoObjetoNombre.Contains("Cuernos"))
                            {
                                objetosEquipados.CompararObjetos("Cabeza", "Head");
                                objetosEquipados.CompararObjetos("Horns", "Cuernos");
                            }
                            interfazPrinc.equipadoObjetos[0][i] = 0;
                            PlayerPrefs.SetInt("EquipadoObjetos" + 0 + "" + i, 0);
                        }
                    }
                }
                else
                {
                    if (interfazPrinc.objetosSala[0][nuevoObjeto].Contains("Cabeza") || interfazPrinc.objetosSala[0][nuevoObjeto].Contains("Head") || interfazPrinc.objetosSala[0][nuevoObjeto].Contains("Horns") || interfazPrinc.objetosSala[0][nuevoObjeto].Contains("Cuernos"))
                    {
                        if (interfazPrinc.equipadoObjetos[0][nuevoObjeto] == 1)
                        {
                            if (nuevoObjetoNombre.Contains("Cabeza") || nuevoObjetoNombre.Contains("Head") || nuevoObjetoNombre.Contains("Horns") || nuevoObjetoNombre.Contains("Cuernos"))
                            {
                                objetosEquipados.CompararObjetos("Cabeza", "Head");
                                objetosEquipados.CompararObjetos("Horns", "Cuernos");
                            }
                            interfazPrinc.equipadoObjetos[0][nuevoObjeto] = 0;
                            PlayerPrefs.SetInt("EquipadoObjetos" + 0 + "" + nuevoObjeto, 0);
                        }
                    }
                    puedeEquipar = false;
                }
            }
            else if (nuevoObjetoNombre.Contains("Cara") || nuevoObjetoNombre.Contains("Face"))
            {
                if (interfazPrinc.equipadoObjetos[0][nuevoObjeto] == 0)
                {
                    if (interfazPrinc.objetosSala[0][i].Contains("Cara") || interfazPrinc.objetosSala[0][i].Contains("Face"))
                    {
                        if (interfazPrinc.equipadoObjetos[0][i] == 1)
                        {
                            if (nuevoObjetoNombre.Contains("Cara") || nuevoObjetoNombre.Contains("Face"))
                            {
                                objetosEquipados.CompararObjetos("Cara", "Face");
                            }
                            interfazPrinc.equipadoObjetos[0][i] = 0;
                            PlayerPrefs.SetInt("EquipadoObjetos" + 0 + "" + i, 0);
                        }
                    }
                }
                else
                {
                    if (interfazPrinc.objetosSala[0][nuevoObjeto].Contains("Cara") || interfazPrinc.objetosSala[0][nuevoObjeto].Contains("Face"))
                    {
                        if (interfazPrinc.equipadoObjetos[0][nuevoObjeto] == 1)
                        {
                            if (nuevoObjetoNombre.Contains("Cara") || nuevoObjetoNombre.Contains("Face"))
                            {
                                objetosEquipados.CompararObjetos("Cara", "Face");
                            }
                            interfazPrinc.equipadoObjetos[0][nuevoObjeto] = 0;
                            PlayerPrefs.SetInt("EquipadoObjetos" + 0 + "" + nuevoObjeto, 0);
                        }
                    }
                    puedeEquipar = false;
                }
            }
            else if (nuevoObjetoNombre.Contains("Alas") || nuevoObjetoNombre.Contains("Wings"))
            {
                // Wings only replace: with the pressed item already equipped nothing changes, and
                // it stays equipped after the loop.
                if (interfazPrinc.equipadoObjetos[0][nuevoObjeto] == 0)
                {
                    if (interfazPrinc.objetosSala[0][i].Contains("Alas") || interfazPrinc.objetosSala[0][i].Contains("Wings"))
                    {
                        if (interfazPrinc.equipadoObjetos[0][i] == 1)
                        {
                            if (nuevoObjetoNombre.Contains("Alas") || nuevoObjetoNombre.Contains("Wings"))
                            {
                                objetosEquipados.CompararObjetos("Alas", "Wings");
                            }
                            interfazPrinc.equipadoObjetos[0][i] = 0;
                            PlayerPrefs.SetInt("EquipadoObjetos" + 0 + "" + i, 0);
                        }
                    }
                }
            }
            else if (nuevoObjetoNombre.Contains("Extras"))
            {
                if (interfazPrinc.equipadoObjetos[0][nuevoObjeto] == 0)
                {
                    if (interfazPrinc.objetosSala[0][i].Contains("Extras"))
                    {
                        if (interfazPrinc.equipadoObjetos[0][i] == 1)
                        {
                            if (nuevoObjetoNombre.Contains("Extras"))
                            {
                                objetosEquipados.CompararObjetos("Extras", "Extras");
                            }
                            interfazPrinc.equipadoObjetos[0][i] = 0;
                            PlayerPrefs.SetInt("EquipadoObjetos" + 0 + "" + i, 0);
                        }
                    }
                }
                else
                {
                    if (interfazPrinc.objetosSala[0][nuevoObjeto].Contains("Extras"))
                    {
                        if (interfazPrinc.equipadoObjetos[0][nuevoObjeto] == 1)
                        {
                            if (nuevoObjetoNombre.Contains("Extras"))
                            {
                                objetosEquipados.CompararObjetos("Extras", "Extras");
                            }
                            interfazPrinc.equipadoObjetos[0][nuevoObjeto] = 0;
                            PlayerPrefs.SetInt("EquipadoObjetos" + 0 + "" + nuevoObjeto, 0);
                        }
                    }
                    puedeEquipar = false;
                }
            }
            else if (nuevoObjetoNombre.Contains("Decor"))
            {
                if (interfazPrinc.equipadoObjetos[0][nuevoObjeto] == 0)
                {
                    if (interfazPrinc.objetosSala[0][i].Contains("Decor"))
                    {
                        if (interfazPrinc.equipadoObjetos[0][i] == 1)
                        {
                            if (nuevoObjetoNombre.Contains("Decor"))
                            {
                                objetosEquipados.CompararObjetos("Decor", "Decor");
                            }
                            interfazPrinc.equipadoObjetos[0][i] = 0;
                            PlayerPrefs.SetInt("EquipadoObjetos" + 0 + "" + i, 0);
                        }
                    }
                }
                else
                {
                    if (interfazPrinc.objetosSala[0][nuevoObjeto].Contains("Decor"))
                    {
                        if (interfazPrinc.equipadoObjetos[0][nuevoObjeto] == 1)
                        {
                            if (nuevoObjetoNombre.Contains("Decor"))
                            {
                                objetosEquipados.CompararObjetos("Decor", "Decor");
                            }
                            interfazPrinc.equipadoObjetos[0][nuevoObjeto] = 0;
                            PlayerPrefs.SetInt("EquipadoObjetos" + 0 + "" + nuevoObjeto, 0);
                        }
                    }
                    puedeEquipar = false;
                }
            }
            else if (nuevoObjetoNombre.Contains("Suelo") || nuevoObjetoNombre.Contains("Base"))
            {
                // Base behaves like wings: it replaces another equipped base but cannot be removed
                // by pressing it again.
                if (interfazPrinc.equipadoObjetos[0][nuevoObjeto] == 0)
                {
                    if (interfazPrinc.objetosSala[0][i].Contains("Suelo") || interfazPrinc.objetosSala[0][i].Contains("Base"))
                    {
                        if (interfazPrinc.equipadoObjetos[0][i] == 1)
                        {
                            if (nuevoObjetoNombre.Contains("Suelo") || nuevoObjetoNombre.Contains("Base"))
                            {
                                objetosEquipados.CompararObjetos("Suelo", "Base");
                            }
                            interfazPrinc.equipadoObjetos[0][i] = 0;
                            PlayerPrefs.SetInt("EquipadoObjetos" + 0 + "" + i, 0);
                        }
                    }
                }
            }
        }

        // The pressed item is marked equipped unless a toggle branch just removed it; the key is
        // "EquipadoObjetos0" followed by the index, for example "EquipadoObjetos012" for item 12.
        if (puedeEquipar)
        {
            interfazPrinc.equipadoObjetos[0][nuevoObjeto] = 1;
            PlayerPrefs.SetInt("EquipadoObjetos" + 0 + "" + nuevoObjeto, 1);
        }
    }

    /// <summary>
    /// Back for the windows with a back area: first leaves an open accessory category and returns
    /// to the category grid; only with no category does it pop the back-stack, staying at depth 0
    /// when it is empty.
    /// </summary>
    void ventanaAtras()
    {
        if (objetoVentanaComplementos == "ContenedorImposible")
        {
            if (navegadorVentanaActual > 0)
            {
                navegadorVentanaActual--;
            }
            // At depth 0 this reads slot 0, which holds the first window pushed, so repeated back
            // presses keep returning there.
            ventanaActual = ventanaAnterior[navegadorVentanaActual];
            ventanaTiendaActual = ventanaTiendaAnterior[navegadorVentanaActual];
        }
        else
        {
            objetoVentanaComplementos = "ContenedorImposible";
        }
    }

    /// <summary>
    /// Sends the gift or lookup request for nombreDragonBuscar and acts on the numeric answer: 0
    /// means the dragon was not found, 1 means success. With a real item number the passed prices
    /// are charged and the stack popped; with -1 the name is saved for the friend scene, which is
    /// then loaded.
    /// </summary>
    IEnumerator HacerRegalo(int numeroObjeto, int costeOro, int costeBilletes)
    {
        // EscapeURL keeps names with spaces or symbols from breaking the query; the item number
        // goes unescaped since it is an int.
        WWW hs_get = new WWW(enviarRegalo + "&dragon=" + WWW.EscapeURL(nombreDragonBuscar) + "&numeroObjeto=" + numeroObjeto);

        // Yielding the WWW object suspends the coroutine until the request finishes, so the checks
        // below see the full response.
        yield return hs_get;
        if (hs_get.error != null)
        {
            Debug.Log("Fallo de servidor: " + hs_get.error);
            estadoRegalarObjeto = Traductor.traducir(new string[] { "The server does not answer, try again later.", "El servidor no contesta, intentalo de nuevo mas tarde." });
        }
        else
        {
            try
            {
                // Any text that is not an integer throws here and ends in the catch below with the
                // server-error message. The random marker name skips the not-found message and
                // counts as a success for any numeric answer.
                if (int.Parse(hs_get.text) == 0 && nombreDragonBuscar != "AleatorioDelJuegoAleatorio1234")
                {
                    Debug.Log("Fallo con los datos, la cuenta no existe o la contrasena no es correcta (Regalos)");
                    estadoRegalarObjeto = Traductor.traducir(new string[] { "The Dragon you entered does not exist.", "El Dragon que ha introducido no existe." });
                }
                else if (int.Parse(hs_get.text) == 1 || nombreDragonBuscar == "AleatorioDelJuegoAleatorio1234")
                {
                    // A real gift: both balances are reduced only now, after the server accepted
                    // it, then the back-stack is popped back to the shop and the name and status
                    // are cleared.
                    if (numeroObjeto != -1)
                    {
                        PlayerPrefs.SetInt("oroDragon", PlayerPrefs.GetInt("oroDragon") - costeOro);
                        PlayerPrefs.SetInt("dineroDragon", PlayerPrefs.GetInt("dineroDragon") - costeBilletes);
                        if (navegadorVentanaActual > 0)
                        {
                            navegadorVentanaActual--;
                        }
                        ventanaActual = ventanaAnterior[navegadorVentanaActual];
                        ventanaTiendaActual = ventanaTiendaAnterior[navegadorVentanaActual];
                        GuardarLog.EnterLog("Se ha realizado el regalo " + numeroObjeto + " al usuario " + nombreDragonBuscar + ".");
                        estadoRegalarObjeto = string.Empty;
                        nombreDragonBuscar = string.Empty;
                    }
                    else
                    {
                        // A lookup: the name is saved under "TemporalDragonAmigo" for the next
                        // scene and the loading timer starts; if a load is already timing nothing
                        // happens, and the name is kept.
                        if (tiempoCargando == 0f)
                        {
                            PlayerPrefs.SetString("TemporalDragonAmigo", nombreDragonBuscar);
                            tiempoCargando = 0.1f;
                            nivelCargando = "DragonesAmigos";
                            nombreDragonBuscar = string.Empty;

                            Debug.Log("Dragon Amigo Llamado");
                        }
                    }
                }
            }
            catch
            {
                Debug.Log("No se ha podido comprobar la informacion fallo de codigo (Regalos)");
                estadoRegalarObjeto = Traductor.traducir(new string[] { "The server does not answer, try again later.", "El servidor no contesta, intentalo de nuevo mas tarde." });
            }
        }
    }

    /// <summary>
    /// Scans every level entry of every room and returns the largest, or 0 when all are 0 or there
    /// are no items. With levels {0, 2, 5} and {1, 3} it returns 5.
    /// </summary>
    private int calcularNivelMaximo()
    {
        int nivel = 0;

        for (int i = 0; i < interfazPrinc.nombresSalas.Length; i++)
        {
            for (int j = 0; j < interfazPrinc.nivelObjetos[i].Length; j++)
            {
                if (interfazPrinc.nivelObjetos[i][j] > nivel)
                {
                    nivel = interfazPrinc.nivelObjetos[i][j];
                }
            }
        }

        return nivel;
    }
    /// <summary>
    /// Strips each "(category)" tag from an item name using the localised category names from
    /// Start, so only tags in the current language, plus "(Extras)" and "(Decor)", are removed.
    /// "Hat (Head)" becomes "Hat " with its space kept, and a name with no tag is returned
    /// unchanged.
    /// </summary>
    string reemplazarNombre(string cadena)
    {
        string cadenaTemporal = cadena;
        for (int i = 0; i < nombresComplementos.Length; i++)
        {
            cadenaTemporal = cadenaTemporal.Replace("(" + nombresComplementos[i] + ")", string.Empty);
        }
        return cadenaTemporal;
    }
}
}
