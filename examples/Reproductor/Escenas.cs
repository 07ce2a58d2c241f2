/*
 * Builds each scene's objects on demand by registering one builder per scene name with Motor. Each
 * builder creates the named GameObjects that the game scripts later look up, attaches those
 * scripts and fills their inspector fields with blank textures, GUI styles built from a name and
 * placeholder animation clips. Small helpers make those pieces. Mascota builds the room that both
 * pet scenes share, and Kit and InterfazDeJuego build the parts shared by the runner and food
 * games. Builders are passed as delegates, so nothing is created until Motor loads that scene.
 */
using System;
using UnityEngine;

/// <summary>
/// The host's part of each scene: the objects that the scripts look up by name, with their
/// scripts and inspector fields. Art is blank placeholders.
/// </summary>
public static class Escenas
{
	/// <summary>
	/// The scene Program loads first; Registrar registers it under this same name, so the two
	/// cannot drift apart.
	/// </summary>
	public const string Inicio = "Logo";

	public static void Registrar()
	{
		// The splash scene needs nothing but an object named "Logo" carrying LogoZalreren.
		Motor.RegistrarEscena(Inicio, () => Objeto("Logo").AddComponent<LogoZalreren>());
		Motor.RegistrarEscena("SeleccionarIdioma", SeleccionarIdioma);
		Motor.RegistrarEscena("CrearPerfil", CrearPerfil);
		Motor.RegistrarEscena("PerfilEditar", PerfilEditar);
		Motor.RegistrarEscena("MenuPrincipal", MenuPrincipal);
		Motor.RegistrarEscena("DragonesAmigos", DragonesAmigos);
		// JumpGame and VueloDragon share the Carrera builder, and the two food games share Comida;
		// the scene name is passed on so the shared builder can tell which game it is building.
		Motor.RegistrarEscena("JumpGame", () => Carrera("JumpGame"));
		Motor.RegistrarEscena("esquivar", () => Comida("esquivar"));
		Motor.RegistrarEscena("CaidaLibre", () => Comida("CaidaLibre"));
		Motor.RegistrarEscena("Penaltis", Penaltis);
		Motor.RegistrarEscena("Baloncesto", Baloncesto);
		Motor.RegistrarEscena("VueloDragon", () => Carrera("VueloDragon"));
		// This registration creates no objects: loading pacDragon only reports a message through
		// Motor.Informar.
		Motor.RegistrarEscena("pacDragon", () => Motor.Informar("pacDragon no tiene ningun script de este proyecto"));
	}

	/// <summary>
	/// Every texture is a blank 64x64 image; its name is the only thing that tells one from
	/// another.
	/// </summary>
	static Texture2D Tex(string nombre) { return new Texture2D(64, 64) { name = nombre }; }
	static GUIStyle Estilo(string nombre) { return new GUIStyle(nombre); }

	/// <summary>
	/// Returns n separate clips named by position, e.g. Clips(3) gives clip0, clip1 and clip2, so
	/// scripts can index them by their state numbers.
	/// </summary>
	static AnimationClip[] Clips(int n)
	{
		AnimationClip[] clips = new AnimationClip[n];
		for (int i = 0; i < n; i++) clips[i] = new AnimationClip { name = "clip" + i };
		return clips;
	}

	/// <summary>
	/// Position defaults to the world origin when no coordinates are given.
	/// </summary>
	static GameObject Objeto(string nombre, float x = 0, float y = 0, float z = 0)
	{
		GameObject o = new GameObject(nombre);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// A cube collider with edge tamano; as a trigger it reports overlaps instead of blocking other
	/// colliders.
	/// </summary>
	static BoxCollider Caja(GameObject o, float tamano, bool disparador = false)
	{
		BoxCollider c = o.AddComponent<BoxCollider>();
		c.size = new Vector3(tamano, tamano, tamano);
		c.isTrigger = disparador;
		return c;
	}

	/// <summary>
	/// The new object has no rotation, so this camera at z -10 looks along +z toward the scene
	/// objects placed near the origin.
	/// </summary>
	static Camera Camara() { return Objeto("Main Camera", 0, 0, -10).AddComponent<Camera>(); }

	static void SeleccionarIdioma()
	{
		SeleccionIdioma s = Objeto("SeleccionIdioma").AddComponent<SeleccionIdioma>();
		s.imagenPrincipal = Tex("FondoIdioma"); s.imagenCargando = Tex("Cargando");
		s.estiloEnBlanco = Estilo("EnBlanco"); s.estiloTextoNormal = Estilo("TextoNormal"); s.estiloTextoPequenio = Estilo("TextoPequenio");
	}

	static void CrearPerfil()
	{
		CrearPerfil c = Objeto("CrearPerfil").AddComponent<CrearPerfil>();
		c.imagenSeleccion = Tex("FondoSeleccion"); c.imagenPrincipal = Tex("FondoPerfil"); c.imagenCargando = Tex("Cargando");
		c.estiloEnBlanco = Estilo("EnBlanco"); c.textoEspNegro = Estilo("TextoNegro"); c.textoEspVerde = Estilo("TextoVerde");
	}

	static void PerfilEditar()
	{
		CrearPerfilEditar c = Objeto("CrearPerfilEditar").AddComponent<CrearPerfilEditar>();
		c.imagenPrincipal = Tex("FondoPerfil"); c.imagenCargando = Tex("Cargando");
		c.estiloEnBlanco = Estilo("EnBlanco"); c.textoEspNegro = Estilo("TextoNegro"); c.textoEspVerde = Estilo("TextoVerde");
	}

	// What the pet's scenes share: the catalogue, the windows, the help messages and the dragon.
	static void Mascota()
	{
		// Other scripts in this scene find this object by its name "InterfazPrincipal", and they
		// read the catalogue it fills in Awake.
		InterfazPrincipal interfaz = Objeto("InterfazPrincipal").AddComponent<InterfazPrincipal>();
		interfaz.estiloEnBlanco = Estilo("EnBlanco");
		// What an item puts in the room: the food or medicine starts in front of the camera, the shower above the dragon.
		interfaz.objetoComer = Motor.Plantilla("ObjetoComer");
		// The position is set on the template itself, so an Instantiate without a position, as in
		// InterfazPrincipal.Comer, starts each copy here.
		interfaz.objetoComer.transform.position = new Vector3(0, -1, -5);
		interfaz.objetosDucha = new[] { Motor.Plantilla("DuchaAgua"), Motor.Plantilla("Burbujas"), Motor.Plantilla("Espuma") };
		// Each shower template is raised 3 units, so its copies appear above the dragon.
		foreach (GameObject o in interfaz.objetosDucha) o.transform.position = new Vector3(0, 3, 0);
		Objeto("ObjetosEquipados").AddComponent<ObjetosEquipados>();

		// "Dragon" is the name that InterfazPrincipal and Huevo pass to GameObject.Find.
		GameObject d = Objeto("Dragon");
		Caja(d, 2);
		d.AddComponent<Animation>();
		Dragon dragon = d.AddComponent<Dragon>();
		// 31 clips for the dragon's states; only the clip at the fire state's index gets a length
		// (6), and the others keep the default.
		dragon.animacionDragon = Clips(31);
		dragon.animacionDragon[(int)Dragon.estado.fuego].length = 6;
		dragon.objetosFuegos = new[] { Motor.Plantilla("Fuego"), Motor.Plantilla("FuegoHielo"), Motor.Plantilla("FuegoSombrio") };
		dragon.objetoLluvia = Motor.Plantilla("Lluvia");
		// "cabeza" is a child one unit above the dragon; InterfazPrincipal.Comer finds it by name
		// and moves the food toward it.
		Objeto("cabeza", 0, 1, 0).transform.parent = d.transform;
		GameObject alas = Objeto("Alas");
		alas.transform.parent = d.transform;
		alas.AddComponent<Animation>();
		// The wings are a child of the dragon with their own Animation and five clips.
		alas.AddComponent<Alas>().animacionDragon = Clips(5);
		// The camera turns with its rig, which starts after the dragon has turned it.
		Camara().transform.parent = Objeto("CamaraGiratoria").AddComponent<CamaraGiratoria>().transform;

		MensajesAyuda m = Objeto("MensajesAyuda").AddComponent<MensajesAyuda>();
		m.cuadroMensaje = Tex("CuadroMensaje"); m.estiloLetraNormal = Estilo("LetraNormal");

		// This name is looked up by InterfazPrincipal.Start and Huevo, so it must stay
		// "VentanasInterfaz".
		VoxelBusters.NativePlugins.VentanasInterfaz v = Objeto("VentanasInterfaz").AddComponent<VoxelBusters.NativePlugins.VentanasInterfaz>();
		v.imagenVentanas = Tex("FondoVentanas"); v.imagenCargando = Tex("Cargando"); v.estiloEnBlanco = Estilo("EnBlanco");
		v.skinGUI = new GUISkin { name = "PielVentanas" };
		// One texture for each minigame scene that Registrar registers, seven in all.
		v.juegosDisponibles = new[] { Tex("JumpGame"), Tex("esquivar"), Tex("Penaltis"), Tex("Baloncesto"), Tex("CaidaLibre"), Tex("pacDragon"), Tex("VueloDragon") };
		v.texturaDineroOro = Tex("DineroOro"); v.texturaDineroBilletes = Tex("DineroBilletes");
		v.texturaPiedraRenacer = Tex("PiedraRenacer"); v.texturaVacia = Tex("Vacia");
	}

	/// <summary>
	/// The main menu is the shared pet room plus the egg, the baby dragon, the life bars and the
	/// menu's service objects.
	/// </summary>
	static void MenuPrincipal()
	{
		Mascota();
		// Caja returns the collider, so .gameObject is needed to add Huevo to the same egg object;
		// at z -2 the egg sits between the camera and the dragon.
		Caja(Objeto("huevo", 0, -0.5f, -2), 1.5f).gameObject.AddComponent<Huevo>();

		GameObject b = Objeto("DragonBebe", 2.3f, -1, 0);
		Caja(b, 1);
		b.AddComponent<Animation>();
		DragonBebe bebe = b.AddComponent<DragonBebe>();
		bebe.animacionDragon = Clips(31);
		bebe.objetosFuegos = new[] { Motor.Plantilla("FuegoBebe"), Motor.Plantilla("FuegoBebeHielo") };
		bebe.objetoLluvia = Motor.Plantilla("LluviaBebe");
		GameObject alas = Objeto("AlasBebe");
		alas.transform.parent = b.transform;
		alas.AddComponent<Animation>();
		alas.AddComponent<AlasBebe>().animacionDragon = Clips(5);

		// Only this scene creates BarrasDeVida; InterfazPrincipal.Start looks for it, and its item
		// and lamp buttons are drawn only when it exists.
		Objeto("BarrasDeVida").AddComponent<BarrasDeVida>();
		// Both status scripts share the single object "VerificarAplicacion".
		GameObject verificar = Objeto("VerificarAplicacion");
		verificar.AddComponent<EstadoAplicacion>();
		verificar.AddComponent<EstadoCuenta>();
		Objeto("ActualizadorBD").AddComponent<ActualizadorBD>();
		Objeto("Comentar").AddComponent<Comentar>();
		Objeto("MensajesAdmin").AddComponent<MensajesAdmin>();
		Objeto("HerramientasSistema").AddComponent<HerramientasSistema>();
		Objeto("GoogleMobileAdsDemoScript").AddComponent<GoogleMobileAdsDemoScript>();

		// DragonesAmigos also names its object "PantallaGeneral" but gives it PantallaGeneralAD,
		// so a lookup by that name finds a different script in each scene.
		PantallaGeneral p = Objeto("PantallaGeneral").AddComponent<PantallaGeneral>();
		p.imagenPrincipal = Tex("FondoPrincipal"); p.barrasVida = Tex("BarraVida"); p.magias = Tex("Magias");
		p.estiloEnBlanco = Estilo("EnBlanco"); p.letrasNormales = Estilo("LetrasNormales");
	}

	static void DragonesAmigos()
	{
		Mascota();
		Objeto("DatosDragon").AddComponent<DatosDragon>();
		PantallaGeneralAD p = Objeto("PantallaGeneral").AddComponent<PantallaGeneralAD>();
		p.imagenPrincipal = Tex("FondoAmigo"); p.barrasVida = Tex("BarraVida"); p.magias = Tex("Magias"); p.imagenCargando = Tex("Cargando");
		p.texturasObjetos = new[] { Tex("Danza"), Tex("Pirueta"), Tex("Vuelo"), Tex("Fuego") };
		p.estiloEnBlanco = Estilo("EnBlanco"); p.estiloMensaje = Estilo("Mensaje"); p.estiloNumeros = Estilo("Numeros"); p.estiloNumeros2 = Estilo("Numeros2");
		ControlOnline c = Objeto("ControlOnline").AddComponent<ControlOnline>();
		c.texturaCorazonGris = Tex("CorazonGris"); c.estiloEnBlanco = Estilo("EnBlanco");
	}

	static void InterfazDeJuego(string juego)
	{
		InterfazJuego i = Objeto("InterfazJuego").AddComponent<InterfazJuego>();
		// juegoActual holds the scene name, e.g. "esquivar" for that food game.
		i.juegoActual = juego;
		i.barraSuperior = Tex("BarraSuperior"); i.texturaGameOver = Tex("GameOver"); i.texturaOro = Tex("Oro"); i.fondoCargando = Tex("Cargando");
		i.estiloPuntuacion = Estilo("Puntuacion"); i.estiloPuntuacionGO = Estilo("PuntuacionGO"); i.estiloEnBlanco = Estilo("EnBlanco");
	}

	// The runner kit: the runner, three coins on its way and an obstacle at z obstaculo.
	static void Kit(float obstaculo)
	{
		GameObject jugador = Objeto("Jugador");
		Caja(jugador, 1);
		// The runner gets a Rigidbody with gravity turned off, so it does not fall while the level
		// scripts move it.
		jugador.AddComponent<Rigidbody>().useGravity = false;
		jugador.AddComponent<BuildPlayTech.PlayerManager>();
		GameObject nivel = Objeto("Nivel");
		nivel.AddComponent<LevelManager>();
		nivel.AddComponent<LevelGenerator>();
		// Coins Moneda1 to Moneda3 are triggers at z 5, 10 and 15.
		for (int i = 1; i <= 3; i++) Caja(Objeto("Moneda" + i, 0, 0, 5 * i), 1, true);
		Caja(Objeto("Obstaculo", 0, 0, obstaculo), 1, true);
	}

	static void Carrera(string juego)
	{
		Camara();
		Kit(40);
		InterfazDeJuego(juego);
		GameObject d = Objeto("DragonJuegos");
		d.AddComponent<Animation>();
		// ControladorSalto calls GetComponent<DragonJuegos>() on its own object, so in JumpGame
		// both must sit on DragonJuegos; VueloDragon gets the flying dragon and a torpedo
		// indicator instead.
		if (juego == "JumpGame")
		{
			DragonJuegos dj = d.AddComponent<DragonJuegos>();
			dj.animacionDragon = Clips(2); dj.animacionesAlas = Clips(2);
			d.AddComponent<ControladorSalto>();
		}
		else
		{
			DragonJuegosVuelo dv = d.AddComponent<DragonJuegosVuelo>();
			dv.animacionDragon = Clips(2); dv.animacionesAlas = Clips(2);
			Objeto("IndicadorTorpedo", 0, 2, 20).AddComponent<TorpedoIndicator>();
		}
	}

	static void Comida(string juego)
	{
		Camara();
		// The run goes 10 units a second and the first food comes at 10 s: the obstacle at 400 is met after six foods.
		Kit(400);
		InterfazDeJuego(juego);
		Objeto("ArbitroControl").AddComponent<GameControl>();
		GameObject[] comidas = new GameObject[3];
		string[] nombres = { "Manzana", "Pastel", "Pescado" };
		for (int i = 0; i < comidas.Length; i++)
		{
			// Each food template gets a Rigidbody with gravity off plus ObjetoCaer; LanzarComida
			// receives the array through objetosInvocar.
			comidas[i] = Motor.Plantilla(nombres[i]);
			comidas[i].AddComponent<Rigidbody>().useGravity = false;
			comidas[i].AddComponent<ObjetoCaer>();
		}
		GameObject lanzador = Objeto("LanzarComida", 0, 5, 0);
		LanzarComida l = lanzador.AddComponent<LanzarComida>();
		l.objetosInvocar = comidas;
		// The flag is true only in the CaidaLibre scene and false in esquivar.
		l.juegoCaidaLibre = juego == "CaidaLibre";
	}

	/// <summary>
	/// Both the penalty template and the ball in play are fitted here, so every copy made from the
	/// template has the same scripts as the first ball.
	/// </summary>
	static void BalonPenalti(GameObject b)
	{
		Caja(b, 0.5f);
		b.AddComponent<Rigidbody>().useGravity = false;
		b.AddComponent<ControladorRebotes>();
		b.AddComponent<ControladorTouch>();
	}

	static void Penaltis()
	{
		Camara();
		ArbitroControlPenaltis a = Objeto("ArbitroControl").AddComponent<ArbitroControlPenaltis>();
		a.estiloPuntuacion = Estilo("Puntuacion"); a.estiloEnBlanco = Estilo("EnBlanco");
		a.balon = Motor.Plantilla("Balon");
		BalonPenalti(a.balon);
		// ArbitroControlPenaltis.GameOver finds "Balon" and disables its ControladorTouch, so the
		// ball in play must carry that name and that component.
		BalonPenalti(Objeto("Balon"));
		// The goal trigger is resized after Caja to 10x6x20; ControladorRebotes recognises it by
		// the name "Porteria".
		BoxCollider porteria = Caja(Objeto("Porteria", 0, 1, 25), 1, true);
		porteria.size = new Vector3(10, 6, 20);
	}

	static void Baloncesto()
	{
		Camara();
		ArbitroControlBasket a = Objeto("ArbitroControl").AddComponent<ArbitroControlBasket>();
		a.estiloPuntuacion = Estilo("Puntuacion"); a.estiloEnBlanco = Estilo("EnBlanco");
		GameObject efecto = Motor.Plantilla("EfectoCanasta");
		for (int i = 1; i <= 3; i++)
		{
			// Just above the floor, where a touch can take them (ControladorTouchBasket: z above 3.7, up to 4.8).
			GameObject b = Objeto("Balon" + i, i - 2, -1.45f, 4.4f);
			Caja(b, 0.5f);
			b.AddComponent<Rigidbody>().useGravity = false;
			b.AddComponent<AudioSource>();
			b.AddComponent<ControladorTouchBasket>();
			ControladorRebotesBasket r = b.AddComponent<ControladorRebotesBasket>();
			r.puntuacionBalon = i;
			r.efectoCanastasDeCinco = efecto;
		}
		foreach (string aro in new[] { "Hoop", "Hoop2" })
		{
			// Both hoops hold an "Encestar" clip that is not played on load and waits to be
			// started.
			Animation animacion = Objeto(aro, 0, 2, 8).AddComponent<Animation>();
			animacion.clip = new AnimationClip { name = "Encestar" };
			animacion.playAutomatically = false;
		}
		// Named trigger zones near the hoop; scripts tell these zones apart only by their names.
		Caja(Objeto("CanastaCorrecta", 0, 1.5f, 7), 2, true);
		Caja(Objeto("ControladorSeguidos", 0, 1.5f, 9), 2, true);
		Caja(Objeto("ReiniciarColBalon", 0, 1.5f, 6), 2, true);
		Caja(Objeto("ReiniciarBalon", 0, 0, 12), 4, true);
		// The floor under the hoop, where a ball bounces and rolls back, and the barrier at its near end.
		Caja(Objeto("Plane042", 0, -2.25f, 9), 1).size = new Vector3(40, 1, 10);
		Caja(Objeto("ColBarrSueloFinal", 0, -1.625f, 4), 1).size = new Vector3(40, 0.25f, 0.2f);
		// An empty object that exists only so it can be found by name.
		Objeto("Sonido5Seguidos");
	}
}
