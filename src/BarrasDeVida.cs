using UnityEngine;

/// <summary>
/// Each frame, drains happiness, energy and hunger from PlayerPrefs by elapsed wall-clock time,
/// adds deaths for emptied bars and copies the values to the Dragon.
/// </summary>
public class BarrasDeVida : MonoBehaviour {
	
	private Dragon dragon;
	private int tiempoGuardado; //Fecha de ultimo juego
	private int tiempoActual; //fecha actual
	/// <summary>
	/// These are working values recomputed in every Update, not saved state.
	/// </summary>
	private int segundosAnio;
	private int segundosMes;
	private int segundosDia;
	private int segundosHora;
	private int segundosMinuto;
	private int segundos;
	private int fechaActual;//en segundos
	
	//Cuantos segundos te tienes que esperar para perder una unidad de barra.
	
	private int tiempoRestarFelicidad = 180; //cambio para la app de android
	private int tiempoRestarEnergia = 432;
	private int tiempoRestarHambre = 320;
	// Use this for initialization
	void Start () {
		dragon = GameObject.Find("Dragon").GetComponent<Dragon>();//obtiene el objeto Dragon
	}
	
	// Update is called once per frame
	void Update () {
		//Obtenemos la fecha y hora actual...
		//Como se obtiene el tiempo actual en la app de android
		// The clock is read once, so every part comes from the same instant.
		System.DateTime ahora=System.DateTime.Now;
		segundosAnio=((((int.Parse(ahora.ToString("yyyy")))-2000)*31536000));//Segundos por el año actual menos 2000 por lo que ya se paso (365 * 24 * 60 * 60)
		// Months count as 31 days and years as 365, so this is an increasing count, not exact
		// epoch seconds. For example, 1 March 00:00 is 3*2678400 + 86400 = 8121600.
		segundosMes=((int.Parse(ahora.ToString("MM")))*2678400);//Segundos por el mes actual (31 * 24 * 60 * 60)
		segundosDia=((int.Parse(ahora.ToString("dd")))*86400);//Segundos por el dia actual (24 * 60 * 60)
		segundosHora=((int.Parse(ahora.ToString("HH")))*3600);//Segundos por las horas actuales (60 * 60)
		segundosMinuto=((int.Parse(ahora.ToString("mm")))*60);//Segundos por los minutos actuales (60)
		segundos=(int.Parse(ahora.ToString("ss")));//Segundos
		// The stored Ultimo* times and tiempoHibernacion are in this same scale, so any change to
		// the formula must change them too.
		fechaActual=segundosAnio+segundosMes+segundosDia+segundosHora+segundosMinuto+segundos;
		
		
		//Que el tamaño siempre sea 0-100
		if (PlayerPrefs.GetInt("felicidadDragon")>100)//Si felicidad actual es mayor que 100
		{
			PlayerPrefs.SetInt("felicidadDragon",100);//Felicidad actua se reinicia a 100
		}
		if (PlayerPrefs.GetInt("energiaDragon")>100)
		{
			PlayerPrefs.SetInt("energiaDragon",100);
		}
		if (PlayerPrefs.GetInt("hambreDragon")>100)
		{
			PlayerPrefs.SetInt("hambreDragon",100);
		}
		
		//Fallo por el cual podias saltarte el tiempo haciendo trampas...
		if(PlayerPrefs.GetInt("UltimoTiempoFelicidad")>fechaActual)
		{
			GuardarLog.EnterLog("Ultimo Tiempo de Felicidad Reiniciado con la variable como "+PlayerPrefs.GetInt("UltimoTiempoFelicidad")+" y la fecha actual "+fechaActual+".");
			PlayerPrefs.SetInt("UltimoTiempoFelicidad",fechaActual);
		}
		
		if(PlayerPrefs.GetInt("UltimoTiempoEnergia")>fechaActual)
		{
			GuardarLog.EnterLog("Ultimo Tiempo de Energia Reiniciado con la variable como "+PlayerPrefs.GetInt("UltimoTiempoEnergia")+" y la fecha actual "+fechaActual+".");
			PlayerPrefs.SetInt("UltimoTiempoEnergia",fechaActual);
		}
		
		if(PlayerPrefs.GetInt("UltimoTiempoHambre")>fechaActual)
		{
			GuardarLog.EnterLog("Ultimo Tiempo de Hambre Reiniciado con la variable como "+PlayerPrefs.GetInt("UltimoTiempoHambre")+" y la fecha actual "+fechaActual+".");
			PlayerPrefs.SetInt("UltimoTiempoHambre",fechaActual);
		}
		
		//***FELICIDAD***
		if (PlayerPrefs.GetInt("tiempoHibernacion")<=fechaActual)//Si el dragon no ha dormido entrara en la comprobacion de la felicidad...
		{
			//Restamos unidad cada cierto tiempo...
			if (PlayerPrefs.GetInt("estadoLampara")==1)//si ha sido encendida la lampara...
			{//Los tiempos se multiplican por 3 cuando la lampara ha sido encendida
				// With the lamp on, a unit is lost every three periods. For example, 600 s idle
				// gives 1 unit.
				if (PlayerPrefs.GetInt("felicidadDragon")>0 && PlayerPrefs.GetInt("UltimoTiempoFelicidad")+(tiempoRestarFelicidad*3)<=fechaActual)
				{
					// Integer division drops the remainder, and the timestamp is reset to now, so
					// a leftover part period is lost.
					PlayerPrefs.SetInt("felicidadDragon",PlayerPrefs.GetInt("felicidadDragon")-((fechaActual-PlayerPrefs.GetInt("UltimoTiempoFelicidad"))/(tiempoRestarFelicidad*3)));
					PlayerPrefs.SetInt("UltimoTiempoFelicidad",fechaActual);
				}
			}else
			{
				if (PlayerPrefs.GetInt("felicidadDragon")>0 && PlayerPrefs.GetInt("UltimoTiempoFelicidad")+tiempoRestarFelicidad<=fechaActual)
				{
					PlayerPrefs.SetInt("felicidadDragon",PlayerPrefs.GetInt("felicidadDragon")-((fechaActual-PlayerPrefs.GetInt("UltimoTiempoFelicidad"))/(tiempoRestarFelicidad)));
					PlayerPrefs.SetInt("UltimoTiempoFelicidad",fechaActual);
				}
			}
			//Comprobacion muerte si la barra de felicidad llega a 0.
			if ((PlayerPrefs.GetInt("felicidadDragon")<=0))//Si la felicidad del dragon esta igual o por debajo de 0 tenemos un deceso. Pero usamos un contador para sumar todo lo que se ha perdido hasta ahora.
			{//El contador usa la diferencia del tiempo desde el ultimo tiempo de felicidad para ver si ya deberia de haber muerto habiendo pasado el tiempo necesario... Si es asi le suma los muertos que le deberian de corresponder.
				// Deaths equal the whole periods elapsed since the bar reached 0.
				if (PlayerPrefs.GetInt("UltimoTiempoFelicidad")+tiempoRestarFelicidad<=fechaActual)
				{
					PlayerPrefs.SetInt("contadorMuerte",PlayerPrefs.GetInt("contadorMuerte")+((fechaActual-PlayerPrefs.GetInt("UltimoTiempoFelicidad"))/(tiempoRestarFelicidad)));
				}
				// A bar that fell below 0 in this Update adds what it overshot before it is
				// clamped to 0.
				PlayerPrefs.SetInt("contadorMuerte",PlayerPrefs.GetInt("contadorMuerte")-PlayerPrefs.GetInt("felicidadDragon"));
				PlayerPrefs.SetInt("felicidadDragon",0);
				PlayerPrefs.SetInt("UltimoTiempoFelicidad",fechaActual);
			}
		}else{//En caso de que este durmiendo... le reinicia el tiempo para que no pierda felicidad.
			PlayerPrefs.SetInt("UltimoTiempoFelicidad",fechaActual);
		}
		
		//***ENERGIA***
		
		//Si el dragon esta durmiendo cuando se apaga la lampara, recarga energia.
		if (PlayerPrefs.GetInt("estadoLampara")==1 || PlayerPrefs.GetInt("tiempoHibernacion")>=fechaActual)//si ha sido encendida la lampara...
		{//La energia sube
			if (PlayerPrefs.GetInt("UltimoTiempoEnergia")+tiempoRestarEnergia<=fechaActual)
			{
				// No cap here; it is clamped back to 100 in the next Update.
				PlayerPrefs.SetInt("energiaDragon",PlayerPrefs.GetInt("energiaDragon")+((fechaActual-PlayerPrefs.GetInt("UltimoTiempoEnergia"))/(tiempoRestarEnergia))*4);
				PlayerPrefs.SetInt("UltimoTiempoEnergia",fechaActual);
			}
		//***Restamos unidad***
		} else if (PlayerPrefs.GetInt("energiaDragon")>0 && PlayerPrefs.GetInt("UltimoTiempoEnergia")+tiempoRestarEnergia<=fechaActual) {//Si la energia del dragon es mayor que 0 y el tiempo de despues de restar energiade un uso es igual o menor que la fecha actual...
			PlayerPrefs.SetInt("energiaDragon",PlayerPrefs.GetInt("energiaDragon")-((fechaActual-PlayerPrefs.GetInt("UltimoTiempoEnergia"))/(tiempoRestarEnergia)));//Le resta un uso a la energia
			PlayerPrefs.SetInt("UltimoTiempoEnergia",fechaActual);//Reinicia la fecha de la ultima vez que se resto energia...
		}
		
		//Comprobacion muerte si la barra de energia llega a 0.
		if ((PlayerPrefs.GetInt("energiaDragon")<=0))//Si la energia del dragon esta igual o por debajo de 0 tenemos un deceso. Pero usamos un contador para sumar todo lo que se ha perdido hasta ahora.
		{//El contador usa la diferencia del tiempo desde el ultimo tiempo de energia para ver si ya deberia de haber muerto habiendo pasado el tiempo necesario... Si es asi le suma los muertos que le deberian de corresponder.
			// Energy has no hibernation check, so deaths counting is not paused during sleep.
			if (PlayerPrefs.GetInt("UltimoTiempoEnergia")+tiempoRestarEnergia<=fechaActual)
			{
				PlayerPrefs.SetInt("contadorMuerte",PlayerPrefs.GetInt("contadorMuerte")+((fechaActual-PlayerPrefs.GetInt("UltimoTiempoEnergia"))/(tiempoRestarEnergia)));
			}
			PlayerPrefs.SetInt("contadorMuerte",PlayerPrefs.GetInt("contadorMuerte")-PlayerPrefs.GetInt("energiaDragon"));
			PlayerPrefs.SetInt("energiaDragon",0);
			PlayerPrefs.SetInt("UltimoTiempoEnergia",fechaActual);
		}
		
		//***HAMBRE***
		if (PlayerPrefs.GetInt("tiempoHibernacion")<=fechaActual)//Si el dragon no ha dormido podra tener hambre...
		{
			//Restamos unidad cada cierto tiempo hasta que llega a 0
			if (PlayerPrefs.GetInt("estadoLampara")==1)//si ha sido encendida la lampara...
			{//Los tiempos se multiplican por 3 cuando la lampara ha sido encendida
				if (PlayerPrefs.GetInt("hambreDragon")>0 && PlayerPrefs.GetInt("UltimoTiempoHambre")+(tiempoRestarHambre*3)<=fechaActual)
				{
					PlayerPrefs.SetInt("hambreDragon",PlayerPrefs.GetInt("hambreDragon")-((fechaActual-PlayerPrefs.GetInt("UltimoTiempoHambre"))/(tiempoRestarHambre*3)));
					PlayerPrefs.SetInt("UltimoTiempoHambre",fechaActual);
				}
			}else
			{
				if (PlayerPrefs.GetInt("hambreDragon")>0 && PlayerPrefs.GetInt("UltimoTiempoHambre")+tiempoRestarHambre<=fechaActual)
				{
					PlayerPrefs.SetInt("hambreDragon",PlayerPrefs.GetInt("hambreDragon")-((fechaActual-PlayerPrefs.GetInt("UltimoTiempoHambre"))/(tiempoRestarHambre)));
					PlayerPrefs.SetInt("UltimoTiempoHambre",fechaActual);
				}
			}
			//Comprobacion muerte si la barra de hambre llega a 0.
			if ((PlayerPrefs.GetInt("hambreDragon")<=0))//Si el hambre del dragon esta igual o por debajo de 0 tenemos un deceso. Pero usamos un contador para sumar todo lo que se ha perdido hasta ahora.
			{//El contador usa la diferencia del tiempo desde el ultimo tiempo de hambre para ver si ya deberia de haber muerto habiendo pasado el tiempo necesario... Si es asi le suma los muertos que le deberian de corresponder.
				if (PlayerPrefs.GetInt("UltimoTiempoHambre")+tiempoRestarHambre<=fechaActual)
				{
					PlayerPrefs.SetInt("contadorMuerte",PlayerPrefs.GetInt("contadorMuerte")+((fechaActual-PlayerPrefs.GetInt("UltimoTiempoHambre"))/(tiempoRestarHambre)));
				}
				PlayerPrefs.SetInt("contadorMuerte",PlayerPrefs.GetInt("contadorMuerte")-PlayerPrefs.GetInt("hambreDragon"));
				PlayerPrefs.SetInt("hambreDragon",0);
				PlayerPrefs.SetInt("UltimoTiempoHambre",fechaActual);
			}
		}else{//En caso de que este durmiendo... le reinicia el tiempo para que no pierda hambre.
			PlayerPrefs.SetInt("UltimoTiempoHambre",fechaActual);
		}
		
		//Comprobacion minimo a 0 para que no reste al usar aumentar valores
		if (PlayerPrefs.GetInt("felicidadDragon")<0)
		{
			Debug.Log("Felicidad menor que 0, el dragon muere "+(-PlayerPrefs.GetInt("felicidadDragon")));
			PlayerPrefs.SetInt("contadorMuerte",PlayerPrefs.GetInt("contadorMuerte")-PlayerPrefs.GetInt("felicidadDragon"));//Mata los negativos
			PlayerPrefs.SetInt("felicidadDragon",0);
		}
		
		if (PlayerPrefs.GetInt("energiaDragon")<0)
		{
			Debug.Log("Energia menor que 0, el dragon muere "+(-PlayerPrefs.GetInt("energiaDragon")));
			PlayerPrefs.SetInt("contadorMuerte",PlayerPrefs.GetInt("contadorMuerte")-PlayerPrefs.GetInt("energiaDragon"));//Mata los negativos
			PlayerPrefs.SetInt("energiaDragon",0);
		}
		
		if (PlayerPrefs.GetInt("hambreDragon")<0)
		{
			Debug.Log("Hambre menor que 0, el dragon muere "+(-PlayerPrefs.GetInt("hambreDragon")));
			PlayerPrefs.SetInt("contadorMuerte",PlayerPrefs.GetInt("contadorMuerte")-PlayerPrefs.GetInt("hambreDragon"));//Mata los negativos
			PlayerPrefs.SetInt("hambreDragon",0);
		}
		

		//Actualizar las barras de vida antes de comprobar la muerte de PlayerPrefs
		dragon.felicidad=PlayerPrefs.GetInt("felicidadDragon");
		dragon.energia=PlayerPrefs.GetInt("energiaDragon");
		dragon.hambre=PlayerPrefs.GetInt("hambreDragon");
		
		//Cuando durmamos el dragon tiene que revivir, si no el botador nos hara cagada con el horario
		if (PlayerPrefs.GetInt("tiempoHibernacion")<fechaActual)//Si el tiempo de hibernacion dado es menor que la fecha actual...
		{
			PlayerPrefs.SetInt("tiempoHibernacion",fechaActual-1);//Reinicia el tiempo para que siga teniendo sentido la hibernacion en el futuro.
		}
}
	
	//Metodos para que otros scripts aumenten los valores
	
	public void aumentarFelicidad(int valor)
	{
		PlayerPrefs.SetInt("felicidadDragon",PlayerPrefs.GetInt("felicidadDragon")+valor);
	}
	
	public void aumentarEnergia(int valor)
	{
		PlayerPrefs.SetInt("energiaDragon",PlayerPrefs.GetInt("energiaDragon")+valor);
	}
	
	public void aumentarHambre(int valor)
	{
		PlayerPrefs.SetInt("hambreDragon",PlayerPrefs.GetInt("hambreDragon")+valor);
	}
}
