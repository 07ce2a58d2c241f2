/*
 * Builds the item catalogue of seven rooms from a static table. Names, descriptions, levels,
 * prices and expiry dates go into parallel jagged arrays indexed [room][item], and the owned and
 * equipped values are read from PlayerPrefs. On the screen that has life bars it draws a button
 * that uses the selected food, soap or medicine. Using an item spends one and starts a coroutine
 * that moves the Dragon through its states and raises the bars. It also draws a lamp toggle.
 * usandoObjeto lets only one use run at a time and blocks the lamp until it ends.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The room catalogue and the state of the main screen. Everything is filled in Awake, because the
/// other scripts read it in their Start. On the main screen it also uses the selected item of rooms
/// 1, 3 and 4 and switches the lamp.
/// </summary>
public class InterfazPrincipal : MonoBehaviour {

	/// <summary>
	/// inicial (0) is the lamp-off value; OnGUI allows items only while estadoLampara equals it.
	/// </summary>
	public enum estadoNivelLampara { inicial = 0 }

	public string[] nombresSalas;
	/// <summary>
	/// Every [room][item] array has the same shape as catalogo, so one pair of indices selects the
	/// same item in all of them.
	/// </summary>
	public string[][] objetosSala;
	public string[][] descripcionObjetoSala;
	public int[][] nivelObjetos;
	public int[][] precioOroObjetos;
	public int[][] precioBilletesObjetos;
	public int[][] fechaCaducidad; //yyMMdd, 0 sin caducidad
	public Texture2D[][] texturasObjetos;
	public Texture2D[] texturasGenerales;
	public Texture2D[] texturasComplementos;
	/// <summary>
	/// For rooms 1, 3 and 4 this is a count of units owned; OnGUI spends one per use.
	/// </summary>
	public int[][] compradosObjetos;
	public int[][] equipadoObjetos;

	/// <summary>
	/// OnGUI reads these two to choose which item button to draw.
	/// </summary>
	public int salaActual;
	public int objetoSeleccionado;
	public int estadoLampara;
	/// <summary>
	/// True only while Comer is moving the food toward the head.
	/// </summary>
	public bool rectaMoviendose;

	//Lo que aparece al usar un objeto: la comida o medicina que va a la cabeza, y el agua y el jabon de la ducha.
	public GameObject objetoComer;
	public GameObject[] objetosDucha;
	public GUIStyle estiloEnBlanco;

	private Vector3 scale;
	private float originalWidth = 640.0f;
	private float originalHeight = 960.0f;
	private Dragon dragon;
	private VoxelBusters.NativePlugins.VentanasInterfaz ventanasInterfaz;
	private BarrasDeVida barrasDeVida;
	private bool usandoObjeto;

	// Por sala: nombre (ingles, espanol), descripcion (ingles, espanol), nivel, oro, billetes, lo que sube
	// al usarlo (salas 1, 3 y 4) y caducidad.
	// Los nombres de la sala 0 llevan la categoria que busca VentanasInterfaz al equipar.
	static readonly object[][][] catalogo = {
		new object[][]{
			new object[]{"Blue Eyes (Eyes)", "Ojos Azules (Ojos)", "Bright blue eyes.", "Ojos de un azul brillante.", 0, 50, 0, 0, 0},
			new object[]{"Scales (Body)", "Escamas (Cuerpo)", "Shiny scales.", "Escamas relucientes.", 1, 80, 0, 0, 0},
			new object[]{"Goddess Shadow (Head)", "Diosa del Sombrio (Cabeza)", "A dark crown.", "Una corona oscura.", 2, 150, 5, 0, 0},
			new object[]{"Long Horns (Horns)", "Cuernos Largos (Cuernos)", "Long horns.", "Cuernos largos.", 0, 60, 0, 0, 0},
			new object[]{"Mask (Face)", "Mascara (Cara)", "A party mask.", "Una mascara de fiesta.", 0, 40, 0, 0, 0},
			new object[]{"Frozen Wings", "Alas de Hielo", "Wings of ice: ice fire.", "Alas de hielo: fuego helado.", 3, 200, 10, 0, 0},
			new object[]{"Fire Wings", "Alas de Fuego", "Wings of fire.", "Alas de fuego.", 1, 100, 0, 0, 301231},
			new object[]{"Scarf Extras", "Bufanda Extras", "A warm scarf.", "Una bufanda calentita.", 0, 30, 0, 0, 0},
			new object[]{"Lamp Decor", "Lampara Decor", "A lamp for the room.", "Una lampara para la sala.", 5, 120, 0, 0, 0},
			new object[]{"Grass (Base)", "Cesped (Suelo)", "Green grass.", "Cesped verde.", 0, 20, 0, 0, 0}},
		new object[][]{
			new object[]{"Apple", "Manzana", "Fresh food.", "Comida fresca.", 0, 5, 0, 20, 0},
			new object[]{"Meat", "Carne", "Tasty meat.", "Carne sabrosa.", 2, 15, 0, 40, 0}},
		new object[][]{
			new object[]{"Mini-games", "Minijuegos", "Play with your dragon.", "Juega con tu dragon.", 0, 0, 0, 0, 0}},
		new object[][]{
			new object[]{"Soap", "Jabon", "Soap for the shower.", "Jabon para la ducha.", 0, 10, 0, 30, 0}},
		new object[][]{
			new object[]{"Medicine", "Medicina", "Cures your dragon.", "Cura a tu dragon.", 0, 25, 0, 50, 0}},
		new object[][]{
			new object[]{"+100 Experience", "+100 Experiencia", "Adds 100 experience.", "Suma 100 de experiencia.", 0, 100, 0, 0, 0},
			new object[]{"Dance", "Danza", "Needs 10 energy.", "Necesita 10 de energia.", 1, 150, 0, 0, 0},
			new object[]{"Pirouette", "Pirueta", "Needs 20 energy.", "Necesita 20 de energia.", 2, 200, 0, 0, 0},
			new object[]{"Flight", "Vuelo", "Needs 30 energy.", "Necesita 30 de energia.", 3, 250, 0, 0, 0},
			new object[]{"Fire", "Fuego", "Needs 50 energy.", "Necesita 50 de energia.", 4, 300, 5, 0, 0}},
		new object[][]{
			new object[]{"Dragon Friends", "Dragones Amigos", "See other dragons.", "Mira otros dragones.", 0, 0, 0, 0, 0},
			new object[]{"Facebook", "Facebook", "Follow us: 100 gold.", "Siguenos: 100 de oro.", 0, 0, 0, 0, 0},
			new object[]{"Twitter", "Twitter", "Follow us: 100 gold.", "Siguenos: 100 de oro.", 0, 0, 0, 0, 0},
			new object[]{"Gift Box", "Caja Regalo", "Give it to a friend.", "Regalasela a un amigo.", 0, 50, 0, 0, 0},
			new object[]{"Flowers", "Flores", "Give them to a friend.", "Regalaselas a un amigo.", 1, 80, 0, 0, 0},
			new object[]{"Cake", "Pastel", "Give it to a friend.", "Regalaselo a un amigo.", 2, 100, 0, 0, 0},
			new object[]{"Gold Gift", "Regalo de Oro", "Give it to a friend.", "Regalaselo a un amigo.", 3, 0, 20, 0, 0},
			new object[]{"My Dragon", "Mi Dragon", "See your dragon online.", "Mira tu dragon en linea.", 0, 0, 0, 0, 0},
			new object[]{"Random Dragon", "Dragon Aleatorio", "See any dragon.", "Mira un dragon cualquiera.", 0, 0, 0, 0, 0}}
	};

	void Awake () {
		// The number of rooms comes from this list of seven, and catalogo has exactly seven rows
		// to match.
		nombresSalas = new string[]{Traductor.traducir("Accessories", "Complementos"), Traductor.traducir("Food", "Comida"),
			Traductor.traducir("Games", "Juegos"), Traductor.traducir("Shower", "Ducha"), Traductor.traducir("Medicine", "Medicina"),
			Traductor.traducir("Skills", "Habilidades"), Traductor.traducir("Friends", "Amigos")};
		int salas = nombresSalas.Length;
		objetosSala = new string[salas][];
		descripcionObjetoSala = new string[salas][];
		nivelObjetos = new int[salas][];
		precioOroObjetos = new int[salas][];
		precioBilletesObjetos = new int[salas][];
		fechaCaducidad = new int[salas][];
		texturasObjetos = new Texture2D[salas][];
		compradosObjetos = new int[salas][];
		equipadoObjetos = new int[salas][];
		texturasGenerales = new Texture2D[salas];
		for (int i = 0; i < salas; i++) {
			// Rooms differ in size, e.g. room 1 has 2 items and room 6 has 9.
			int n = catalogo[i].Length;
			objetosSala[i] = new string[n];
			descripcionObjetoSala[i] = new string[n];
			nivelObjetos[i] = new int[n];
			precioOroObjetos[i] = new int[n];
			precioBilletesObjetos[i] = new int[n];
			fechaCaducidad[i] = new int[n];
			texturasObjetos[i] = new Texture2D[n];
			compradosObjetos[i] = new int[n];
			equipadoObjetos[i] = new int[n];
			// One general texture per room, named after the translated room name.
			texturasGenerales[i] = new Texture2D(100, 100) { name = nombresSalas[i] };
			for (int j = 0; j < n; j++) {
				object[] o = catalogo[i][j];
				objetosSala[i][j] = Traductor.traducir((string)o[0], (string)o[1]);
				descripcionObjetoSala[i][j] = Traductor.traducir((string)o[2], (string)o[3]);
				nivelObjetos[i][j] = (int)o[4];
				precioOroObjetos[i][j] = (int)o[5];
				precioBilletesObjetos[i][j] = (int)o[6];
				// Column 7, what an item raises, is not copied here; OnGUI reads it straight from
				// catalogo when the item is used.
				fechaCaducidad[i][j] = (int)o[8];
				texturasObjetos[i][j] = new Texture2D(100, 100) { name = objetosSala[i][j] };
				// The key joins the room and item digits, e.g. room 1, item 0 gives
				// "CompradosCodigo10"; a missing key reads as 0.
				compradosObjetos[i][j] = PlayerPrefs.GetInt("CompradosCodigo" + i + "" + j);
				//Las entradas de amigos (sala 6: 0, 7 y 8) no se compran, se tienen desde el principio.
				if (i == 6 && (j == 0 || j >= 7)) compradosObjetos[i][j] = 1;
				equipadoObjetos[i][j] = PlayerPrefs.GetInt("EquipadoObjetos" + i + "" + j);
			}
		}
		// Nine categories, matching the words in brackets or at the end of the room 0 names.
		string[] categorias = {"Eyes", "Body", "Head", "Horns", "Face", "Wings", "Extras", "Decor", "Base"};
		texturasComplementos = new Texture2D[categorias.Length];
		for (int i = 0; i < categorias.Length; i++) {
			texturasComplementos[i] = new Texture2D(100, 100) { name = categorias[i] };
		}
		// A missing key gives 0, so the lamp starts off.
		estadoLampara = PlayerPrefs.GetInt("estadoLampara");
	}

	void Start () {
		dragon = GameObject.Find("Dragon").GetComponent<Dragon>();
		ventanasInterfaz = GameObject.Find("VentanasInterfaz").GetComponent<VoxelBusters.NativePlugins.VentanasInterfaz>();
		//Solo la pantalla del dragon propio tiene barras de vida.
		GameObject barras = GameObject.Find("BarrasDeVida");
		// A missing object makes Find return null, and the implicit bool conversion of a Unity
		// object is then false, so barrasDeVida stays null.
		if (barras) {
			barrasDeVida = barras.GetComponent<BarrasDeVida>();
		}
	}

	void OnGUI () {
		// Nothing is drawn in scenes without life bars, before the dragon hatches, or while a
		// window is open.
		if (barrasDeVida == null || dragon.dragonNacido != 1 || ventanasInterfaz.ventanaActual != 0) {
			return;
		}
		// The GUI is laid out on a 640x960 reference screen and scaled to the real one.
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		var svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		//El objeto seleccionado de la sala, con su cantidad: pulsarlo gasta uno.
		if (salaActual == 1 || salaActual == 3 || salaActual == 4) {
			int cantidad = compradosObjetos[salaActual][objetoSeleccionado];
			// GUI.Button comes first in the condition so the button is always drawn; the other
			// checks only decide whether a click counts.
			if (GUI.Button(new Rect(270, 830, 100, 100), texturasObjetos[salaActual][objetoSeleccionado], estiloEnBlanco)
			    && cantidad > 0 && estadoLampara == (int)estadoNivelLampara.inicial && !usandoObjeto) {
				compradosObjetos[salaActual][objetoSeleccionado]--;
				// The stored count is lowered from its own saved value rather than copied from the
				// array.
				PlayerPrefs.SetInt("CompradosCodigo" + salaActual + "" + objetoSeleccionado, PlayerPrefs.GetInt("CompradosCodigo" + salaActual + "" + objetoSeleccionado) - 1);
				// Column 7 of the row, e.g. 20 for the apple or 50 for medicine.
				int aumento = (int)catalogo[salaActual][objetoSeleccionado][7];
				usandoObjeto = true;
				// Room 3 is the shower; rooms 1 and 4 both go through Comer.
				StartCoroutine(salaActual == 3 ? Duchar(aumento) : Comer(salaActual, aumento));
			}
			// The label shows the count after any unit spent this frame.
			GUI.Label(new Rect(380, 860, 80, 40), "" + compradosObjetos[salaActual][objetoSeleccionado]);
		}

		//La lampara: encendida el dragon se acuesta y duerme, apagada se despierta.
		if (GUI.Button(new Rect(540, 830, 90, 90), string.Empty, estiloEnBlanco) && !usandoObjeto) {
			// Toggles between 0 and 1: turning the lamp on puts the dragon to bed, and while it is
			// on the item button does nothing.
			estadoLampara = 1 - estadoLampara;
			PlayerPrefs.SetInt("estadoLampara", estadoLampara);
			CambiarEstado(estadoLampara == 1 ? Dragon.estado.acostarse : Dragon.estado.despertar);
		}

		GUI.matrix = svMat;
	}

	//El dragon pasa al estado sin que su animacion anterior lo cambie en ese fotograma.
	void CambiarEstado (Dragon.estado estado) {
		dragon.estadoActual = (int)estado;
		dragon.continuarAnim = true;
	}

	//Comida y medicina: abre la boca, el objeto va en linea recta hasta la cabeza y el dragon mastica.
	IEnumerator Comer (int sala, int aumento) {
		// Waits frame by frame until something else moves the dragon out of the opening-mouth
		// state.
		CambiarEstado(Dragon.estado.abriendoBoca);
		while (dragon.estadoActual == (int)Dragon.estado.abriendoBoca) {
			yield return null;
		}
		// Without a position the copy starts where the template stands.
		GameObject objeto = (GameObject)Instantiate(objetoComer);
		Vector3 inicio = objeto.transform.position;
		Transform cabeza = GameObject.Find("cabeza").transform;
		rectaMoviendose = true;
		// t grows by frame time, so the trip to the head takes about one second along a straight
		// line; the loop exits before t reaches 1.
		for (float t = 0; t < 1; t += Time.deltaTime) {
			objeto.transform.position = inicio + (cabeza.position - inicio) * t;
			yield return null;
		}
		rectaMoviendose = false;
		Destroy(objeto);
		CambiarEstado(Dragon.estado.masticando);
		// Food raises hunger only; medicine (room 4) raises hunger, happiness and energy by the
		// same amount, e.g. 50 each.
		barrasDeVida.aumentarHambre(aumento);
		if (sala == 4) {
			barrasDeVida.aumentarFelicidad(aumento);
			barrasDeVida.aumentarEnergia(aumento);
		}
		usandoObjeto = false;
	}

	//Ducha: entra, el agua y el jabon (burbujas y espuma) caen un rato, y termina.
	IEnumerator Duchar (int aumento) {
		CambiarEstado(Dragon.estado.entrandoDucha);
		while (dragon.estadoActual == (int)Dragon.estado.entrandoDucha) {
			yield return null;
		}
		GameObject[] ducha = new GameObject[objetosDucha.Length];
		for (int i = 0; i < ducha.Length; i++) {
			ducha[i] = (GameObject)Instantiate(objetosDucha[i]);
			// Instantiate adds "(Clone)" to the name, so the template's name is set back on each
			// copy for lookups by name.
			ducha[i].name = objetosDucha[i].name;
		}
		// The water and soap stay for about three seconds of frame time.
		for (float t = 0; t < 3; t += Time.deltaTime) {
			yield return null;
		}
		foreach (GameObject o in ducha) {
			Destroy(o);
		}
		CambiarEstado(Dragon.estado.terminarDucha);
		// The shower raises happiness and energy by the soap's amount, 30.
		barrasDeVida.aumentarFelicidad(aumento);
		barrasDeVida.aumentarEnergia(aumento);
		// Clearing the flag lets the item and lamp buttons respond again.
		usandoObjeto = false;
	}
}
