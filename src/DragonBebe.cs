/*
 * Drives the baby dragon's animations as a state machine keyed by the estado enum, which also
 * indexes the clip array that Start registers. Each frame, Update may copy action states from the
 * large Dragon component and derives a needs state from felicidad, energia and hambre. It then
 * times the fire and dance effects, and ActualizarAnimaciones plays the clip for estadoActual and
 * moves on to estadoSiguiente when a clip ends. Touches are raycast and answered through
 * DragonTouch, which can switch idle or needs states to variants and raise persisted stats. Death
 * flags, counters and rewards are read and written through PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;

public class DragonBebe : MonoBehaviour 
{
	/// <summary>
	/// Values double as indices into animacionDragon and are compared with the integer states of
	/// other components, so reordering members changes which clip each state plays.
	/// </summary>
	public enum estado
	{
		Nacer,
		Quieto1,
		Quieto2,
		Cansado,
		Cansado2,
		acostarse,
		dormir,
		despertar,
		hambriento,
		hambriento2,
		abriendoBoca,
		bocaAbierta,
		cerrandoBoca,
		masticando,
		aburrido,
		aburrido2,
		entrandoDucha,
		duchandose,
		terminarDucha,
		enjabonandose,
		muriendose,
		muerto,
		revivir,
		saltar,
		correr,
		remolonear,
		bailar,
		fuego,
		danza,
		vuelo,
		pirueta
	}
	
	/// <summary>
	/// Holds an estado value as an int, written within Update in this order: copied from the large
	/// dragon, needs logic, touch handling, the dance timer, then ActualizarAnimaciones.
	/// </summary>
	public int estadoActual;
	/// <summary>
	/// Defaults to Quieto1, so a finished clip falls back to idle until a state sets another
	/// successor.
	/// </summary>
	public int estadoSiguiente = (int)estado.Quieto1;
	/// <summary>
	/// Loaded from the DragonNacido key in Start; only the value 1 enables the needs logic and the
	/// clip-end advance in ActualizarAnimaciones.
	/// </summary>
	public int dragonNacido;
	
	/// <summary>
	/// Set by the muerto branch of ActualizarAnimaciones; once true, Update skips touches, effect
	/// timers and animation updates.
	/// </summary>
	public bool dragonMuerto;
	
	private VoxelBusters.NativePlugins.VentanasInterfaz ventanasInterfaz;
	private InterfazPrincipal interfazPrinc;
	private Dragon dragonGrande;
	
	/// <summary>
	/// Stats compared against the thresholds 5 and 25 in Update; starting at 100 keeps the dragon
	/// out of every needs state until something lowers them.
	/// </summary>
	public int felicidad = 100;
	public int energia = 100;
	public int hambre = 100;
	public int requisitoSubirNivel;
	/// <summary>
	/// When true, the next ActualizarAnimaciones call does not advance to estadoSiguiente even if
	/// no clip is playing; that call clears it at its end, so it holds for one call only.
	/// </summary>
	public bool continuarAnim;
	
	/// <summary>
	/// Indexed by estado, so the Inspector must fill at least 31 entries; Start reads up to index
	/// 30 (pirueta) and throws with fewer.
	/// </summary>
	public AnimationClip[] animacionDragon = new AnimationClip[1];
	
	public GameObject objetoFuego;
	/// <summary>
	/// Index 1 is used while an object named AlasBebe de Hielo exists in the scene, index 0
	/// otherwise; Update reselects it every frame.
	/// </summary>
	public GameObject[] objetosFuegos;
	
	/// <summary>
	/// Seconds spent in the fuego state, reset to 0 as soon as the state changes; fuegoInvocado
	/// makes the fire object spawn once per fuego run.
	/// </summary>
	private float fuegoDragon;
	private bool fuegoInvocado;
	
	public GameObject objetoLluvia;
	
	/// <summary>
	/// Same timer-and-flag pair as the fire fields, but for the danza state and its rain object.
	/// </summary>
	private float danzaDragon;
	private bool danzaInvocada;
	
	void Start () 
	{
		
		// Restores normal time scale; the fire and dance timers add Time.deltaTime and would never
		// advance at scale 0.
		Time.timeScale = 1;
		
		dragonNacido = PlayerPrefs.GetInt("DragonNacido");
		
		// These lookups by name run once; if any named object is missing, GetComponent is called
		// on null and Start fails with a NullReferenceException.
		ventanasInterfaz = GameObject.Find("VentanasInterfaz").GetComponent<VoxelBusters.NativePlugins.VentanasInterfaz>();
		interfazPrinc = GameObject.Find("InterfazPrincipal").GetComponent<InterfazPrincipal>();
		dragonGrande = GameObject.Find("Dragon").GetComponent<Dragon>();
		
		// Each clip is registered under a fixed name that ActualizarAnimaciones plays by string,
		// so renaming one here requires the same change there.
		GetComponent<Animation>().Stop();
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.Nacer], "animacionNacer");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.Quieto1], "animacionQuieto");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.Quieto2], "animacionIddle1");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.Cansado], "animacionIddle2");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.Cansado2], "animacionCansado2");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.acostarse], "animacionAcostarse");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.dormir], "animacionDormir");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.despertar], "animacionDespertar");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.hambriento], "animacionHambriento");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.hambriento2], "animacionHambriento2");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.abriendoBoca], "abriendoBoca");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.bocaAbierta], "bocaAbierta");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.cerrandoBoca], "cerrandoBoca");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.masticando], "masticando");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.aburrido], "animacionAburrido");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.aburrido2], "animacionAburrido2");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.entrandoDucha], "animacionEntrarDucha");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.duchandose], "animacionDuchandose");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.terminarDucha], "animacionTerminarDucha");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.enjabonandose], "animacionEnjabonandose");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.muriendose], "animacionMuriendose");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.muerto], "animacionMuerto");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.revivir], "animacionRevivir");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.saltar], "animacionSaltar");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.correr], "animacionCorrer");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.remolonear], "animacionRemolonear");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.bailar], "animacionBailar");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.fuego], "animacionFuego");
		// vuelo and danza are added in swapped order.
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.vuelo], "animacionVuelo");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.danza], "animacionDanza");
		GetComponent<Animation>().AddClip(animacionDragon[(int)estado.pirueta], "animacionPirueta");
		

	}
	
	
	void Update () 
	{
		
		// Action states of the large Dragon are mirrored so the baby joins sleeping, eating,
		// showering, dancing and the fire or pirouette moves; the comparison uses this class's
		// enum numbers, so both enums must agree on these values.
		if(dragonGrande.estadoActual == (int)estado.acostarse 
		   || dragonGrande.estadoActual == (int)estado.dormir 
		   || dragonGrande.estadoActual == (int)estado.despertar
		   || dragonGrande.estadoActual == (int)estado.fuego
		   || dragonGrande.estadoActual == (int)estado.pirueta
		   || dragonGrande.estadoActual == (int)estado.duchandose
		   || dragonGrande.estadoActual == (int)estado.entrandoDucha
		   || dragonGrande.estadoActual == (int)estado.enjabonandose
		   || dragonGrande.estadoActual == (int)estado.abriendoBoca
		   || dragonGrande.estadoActual == (int)estado.cerrandoBoca
		   || dragonGrande.estadoActual == (int)estado.masticando
		   || dragonGrande.estadoActual == (int)estado.remolonear
		   || dragonGrande.estadoActual == (int)estado.bailar
		   || dragonGrande.estadoActual == (int)estado.terminarDucha)
		{
			estadoActual = dragonGrande.estadoActual;
		}
		
		if(GameObject.Find("AlasBebe de Hielo"))
		{
			objetoFuego = objetosFuegos[1];
		}
		else
		{
			objetoFuego = objetosFuegos[0];
		}
		
		// Needs logic runs only after hatching, while the lamp is at its initial level and while
		// no scripted action state is active, so those sequences are never cut short. Priority is
		// dying, then energy, hunger and happiness, then recovery to idle.
		if(dragonNacido == 1 
		   && interfazPrinc.estadoLampara == (int)InterfazPrincipal.estadoNivelLampara.inicial
		   && estadoActual != (int)estado.abriendoBoca
		   && estadoActual != (int)estado.bocaAbierta
		   && estadoActual != (int)estado.cerrandoBoca
		   && estadoActual != (int)estado.masticando
		   && estadoActual != (int)estado.despertar
		   && estadoActual != (int)estado.entrandoDucha
		   && estadoActual != (int)estado.duchandose
		   && estadoActual != (int)estado.terminarDucha
		   && estadoActual != (int)estado.enjabonandose
		   && estadoActual != (int)estado.saltar
		   && estadoActual != (int)estado.correr
		   && estadoActual != (int)estado.remolonear
		   && estadoActual != (int)estado.bailar
		   && estadoActual != (int)estado.fuego
		   && estadoActual != (int)estado.vuelo
		   && estadoActual != (int)estado.danza
		   && estadoActual != (int)estado.pirueta
		   )
		{
			
			// All three stats must be under 5 to start dying; a single low stat only reaches its
			// matching needs branch below.
			if(energia < 5 && hambre < 5 && felicidad < 5)
			{
				// If the stats later recover, the last branch turns it into revivir.
				estadoActual = (int)estado.muriendose;
				
	
				// The flag moves from 0 to 1 here and ends at 2 after death, so neither this check
				// nor the death check below fires again.
				if(PlayerPrefs.GetInt("HaEmpezadoMorir") == 0)
				{
					PlayerPrefs.SetInt("HaEmpezadoMorir", 1);
				}
				
				// Higher levels shorten the wait: level 10 gives 350 and a threshold of 3150,
				// while from level 43 on (35 × 43 = 1505) the cost is capped at 1500 and the
				// threshold stays at 2000.
				int gastoMuerte = 35 * PlayerPrefs.GetInt("nivelDragon");
				if(gastoMuerte > 1500)
				{
					gastoMuerte = 1500;
				}
				
				// contadorMuerte is only compared and reset here; death triggers once it passes
				// the threshold while the dying flag is 1.
				if(PlayerPrefs.GetInt("HaEmpezadoMorir") == 1 && PlayerPrefs.GetInt("contadorMuerte") > 3500 - gastoMuerte)
				{
					PlayerPrefs.SetInt("HaEmpezadoMorir", 0);
					PlayerPrefs.SetInt("YaSeHaMuerto", 1);
					PlayerPrefs.SetInt("contadorMuerte", 0);
					PlayerPrefs.SetInt("vecesMuerto", PlayerPrefs.GetInt("vecesMuerto") + 1);
					
					estadoActual = (int)estado.muerto;
					PlayerPrefs.SetInt("HaEmpezadoMorir", 2);
				}
				
				
			}
			
			// comprobamos si hay menos de x energia y no esta ya cansado.
			else if(energia < 25)
			{
				// A touch-triggered Cansado2 is left to finish its one-shot clip before the
				// looping Cansado returns; hambriento2 and aburrido2 below follow the same
				// pattern.
				if(estadoActual != (int)estado.Cansado2 || (estadoActual == (int)estado.Cansado2 && !GetComponent<Animation>().isPlaying))
				{
					estadoActual = (int)estado.Cansado;
				}
			}
			
			// comprobamos si hay menos de x hambre y no esta ya hambriento.
			else if(hambre < 25)
			{
				if(estadoActual != (int)estado.hambriento2 || (estadoActual == (int)estado.hambriento2 && !GetComponent<Animation>().isPlaying))
				{
					estadoActual = (int)estado.hambriento;
				}
			}
			
			// comprobamos si hay menos de x felicidad y no esta ya aburrido.
			else if(felicidad < 25)
			{
				if(estadoActual != (int)estado.aburrido2 || (estadoActual == (int)estado.aburrido2 && !GetComponent<Animation>().isPlaying))
				{
					estadoActual = (int)estado.aburrido;
				}
			}
			
			// comprobamos si esta cansado, hambriente o aburrido, pero ya no sigue en esta condicion.
			else if(estadoActual == (int)estado.Cansado)
			{
				// Reached only when every stat is 25 or more, so a looping needs state, which sets
				// no successor, is ended here.
				estadoActual = (int)estado.Quieto1;
			}
			
			else if(estadoActual == (int)estado.hambriento)
			{
				estadoActual = (int)estado.Quieto1;
			}
			
			else if(estadoActual == (int)estado.aburrido)
			{
				estadoActual = (int)estado.Quieto1;
			}
			
			else if(estadoActual == (int)estado.muriendose)
			{
				// Once the stats are back to 25 or more, dying turns into revivir, whose clip then
				// chains to Quieto1.
				estadoActual = (int)estado.revivir;
			}
			
		}
		
		if(!dragonMuerto)
		{
		
			// Each new touch is raycast from the main camera and DragonTouch is sent to whichever
			// object was hit, so only objects with a matching method react; SendMessage logs an
			// error for a hit object without a receiver.
			foreach(Touch touch in Input.touches) 
			{
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				if(touch.phase == TouchPhase.Began && Physics.Raycast(ray, out hit))
				{
					hit.transform.SendMessage("DragonTouch");
				}
				
			}
			
			// indicamos que el bebe lanzara Fuego.
			if(estadoActual == (int)estado.fuego)
			{
				// Example: entering fuego at t = 0, the fire object appears at 3.5 s and is
				// removed at 5.5 s if the state still lasts.
				fuegoDragon += 1 * Time.deltaTime;
			}
			else if(estadoActual != (int)estado.fuego)
			{
				fuegoDragon = 0;
				fuegoInvocado = false;
			}
			
			if(fuegoDragon >= 3.5f && !fuegoInvocado)
			{
				AlasBebe.estadoActual = (int)AlasBebe.estado.iddleDesplegadas;
				GameObject objeto;
				objeto = (GameObject)Instantiate(objetoFuego);
				objeto.name = "FuegoDragon";
				objeto.transform.parent = GameObject.Find("cabeza").transform;
				// The prefab's own position and rotation are applied as local offsets under
				// cabeza, so the prefab's stored transform decides where the fire sits on the
				// head.
				objeto.transform.localPosition = objetoFuego.transform.position;
				objeto.transform.localRotation = objetoFuego.transform.rotation;
				objeto.transform.localScale = objetoFuego.transform.localScale;
				fuegoInvocado = true;
				
			}
			else if(fuegoDragon >= 5.5f && fuegoInvocado)
			{
				AlasBebe.estadoActual = (int)AlasBebe.estado.volando;
				Destroy(GameObject.Find("FuegoDragon"));
			}
			
			// indicamos que el bebe lanzara lluvia de colores.
			if(estadoActual == (int)estado.danza)
			{
				danzaDragon += 1 * Time.deltaTime;
			}
			else if(estadoActual != (int)estado.danza)
			{
				danzaDragon = 0;
				danzaInvocada = false;
			}
			
			// danza loops and sets no successor, so this timer ends it: rain appears at 1.5 s, and
			// at 7.5 s it is destroyed and the state forced to Quieto1, which resets the timer on
			// the next frame.
			if(danzaDragon >= 1.5f && !danzaInvocada)
			{
				GameObject objeto;
				objeto = (GameObject)Instantiate(objetoLluvia);
				objeto.name = "LluviaDragon";
				danzaInvocada = true;
				
			}
			else if(danzaDragon >= 7.5f && danzaInvocada)
			{
				Destroy(GameObject.Find("LluviaDragon"));
				estadoActual = (int)estado.Quieto1;
			}
			
			ActualizarAnimaciones();
		
		}
		
	}
	
	void ActualizarAnimaciones()
	{
		
		// The advance happens only when no clip is playing, after hatching and unless
		// continuarAnim blocks it; looping states therefore stay until Update or a touch changes
		// estadoActual.
		if(!GetComponent<Animation>().isPlaying && dragonNacido == 1 && !continuarAnim)
		{
			estadoActual = estadoSiguiente;
			
			// comprobamos despues de una pirueta y vuelo que vuelve a quieto el fuego, alas e iconos.
			if(estadoActual == (int)estado.Quieto1)
			{
				AlasBebe.estadoActual = (int)AlasBebe.estado.iddleDesplegadas;
			}
			
		}
		
		
		// Each branch plays one clip; one-shot branches name their successor, while looping ones
		// leave estadoSiguiente as it was.
		if(estadoActual == (int)estado.Nacer)
		{
			GetComponent<Animation>().Play("animacionNacer");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			
			estadoSiguiente = (int)estado.Quieto1;
			
		}
		else if(estadoActual == (int)estado.Quieto1)
		{
			GetComponent<Animation>().Play("animacionQuieto");
			GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
			
		}
		else if(estadoActual == (int)estado.Quieto2)
		{
			GetComponent<Animation>().Play("animacionIddle1");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		}
		else if(estadoActual == (int)estado.Cansado)
		{
			GetComponent<Animation>().Play("animacionIddle2");
			GetComponent<Animation>().wrapMode = WrapMode.Loop;
		}
		else if(estadoActual == (int)estado.Cansado2)
		{
			GetComponent<Animation>().Play("animacionCansado2");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Cansado;
		}
		else if(estadoActual == (int)estado.acostarse)
		{
			GetComponent<Animation>().Play("animacionAcostarse");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.dormir;
		}
		else if(estadoActual == (int)estado.dormir)
		{
			GetComponent<Animation>().Play("animacionDormir");
			GetComponent<Animation>().wrapMode = WrapMode.Loop;
			estadoSiguiente = (int)estado.despertar;
		}
		else if(estadoActual == (int)estado.despertar)
		{
			GetComponent<Animation>().Play("animacionDespertar");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		}
		else if(estadoActual == (int)estado.hambriento)
		{
			GetComponent<Animation>().Play("animacionHambriento");
			GetComponent<Animation>().wrapMode = WrapMode.Loop;
		}
		else if(estadoActual == (int)estado.hambriento2)
		{
			GetComponent<Animation>().Play("animacionHambriento2");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.hambriento;
		}
		else if(estadoActual == (int)estado.abriendoBoca)
		{
			GetComponent<Animation>().Play("abriendoBoca");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.bocaAbierta;
		}
		else if(estadoActual == (int)estado.bocaAbierta)
		{
			GetComponent<Animation>().Play("bocaAbierta");
			GetComponent<Animation>().wrapMode = WrapMode.Loop;
			estadoSiguiente = (int)estado.Cansado;
		}
		else if(estadoActual == (int)estado.cerrandoBoca)
		{
			GetComponent<Animation>().Play("cerrandoBoca");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		}
		else if(estadoActual == (int)estado.masticando)
		{
			GetComponent<Animation>().Play("masticando");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		}
		else if(estadoActual == (int)estado.aburrido)
		{
			GetComponent<Animation>().Play("animacionAburrido");
			GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
		}
		else if(estadoActual == (int)estado.aburrido2)
		{
			GetComponent<Animation>().Play("animacionAburrido2");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.aburrido;
		}
		else if(estadoActual == (int)estado.entrandoDucha)
		{
			GetComponent<Animation>().Play("animacionEntrarDucha");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.duchandose;
		}
		else if(estadoActual == (int)estado.duchandose)
		{
			GetComponent<Animation>().Play("animacionDuchandose");
			GetComponent<Animation>().wrapMode = WrapMode.Loop;
		}
		else if(estadoActual == (int)estado.terminarDucha)
		{
			GetComponent<Animation>().Play("animacionTerminarDucha");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		}
		else if(estadoActual == (int)estado.enjabonandose)
		{
			GetComponent<Animation>().Play("animacionEnjabonandose");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		}
		else if(estadoActual == (int)estado.muriendose)
		{
			GetComponent<Animation>().Play("animacionMuriendose");
			GetComponent<Animation>().wrapMode = WrapMode.Loop;
		}
		else if(estadoActual == (int)estado.muerto)
		{
			// Death is final for this component: dragonMuerto stops Update from calling this
			// method again, and YaSeHaMuerto is persisted.
			GetComponent<Animation>().Play("animacionMuerto");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			AlasBebe.estadoActual = (int)AlasBebe.estado.muerto;
			dragonMuerto = true;
			PlayerPrefs.SetInt("YaSeHaMuerto", 1);
		}
		else if(estadoActual == (int)estado.revivir)
		{
			GetComponent<Animation>().Play("animacionRevivir");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		}
		else if(estadoActual == (int)estado.saltar)
		{
			GetComponent<Animation>().Play("animacionSaltar");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		}
		else if(estadoActual == (int)estado.correr)
		{
			GetComponent<Animation>().Play("animacionCorrer");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		}
		else if(estadoActual == (int)estado.remolonear)
		{
			GetComponent<Animation>().Play("animacionRemolonear");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		}
		else if(estadoActual == (int)estado.bailar)
		{
			GetComponent<Animation>().Play("animacionBailar");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		}
		else if(estadoActual == (int)estado.fuego)
		{
			GetComponent<Animation>().Play("animacionFuego");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		}
		
		else if(estadoActual == (int)estado.vuelo)
		{
			GetComponent<Animation>().Play("animacionVuelo");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		}
		else if(estadoActual == (int)estado.pirueta)
		{
			GetComponent<Animation>().Play("animacionPirueta");
			GetComponent<Animation>().wrapMode = WrapMode.Once;
			estadoSiguiente = (int)estado.Quieto1;
		}
		else if(estadoActual == (int)estado.danza)
		{
			GetComponent<Animation>().Play("animacionDanza");
			GetComponent<Animation>().wrapMode = WrapMode.Loop;
		}
		
		continuarAnim = false;
	}
	
	void DragonTouch() 
	{
		// Random.Range with ints excludes the upper bound, giving 1 to 999; only 951 to 999 pass,
		// 49 of 999 values, about 4.9% of touches.
		int numAleatorio = Random.Range(1, 1000);
		
		if(numAleatorio > 950)
		{
			// The caps are checked only before adding, so felicidadDragon can reach 11 while
			// oroDragon stops at 15.
			if(PlayerPrefs.GetInt("felicidadDragon") < 10)
			{
				PlayerPrefs.SetInt("felicidadDragon", PlayerPrefs.GetInt("felicidadDragon") + 2);
			}
			
			if(PlayerPrefs.GetInt("oroDragon") < 15)
			{
				PlayerPrefs.SetInt("oroDragon", PlayerPrefs.GetInt("oroDragon") + 1);
			}
			
			// Touch reactions require no open window (ventanaActual 0); idle Quieto1 turns into
			// the one-shot Quieto2, while a needs state switches to its variant, which Update lets
			// finish before returning.
			if(estadoActual != (int)estado.Cansado 
			   && estadoActual != (int)estado.hambriento 
			   && estadoActual != (int)estado.aburrido
			   && ventanasInterfaz.ventanaActual == 0)
			{
				if(estadoActual == (int)estado.Quieto1)
				{
					estadoActual = (int)estado.Quieto2;
					AlasBebe.estadoActual = (int)AlasBebe.estado.volando;
				}
			}
			else if(estadoActual == (int)estado.Cansado 
			      && ventanasInterfaz.ventanaActual == 0)
			{
				estadoActual = (int)estado.Cansado2;
				
				// Random.Range(0, 10) yields 0 to 9, so this bonus has a one-in-ten chance and,
				// unlike the earlier additions, is not capped.
				if(Random.Range(0, 10) == 1)
				{
					PlayerPrefs.SetInt("felicidadDragon", PlayerPrefs.GetInt("felicidadDragon") + 1);
					PlayerPrefs.SetInt("experienciaDragon", PlayerPrefs.GetInt("experienciaDragon") + 5);
					PlayerPrefs.SetInt("oroDragon", PlayerPrefs.GetInt("oroDragon") + 1);
				}
			}
			else if(estadoActual == (int)estado.hambriento 
			        && ventanasInterfaz.ventanaActual == 0)
			{
				estadoActual = (int)estado.hambriento2;
				if(Random.Range(0, 10) == 1)
				{
					PlayerPrefs.SetInt("felicidadDragon", PlayerPrefs.GetInt("felicidadDragon") + 1);
					PlayerPrefs.SetInt("experienciaDragon", PlayerPrefs.GetInt("experienciaDragon") + 5);
					PlayerPrefs.SetInt("oroDragon", PlayerPrefs.GetInt("oroDragon") + 1);
				}
			}
			else if(estadoActual == (int)estado.aburrido 
			        && ventanasInterfaz.ventanaActual == 0)
			{
				estadoActual = (int)estado.aburrido2;
				if(Random.Range(0, 10) == 1)
				{
					PlayerPrefs.SetInt("felicidadDragon", PlayerPrefs.GetInt("felicidadDragon") + 1);
					PlayerPrefs.SetInt("experienciaDragon", PlayerPrefs.GetInt("experienciaDragon") + 5);
					PlayerPrefs.SetInt("oroDragon", PlayerPrefs.GetInt("oroDragon") + 1);
				}
			}
		}
		
		
	}
}
