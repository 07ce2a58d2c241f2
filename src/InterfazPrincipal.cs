using UnityEngine;

/// <summary>
/// The room catalogue and the state of the main screen. Everything is filled in Awake, because the
/// other scripts read it in their Start.
/// </summary>
public class InterfazPrincipal : MonoBehaviour {

	public enum estadoNivelLampara { inicial = 0 }

	public string[] nombresSalas;
	public string[][] objetosSala;
	public string[][] descripcionObjetoSala;
	public int[][] nivelObjetos;
	public int[][] precioOroObjetos;
	public int[][] precioBilletesObjetos;
	public int[][] fechaCaducidad; //yyMMdd, 0 sin caducidad
	public Texture2D[][] texturasObjetos;
	public Texture2D[] texturasGenerales;
	public Texture2D[] texturasComplementos;
	public int[][] compradosObjetos;
	public int[][] equipadoObjetos;

	public int salaActual;
	public int objetoSeleccionado;
	public int estadoLampara;
	public bool rectaMoviendose;

	// Por sala: nombre (ingles, espanol), descripcion (ingles, espanol), nivel, oro, billetes, caducidad.
	// Los nombres de la sala 0 llevan la categoria que busca VentanasInterfaz al equipar.
	static readonly object[][][] catalogo = {
		new object[][]{
			new object[]{"Blue Eyes (Eyes)", "Ojos Azules (Ojos)", "Bright blue eyes.", "Ojos de un azul brillante.", 0, 50, 0, 0},
			new object[]{"Scales (Body)", "Escamas (Cuerpo)", "Shiny scales.", "Escamas relucientes.", 1, 80, 0, 0},
			new object[]{"Goddess Shadow (Head)", "Diosa del Sombrio (Cabeza)", "A dark crown.", "Una corona oscura.", 2, 150, 5, 0},
			new object[]{"Long Horns (Horns)", "Cuernos Largos (Cuernos)", "Long horns.", "Cuernos largos.", 0, 60, 0, 0},
			new object[]{"Mask (Face)", "Mascara (Cara)", "A party mask.", "Una mascara de fiesta.", 0, 40, 0, 0},
			new object[]{"Frozen Wings", "Alas de Hielo", "Wings of ice: ice fire.", "Alas de hielo: fuego helado.", 3, 200, 10, 0},
			new object[]{"Fire Wings", "Alas de Fuego", "Wings of fire.", "Alas de fuego.", 1, 100, 0, 301231},
			new object[]{"Scarf Extras", "Bufanda Extras", "A warm scarf.", "Una bufanda calentita.", 0, 30, 0, 0},
			new object[]{"Lamp Decor", "Lampara Decor", "A lamp for the room.", "Una lampara para la sala.", 5, 120, 0, 0},
			new object[]{"Grass (Base)", "Cesped (Suelo)", "Green grass.", "Cesped verde.", 0, 20, 0, 0}},
		new object[][]{
			new object[]{"Apple", "Manzana", "Fresh food.", "Comida fresca.", 0, 5, 0, 0},
			new object[]{"Meat", "Carne", "Tasty meat.", "Carne sabrosa.", 2, 15, 0, 0}},
		new object[][]{
			new object[]{"Mini-games", "Minijuegos", "Play with your dragon.", "Juega con tu dragon.", 0, 0, 0, 0}},
		new object[][]{
			new object[]{"Soap", "Jabon", "Soap for the shower.", "Jabon para la ducha.", 0, 10, 0, 0}},
		new object[][]{
			new object[]{"Medicine", "Medicina", "Cures your dragon.", "Cura a tu dragon.", 0, 25, 0, 0}},
		new object[][]{
			new object[]{"+100 Experience", "+100 Experiencia", "Adds 100 experience.", "Suma 100 de experiencia.", 0, 100, 0, 0},
			new object[]{"Dance", "Danza", "Needs 10 energy.", "Necesita 10 de energia.", 1, 150, 0, 0},
			new object[]{"Pirouette", "Pirueta", "Needs 20 energy.", "Necesita 20 de energia.", 2, 200, 0, 0},
			new object[]{"Flight", "Vuelo", "Needs 30 energy.", "Necesita 30 de energia.", 3, 250, 0, 0},
			new object[]{"Fire", "Fuego", "Needs 50 energy.", "Necesita 50 de energia.", 4, 300, 5, 0}},
		new object[][]{
			new object[]{"Dragon Friends", "Dragones Amigos", "See other dragons.", "Mira otros dragones.", 0, 0, 0, 0},
			new object[]{"Facebook", "Facebook", "Follow us: 100 gold.", "Siguenos: 100 de oro.", 0, 0, 0, 0},
			new object[]{"Twitter", "Twitter", "Follow us: 100 gold.", "Siguenos: 100 de oro.", 0, 0, 0, 0},
			new object[]{"Gift Box", "Caja Regalo", "Give it to a friend.", "Regalasela a un amigo.", 0, 50, 0, 0},
			new object[]{"Flowers", "Flores", "Give them to a friend.", "Regalaselas a un amigo.", 1, 80, 0, 0},
			new object[]{"Cake", "Pastel", "Give it to a friend.", "Regalaselo a un amigo.", 2, 100, 0, 0},
			new object[]{"Gold Gift", "Regalo de Oro", "Give it to a friend.", "Regalaselo a un amigo.", 3, 0, 20, 0},
			new object[]{"My Dragon", "Mi Dragon", "See your dragon online.", "Mira tu dragon en linea.", 0, 0, 0, 0},
			new object[]{"Random Dragon", "Dragon Aleatorio", "See any dragon.", "Mira un dragon cualquiera.", 0, 0, 0, 0}}
	};

	void Awake () {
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
			texturasGenerales[i] = new Texture2D(100, 100) { name = nombresSalas[i] };
			for (int j = 0; j < n; j++) {
				object[] o = catalogo[i][j];
				objetosSala[i][j] = Traductor.traducir((string)o[0], (string)o[1]);
				descripcionObjetoSala[i][j] = Traductor.traducir((string)o[2], (string)o[3]);
				nivelObjetos[i][j] = (int)o[4];
				precioOroObjetos[i][j] = (int)o[5];
				precioBilletesObjetos[i][j] = (int)o[6];
				fechaCaducidad[i][j] = (int)o[7];
				texturasObjetos[i][j] = new Texture2D(100, 100) { name = objetosSala[i][j] };
				compradosObjetos[i][j] = PlayerPrefs.GetInt("CompradosCodigo" + i + "" + j);
				//Las entradas de amigos (sala 6: 0, 7 y 8) no se compran, se tienen desde el principio.
				if (i == 6 && (j == 0 || j >= 7)) compradosObjetos[i][j] = 1;
				equipadoObjetos[i][j] = PlayerPrefs.GetInt("EquipadoObjetos" + i + "" + j);
			}
		}
		string[] categorias = {"Eyes", "Body", "Head", "Horns", "Face", "Wings", "Extras", "Decor", "Base"};
		texturasComplementos = new Texture2D[categorias.Length];
		for (int i = 0; i < categorias.Length; i++) {
			texturasComplementos[i] = new Texture2D(100, 100) { name = categorias[i] };
		}
		estadoLampara = PlayerPrefs.GetInt("estadoLampara");
	}
}
