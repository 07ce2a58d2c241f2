/*
 * Runs a pet dragon as a state machine of integer states from the estado enum, each tied to one
 * animation clip. Start registers the clips and restores hatched and dead status from PlayerPrefs.
 * Each frame, Update lets low energy, hunger or happiness override the state, raycasts touches to
 * DragonTouch, runs the fire and dance effect timers, then calls ActualizarAnimaciones and
 * CalcularExperiencia. ActualizarAnimaciones plays the clip for estadoActual and moves to
 * estadoSiguiente once a clip stops. The static Alas.estadoActual is set alongside to keep the
 * wings in step, and once dragonMuerto is true, everything after the stat check in Update is
 * skipped.
 */
using UnityEngine;

public class Dragon : MonoBehaviour {
	
	// ESTADOS:
	public enum estado { Nacer, Quieto1, Quieto2, Cansado, Cansado2, acostarse, dormir, despertar, hambriento, hambriento2, abriendoBoca, bocaAbierta, cerrandoBoca, masticando, aburrido, aburrido2, entrandoDucha, duchandose, terminarDucha, enjabonandose, muriendose, muerto, revivir, saltar, correr, remolonear, bailar, fuego, danza, vuelo, pirueta };
	/// <summary>
	/// Current state as an int cast of estado; it defaults to 0, which is estado.Nacer, until Start
	/// or another script sets it.
	/// </summary>
	public int estadoActual;
	/// <summary>
	/// State that ActualizarAnimaciones switches to when the current clip stops playing; one-shot
	/// states set it each time they are played.
	/// </summary>
	public int estadoSiguiente = (int)estado.Quieto1;

	// VARIABLES:
	public int felicidad = 100;
	/// <summary>
	/// energia, hambre and felicidad are only read in this class: below 25 each forces its low-stat
	/// state, and all three below 5 start the dying sequence.
	/// </summary>
	public int energia = 100;
	public int hambre = 100;
	/// <summary>
	/// 1 once hatched. While it is 0, neither the stat check in Update nor the automatic state
	/// promotion in ActualizarAnimaciones runs.
	/// </summary>
	public int dragonNacido;
	/// <summary>
	/// Once true, Update skips touch handling, effect timers, animation updates and experience.
	/// </summary>
	public bool dragonMuerto;

	//Ventana de interfaces
	private VoxelBusters.NativePlugins.VentanasInterfaz ventanasInterfaz;
	private InterfazPrincipal interfazPrinc; 

	// CALCULO DE EXPERIENCIA:
	public int requisitoSubirNivel;
	
	// ANIMACIONES:
	public AnimationClip[] animacionDragon = new AnimationClip[1];
	/// <summary>
	/// When true, the next ActualizarAnimaciones call does not promote estadoSiguiente even if no
	/// clip is playing; that same call then clears it.
	/// </summary>
	public bool continuarAnim;

	// FUEGO:
	public GameObject objetoFuego;
	/// <summary>
	/// Update picks entry 0, 1 or 2 depending on which wearable object is found, so this array
	/// needs at least three entries.
	/// </summary>
	public GameObject[] objetosFuegos;
	/// <summary>
	/// Seconds spent in the fuego state; reset to zero in any other state.
	/// </summary>
	private float fuegoDragon;

	/// <summary>
	/// Set once the fire object has spawned, so it is created only once per stay in fuego.
	/// </summary>
	private bool fuegoInvocado;

	// DANZA:
	public GameObject objetoLluvia;
	/// <summary>
	/// danzaDragon and danzaInvocada work like the fire pair, timing the rain object during danza.
	/// </summary>
	private float danzaDragon;

	private bool danzaInvocada;

	// Use this for initialization
	void Start () {
		// Resets the global time scale to normal, so the Time.deltaTime based timers in Update
		// advance at real speed.
		Time.timeScale = 1f;

		// GetInt returns 0 for a key that was never saved, so a first run starts unhatched.
		dragonNacido = PlayerPrefs.GetInt ("DragonNacido");

		// Both lookups go by exact scene object name; if either object is missing, later uses of
		// these references throw.
		ventanasInterfaz=GameObject.Find("VentanasInterfaz").GetComponent<VoxelBusters.NativePlugins.VentanasInterfaz>();

		interfazPrinc=GameObject.Find("InterfazPrincipal").GetComponent<InterfazPrincipal>();

		// A hatched dragon restarts in Quieto1 and its egg is removed; otherwise estadoActual
		// stays at Nacer.
		if (dragonNacido == 1) {
			DragonNacido ();
		}

		// AÑADO LAS ANIMACIONES DEL DRAGON:
		GetComponent<Animation> ().Stop ();
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.Nacer], "animacionNacer");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.Quieto1], "animacionQuieto");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.Quieto2], "animacionIddle1");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.Cansado], "animacionIddle2");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.Cansado2], "animacionCansado2");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.acostarse], "animacionAcostarse");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.dormir], "animacionDormir");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.despertar], "animacionDespertar");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.hambriento], "animacionHambriento");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.hambriento2], "animacionHambriento2");
		// vuelo and danza are added in swapped order, and the array needs at least 31 clips.
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.abriendoBoca], "abriendoBoca");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.bocaAbierta], "bocaAbierta");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.cerrandoBoca], "cerrandoBoca");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.masticando], "masticando");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.aburrido], "animacionAburrido");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.aburrido2], "animacionAburrido2");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.entrandoDucha], "animacionEntrarDucha");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.duchandose], "animacionDuchandose");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.terminarDucha], "animacionTerminarDucha");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.enjabonandose], "animacionEnjabonandose");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.muriendose], "animacionMuriendose");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.muerto], "animacionMuerto");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.revivir], "animacionRevivir");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.saltar], "animacionSaltar");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.correr], "animacionCorrer");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.remolonear], "animacionRemolonear");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.bailar], "animacionBailar");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.fuego], "animacionFuego");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.vuelo], "animacionVuelo");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.danza], "animacionDanza");
		GetComponent<Animation> ().AddClip (animacionDragon [(int)estado.pirueta], "animacionPirueta");

		// SI EL DRAGON ESTA MUERTO...
		if (PlayerPrefs.GetInt ("YaSeHaMuerto") == 1) {
			
			// EJECUTO ANIMACION DE DRAGON MUERTO:
			GetComponent<Animation>().Play("animacionMuerto");
			
			// LA ANIMACION SE EJECUTA UNA UNICA VEZ:
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			
			// DRAGON QUEDA MUERTO CON LAS ALAS:
			estadoActual= (int)estado.muerto;
			
			// DRAGON MUERTO:
			dragonMuerto=true;
			// Alas is addressed through its type, so this sets a single shared wing state.
			Alas.estadoActual=(int)Alas.estado.morirse;
			dragonMuerto=true;
			
			// MUESTRO VENTANA DRAGON MUERTO:
			ventanasInterfaz.ventanaActual=(int)VoxelBusters.NativePlugins.VentanasInterfaz.ventanas.dragonMuerto;
		}
	}
	
	void Update () {

		// Picks the fire prefab by which wearable is present: Traductor.traducir chooses a name
		// from each English/Spanish pair, and the object is looked up every frame. "Frozen Wings"
		// gives entry 1, the "Goddess Shadow (Head)" pair gives entry 2, and anything else gives
		// entry 0.
		if(GameObject.Find(Traductor.traducir(new string[]{"Frozen Wings", "Alas de Hielo"}))){
			objetoFuego=objetosFuegos[1];
		}else if(GameObject.Find(Traductor.traducir(new string[]{"Goddess Shadow (Head)", "Diosa del Sombrio (Cabeza)"}))){
			objetoFuego=objetosFuegos[2];
		}else{
			objetoFuego=objetosFuegos[0];
		}


		// Stats only override the state when the dragon has hatched, the lamp is in its initial
		// state, and no eating, shower, wake-up or trick animation is running, so those sequences
		// are never cut short by hunger, tiredness or boredom.
		if (dragonNacido == 1 && interfazPrinc.estadoLampara==(int)InterfazPrincipal.estadoNivelLampara.inicial && estadoActual!= (int)estado.abriendoBoca && estadoActual!= (int)estado.bocaAbierta && estadoActual!= (int)estado.cerrandoBoca && estadoActual!= (int)estado.masticando && estadoActual!=(int)estado.despertar && estadoActual!=(int)estado.entrandoDucha && estadoActual!=(int)estado.duchandose && estadoActual!=(int)estado.terminarDucha && estadoActual!=(int)estado.enjabonandose && estadoActual!=(int)estado.saltar && estadoActual!=(int)estado.correr && estadoActual!=(int)estado.remolonear && estadoActual!=(int)estado.bailar && estadoActual!=(int)estado.fuego && estadoActual!=(int)estado.vuelo && estadoActual!=(int)estado.danza && estadoActual!=(int)estado.pirueta) {
			// The checks run in priority order: all three stats under 5 means dying, otherwise
			// energy, then hunger, then happiness. Example: energia 20 and hambre 10 give Cansado,
			// because energy is tested first.
			if ((energia < 5) && (hambre < 5) && (felicidad < 5)) {
				estadoActual = (int)estado.muriendose;
				
				// SI ES LA PRIMERA VEZ QUE EMPIEZA A MORIR:
				if(PlayerPrefs.GetInt ("HaEmpezadoMorir")==0){
					PlayerPrefs.SetInt ("HaEmpezadoMorir",1);
				}
				
				// TIEMPO DE MUERTE: NIVEL*35 HASTA UN MÁXIMO DE 1500,
				// CUANTO MAYOR ES EL NIVEL DEL DRAGON MENOS TARDA EN MORIR
				int nivelMuertoDragon=35*PlayerPrefs.GetInt ("nivelDragon");
				
				if(nivelMuertoDragon>1500){
					nivelMuertoDragon=1500;
				}
				
				// Death happens when contadorMuerte, read from PlayerPrefs, exceeds 3500 minus the
				// capped level term. Example: level 10 gives 350, so the counter must pass 3150;
				// from level 43 on, the term is capped at 1500 and the threshold stays at 2000.
				if (PlayerPrefs.GetInt ("HaEmpezadoMorir")==1 && PlayerPrefs.GetInt ("contadorMuerte") > (3500-nivelMuertoDragon)) {
					
					PlayerPrefs.SetInt ("HaEmpezadoMorir",0);
					PlayerPrefs.SetInt ("YaSeHaMuerto", 1);
					// Clearing the counter and setting YaSeHaMuerto lets the next Start restore
					// the dead pose directly.
					PlayerPrefs.SetInt ("contadorMuerte", 0);
					
					// CONTADOR DE DRAGONES MUERTOS:
					PlayerPrefs.SetInt("vecesMuerto",PlayerPrefs.GetInt ("vecesMuerto")+1);
					
					estadoActual = (int)estado.muerto;
					// HaEmpezadoMorir ends at 2, so the first-time check above, which only reacts
					// to 0, does not set it back to 1 on later frames.
					PlayerPrefs.SetInt ("HaEmpezadoMorir",2);
				}
			} else if (energia < 25) {
				// While the one-shot Cansado2 reaction from DragonTouch is still playing, it is
				// left alone; once it stops, the state falls back to the looping Cansado. The same
				// pattern guards hambriento2 and aburrido2 below.
				if (estadoActual != (int)estado.Cansado2 || (estadoActual == (int)estado.Cansado2 && !GetComponent<Animation> ().isPlaying)) {
					estadoActual = (int)estado.Cansado;
				}
			} else if (hambre < 25) {
				if (estadoActual != (int)estado.hambriento2 || (estadoActual == (int)estado.hambriento2 && !GetComponent<Animation> ().isPlaying)) {
					estadoActual = (int)estado.hambriento;
				}
			} else if (felicidad < 25) {
				if (estadoActual != (int)estado.aburrido2 || (estadoActual == (int)estado.aburrido2 && !GetComponent<Animation> ().isPlaying)) {
					estadoActual = (int)estado.aburrido;
				}
			} else if (estadoActual == (int)estado.Cansado) {
				// With every stat back at 25 or more, a low-stat loop state returns to Quieto1.
				estadoActual = (int)estado.Quieto1;
			} else if (estadoActual == (int)estado.hambriento) {
				estadoActual = (int)estado.Quieto1;
			} else if (estadoActual == (int)estado.aburrido) {
				estadoActual = (int)estado.Quieto1;
			} else if (estadoActual == (int)estado.muriendose) {
				// ESTADO EN QUE REVIVE EL DRAGON AUTOMATICAMENTE SI SE REALIZAN CUIDADOS
				estadoActual = (int)estado.revivir;
				
			}
		}
		// After death this whole block is skipped, including ActualizarAnimaciones, so the last
		// clip set keeps playing.
		if(!dragonMuerto){
			// Every touch that begins is raycast and the hit object receives DragonTouch;
			// SendMessage requires a receiver, so objects without that method raise an error.
			foreach (Touch touch in Input.touches) {
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				if (touch.phase == TouchPhase.Began && Physics.Raycast(ray, out hit)) { 
					hit.transform.SendMessage("DragonTouch");
				}
			}
			
			// CONTADOR PARA FUEGO:
			if(estadoActual==(int)estado.fuego){
				fuegoDragon=fuegoDragon+1*Time.deltaTime;
			}else if(estadoActual!=(int)estado.fuego){
				fuegoDragon=0f;
				fuegoInvocado=false;
			}
			
			// At 3.5 seconds the fire object is spawned once and the wings spread. From 5.5
			// seconds on, every frame still in fuego sets the wings to volando and destroys the
			// object found by the name FuegoDragon.
			if(fuegoDragon>=3.5f && !fuegoInvocado){
				Alas.estadoActual=(int)Alas.estado.iddleDesplegadas;
				
				GameObject objInvocado = (GameObject)Instantiate(objetoFuego);
				objInvocado.name="FuegoDragon";
				
				// Parenting to the object named cabeza makes the fire follow the head; the local
				// transform values are copied from the prefab.
				objInvocado.transform.parent = GameObject.Find("cabeza").transform;
				objInvocado.transform.localPosition = objetoFuego.transform.position;
				objInvocado.transform.localRotation = objetoFuego.transform.rotation;
				objInvocado.transform.localScale = objetoFuego.transform.localScale;
				
				fuegoInvocado=true;
				
			}else if(fuegoDragon>=5.5f && fuegoInvocado){
				Alas.estadoActual=(int)Alas.estado.volando;
				
				Destroy(GameObject.Find("FuegoDragon"));
			}
			
			// CONTADOR PARA DANZA:
			if(estadoActual==(int)estado.danza){
				danzaDragon=danzaDragon+1*Time.deltaTime;
			}else if(estadoActual!=(int)estado.danza){
				danzaDragon=0f;
				danzaInvocada=false;
			}
			
			// Rain spawns once at 1.5 seconds into danza. At 7.5 seconds it is destroyed and the
			// state returns to Quieto1, which resets the timer on the next frame. The danza clip
			// loops and never stops playing, so in this class this timer is what ends the dance.
			if(danzaDragon>=1.5f && !danzaInvocada){
				
				GameObject objInvocado = (GameObject)Instantiate(objetoLluvia);
				objInvocado.name="LluviaDragon";
				
				danzaInvocada=true;
				
			}else if(danzaDragon>=7.5f && danzaInvocada){
				Destroy(GameObject.Find("LluviaDragon"));
				estadoActual=(int)estado.Quieto1;
			}
			
			// State changes made earlier in this frame are played right away, and the level-up
			// check follows.
			ActualizarAnimaciones ();
			CalcularExperiencia ();
		}
		
	}
	void ActualizarAnimaciones(){
		// Promotion only happens once the current clip has stopped, which for WrapMode.Once is at
		// its end. Loop and PingPong clips keep playing, so their states change only when
		// estadoActual is set elsewhere or the animation is stopped. Example: acostarse plays once
		// and then dormir; dormir loops, so its estadoSiguiente of despertar is reached only that
		// way.
		if (!GetComponent<Animation> ().isPlaying && dragonNacido == 1 && !continuarAnim) {
			estadoActual = estadoSiguiente;
			// Reaching Quieto1 through promotion also spreads the wings again.
			if(estadoActual==(int)estado.Quieto1){
				Alas.estadoActual=(int)Alas.estado.iddleDesplegadas;
			}
		}
		
		// Play and wrapMode are applied every frame for the current state, not only when the state
		// is entered.
		if (estadoActual == (int)estado.Nacer) {
			// ANIMACION DE NACER:
			GetComponent<Animation> ().Play ("animacionNacer");
			// LA ANIMACION SE EJECUTA UNA UNICA VEZ!
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
			
		} else if (estadoActual == (int)estado.Quieto1) {
			GetComponent<Animation> ().Play ("animacionQuieto");
			GetComponent<Animation> ().wrapMode = WrapMode.PingPong;
			
		} else if (estadoActual == (int)estado.Quieto2) {
			GetComponent<Animation> ().Play ("animacionIddle1");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		} else if (estadoActual == (int)estado.Cansado) {
			GetComponent<Animation> ().Play ("animacionIddle2");
			GetComponent<Animation> ().wrapMode = WrapMode.Loop;
		} else if (estadoActual == (int)estado.Cansado2) {
			GetComponent<Animation> ().Play ("animacionCansado2");
			// LA ANIMACION SE EJECUTA UNA UNICA VEZ!
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Cansado;
		} else if (estadoActual == (int)estado.acostarse) {
			GetComponent<Animation> ().Play ("animacionAcostarse");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.dormir;
		} else if (estadoActual == (int)estado.dormir) {
			GetComponent<Animation> ().Play ("animacionDormir");
			GetComponent<Animation> ().wrapMode = WrapMode.Loop;
			estadoSiguiente = (int)estado.despertar;
		} else if (estadoActual == (int)estado.despertar) {
			GetComponent<Animation> ().Play ("animacionDespertar");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		} else if (estadoActual == (int)estado.hambriento) {
			GetComponent<Animation> ().Play ("animacionHambriento");
			GetComponent<Animation> ().wrapMode = WrapMode.Loop;
		} else if (estadoActual == (int)estado.hambriento2) {
			GetComponent<Animation> ().Play ("animacionHambriento2");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.hambriento;
		} else if (estadoActual == (int)estado.abriendoBoca) {
			GetComponent<Animation> ().Play ("abriendoBoca");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			// The feeding sequence opens the mouth once and then holds bocaAbierta in a loop; its
			// estadoSiguiente is used only if that loop stops.
			estadoSiguiente = (int)estado.bocaAbierta;
		} else if (estadoActual == (int)estado.bocaAbierta) {
			GetComponent<Animation> ().Play ("bocaAbierta");
			GetComponent<Animation> ().wrapMode = WrapMode.Loop;
			estadoSiguiente = (int)estado.Cansado;
		} else if (estadoActual == (int)estado.cerrandoBoca) {
			GetComponent<Animation> ().Play ("cerrandoBoca");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		} else if (estadoActual == (int)estado.masticando) {
			GetComponent<Animation> ().Play ("masticando");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		} else if (estadoActual == (int)estado.aburrido) {
			GetComponent<Animation> ().Play ("animacionAburrido");
			GetComponent<Animation> ().wrapMode = WrapMode.PingPong;
		} else if (estadoActual == (int)estado.aburrido2) {
			GetComponent<Animation> ().Play ("animacionAburrido2");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.aburrido;
		} else if (estadoActual == (int)estado.entrandoDucha) {
			GetComponent<Animation> ().Play ("animacionEntrarDucha");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.duchandose;
		} else if (estadoActual == (int)estado.duchandose) {
			GetComponent<Animation> ().Play ("animacionDuchandose");
			GetComponent<Animation> ().wrapMode = WrapMode.Loop;
		} else if (estadoActual == (int)estado.terminarDucha) {
			GetComponent<Animation> ().Play ("animacionTerminarDucha");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		} else if (estadoActual == (int)estado.enjabonandose) {
			GetComponent<Animation> ().Play ("animacionEnjabonandose");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		} else if (estadoActual == (int)estado.muriendose) {
			GetComponent<Animation> ().Play ("animacionMuriendose");
			GetComponent<Animation> ().wrapMode = WrapMode.Loop;
		} else if (estadoActual == (int)estado.muerto) {
			GetComponent<Animation> ().Play ("animacionMuerto");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;

			// DRAGON QUEDA MUERTO CON LAS ALAS:
			Alas.estadoActual=(int)Alas.estado.morirse;
			
			// Setting dragonMuerto here stops Update from calling this method again, so this
			// branch runs once per death.
			dragonMuerto=true;
			PlayerPrefs.SetInt ("YaSeHaMuerto", 1);
			
			// MUESTRO VENTANA DRAGON MUERTO:
			ventanasInterfaz.ventanaActual=(int)VoxelBusters.NativePlugins.VentanasInterfaz.ventanas.dragonMuerto;

		} else if (estadoActual == (int)estado.revivir) {
			GetComponent<Animation> ().Play ("animacionRevivir");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		} else if (estadoActual == (int)estado.saltar) {
			GetComponent<Animation> ().Play ("animacionSaltar");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		} else if (estadoActual == (int)estado.correr) {
			GetComponent<Animation> ().Play ("animacionCorrer");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		} else if (estadoActual == (int)estado.remolonear) {
			GetComponent<Animation> ().Play ("animacionRemolonear");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		} else if (estadoActual == (int)estado.bailar) {
			GetComponent<Animation> ().Play ("animacionBailar");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		} else if (estadoActual == (int)estado.fuego) {
			GetComponent<Animation> ().Play ("animacionFuego");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		} else if (estadoActual == (int)estado.vuelo) {
			GetComponent<Animation> ().Play ("animacionVuelo");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		} else if (estadoActual == (int)estado.pirueta) {
			GetComponent<Animation> ().Play ("animacionPirueta");
			GetComponent<Animation> ().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		} else if (estadoActual == (int)estado.danza) {
			GetComponent<Animation> ().Play ("animacionDanza");
			GetComponent<Animation> ().wrapMode = WrapMode.Loop;
		}
		// Cleared on every call, so continuarAnim holds back promotion for one frame only.
		continuarAnim = false;
	}
	/// <summary>
	/// Runs when a touch raycast from Update hits this object, through SendMessage. Random.Range(1,
	/// 1000) returns 1 to 999, so only 951 to 999 pass: 49 values, or about 4.9% of touches.
	/// </summary>
	void DragonTouch(){
		int random = Random.Range (1, 1000);
		if (random > 950) {
			// Each cap only limits when a reward is given, so a value can end above it:
			// felicidadDragon at 9 becomes 11.
			if(PlayerPrefs.GetInt("felicidadDragon") < 10){
				PlayerPrefs.SetInt("felicidadDragon",PlayerPrefs.GetInt("felicidadDragon")+2);
			}
			if(PlayerPrefs.GetInt("oroDragon") < 15){
				PlayerPrefs.SetInt("oroDragon",PlayerPrefs.GetInt("oroDragon")+1);
			}
			
			// Reactions happen only while ventanaActual is 0. In a state that is not low-stat,
			// only Quieto1 reacts, switching to the one-shot Quieto2, which returns to Quieto1.
			if ((estadoActual != (int)estado.Cansado) && (estadoActual!=(int)estado.hambriento) && (estadoActual!=(int)estado.aburrido) && ventanasInterfaz.ventanaActual==0) {
				if (estadoActual == (int)estado.Quieto1) {
					estadoActual = (int)estado.Quieto2;
					Alas.estadoActual=(int)Alas.estado.volando;
				}
			} else if ((estadoActual == (int)estado.Cansado) && ventanasInterfaz.ventanaActual==0) {
				// Each low-stat loop is swapped for its one-shot variant, which returns to the
				// loop when done. Random.Range(0, 10) returns 0 to 9, so the bonus of 1 happiness,
				// 5 experience and 1 gold has a 1 in 10 chance and ignores the caps above.
				estadoActual = (int)estado.Cansado2;
				if(Random.Range(0,10)==1){

					PlayerPrefs.SetInt("felicidadDragon",PlayerPrefs.GetInt("felicidadDragon")+1);
					PlayerPrefs.SetInt("experienciaDragon",PlayerPrefs.GetInt("experienciaDragon")+5);
					PlayerPrefs.SetInt("oroDragon",PlayerPrefs.GetInt("oroDragon")+1);
					
				}
			} else if ((estadoActual == (int)estado.hambriento) && ventanasInterfaz.ventanaActual==0) {
				estadoActual = (int)estado.hambriento2;
				if(Random.Range(0,10)==1){
					
					PlayerPrefs.SetInt("felicidadDragon",PlayerPrefs.GetInt("felicidadDragon")+1);
					PlayerPrefs.SetInt("experienciaDragon",PlayerPrefs.GetInt("experienciaDragon")+5);
					PlayerPrefs.SetInt("oroDragon",PlayerPrefs.GetInt("oroDragon")+1);
					
				}
			} else if ((estadoActual == (int)estado.aburrido) && ventanasInterfaz.ventanaActual==0) {
				estadoActual = (int)estado.aburrido2;
				if(Random.Range(0,10)==1){
					
					PlayerPrefs.SetInt("felicidadDragon",PlayerPrefs.GetInt("felicidadDragon")+1);
					PlayerPrefs.SetInt("experienciaDragon",PlayerPrefs.GetInt("experienciaDragon")+5);
					PlayerPrefs.SetInt("oroDragon",PlayerPrefs.GetInt("oroDragon")+1);
					
				}
			} 
		}
	}
	
	/// <summary>
	/// Puts the dragon straight into idle, turns the object named CamaraGiratoria to a fixed yaw
	/// and destroys the object named huevo. Only the field is set; the DragonNacido preference is
	/// not written here, and a missing camera object makes the rotation throw.
	/// </summary>
	void DragonNacido(){
		
		estadoActual = (int)estado.Quieto1;
		
		GameObject camaraGiratoria = GameObject.Find ("CamaraGiratoria");
		camaraGiratoria.transform.rotation = Quaternion.Euler (0f, 43.47261f, 0f);
		dragonNacido = 1;
		
		Destroy(GameObject.Find("huevo"));
		
	}
	
	/// <summary>
	/// Recomputes the level requirement every frame from the nivelDragon preference as 1 + 25n +
	/// n*n*m, with m rising from 10 to 160 by level band. Example: level 3 needs 1 + 75 + 90 = 166;
	/// level 12 needs 1 + 300 + 5760 = 6061.
	/// </summary>
	void CalcularExperiencia(){
		
		// This value applies from level 28 upward.
		int multiplicadorExp=160;
		
		if(PlayerPrefs.GetInt ("nivelDragon")<=5){
			multiplicadorExp=10;// 1-5
		}else if(PlayerPrefs.GetInt ("nivelDragon")<=10){
			multiplicadorExp=25;// 6-10
		}else if(PlayerPrefs.GetInt ("nivelDragon")<15){
			multiplicadorExp=40;// 11-14
		}else if(PlayerPrefs.GetInt ("nivelDragon")<20){
			multiplicadorExp=80;// 15-19
		}else if(PlayerPrefs.GetInt ("nivelDragon")<28){
			multiplicadorExp=120;// 20-27
		}
		
		// FÓRMULA EXPONENCIAL ASCENDENTE
		requisitoSubirNivel = (1 + (25 * (PlayerPrefs.GetInt ("nivelDragon"))) + ((PlayerPrefs.GetInt ("nivelDragon")) * ((PlayerPrefs.GetInt ("nivelDragon")) * multiplicadorExp)));
		
		// One level is gained per call and the leftover experience is kept, so a large surplus
		// levels up again on following frames. Example: 200 experience at level 3 leaves 34 at
		// level 4.
		if (PlayerPrefs.GetInt ("experienciaDragon") >= requisitoSubirNivel) {
			
			PlayerPrefs.SetInt ("nivelDragon", PlayerPrefs.GetInt ("nivelDragon") + 1);
			PlayerPrefs.SetInt ("experienciaDragon", PlayerPrefs.GetInt ("experienciaDragon") - requisitoSubirNivel);
			
			ventanasInterfaz.ventanaActual=(int)VoxelBusters.NativePlugins.VentanasInterfaz.ventanas.subirNivel;
			
			// Each level-up refills the three stat preferences to 101.
			PlayerPrefs.SetInt ("energiaDragon",101);
			PlayerPrefs.SetInt ("hambreDragon",101);
			PlayerPrefs.SetInt ("felicidadDragon",101);
			
		}
	}
}
