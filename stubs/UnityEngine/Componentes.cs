// Stand-in for the Unity engine (not Unity itself): animation, sound, textures, a plain physics
// step with box colliders, and the camera's plain screen-to-world mapping.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

	/// <summary>A blank placeholder clip: a name and a length in seconds.</summary>
	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		public AnimationClip clip;
		/// <summary>The default clip plays when the scene loads.</summary>
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		string actual;
		float tiempo;
		public bool isPlaying { get; private set; }
		/// <summary>The clip that plays now, for the host to show.</summary>
		public string Actual { get { return isPlaying ? actual : null; } }

		public void AddClip(AnimationClip c, string nombre) { clips[nombre] = c; }

		public bool Play()
		{
			if (clip == null) return false;
			clips[clip.name ?? "clip"] = clip;
			return Play(clip.name ?? "clip");
		}

		public bool Play(string nombre)
		{
			if (!clips.ContainsKey(nombre)) { Debug.LogError("The animation state " + nombre + " could not be played because it couldn't be found!"); return false; }
			if (isPlaying && actual == nombre) return true;
			actual = nombre; tiempo = 0; isPlaying = true;
			return true;
		}

		public void Stop() { isPlaying = false; }

		internal void Avanzar(float dt)
		{
			if (!isPlaying) return;
			tiempo += dt;
			if ((wrapMode == WrapMode.Once || wrapMode == WrapMode.Default) && tiempo >= clips[actual].length) isPlaying = false;
		}

		internal void Copiado() { clips = new Dictionary<string, AnimationClip>(clips); }
	}

	public class AudioSource : Behaviour
	{
		public void Play() { }
	}

	public class Texture : Object
	{
		public int width = 64;
		public int height = 64;
	}

	/// <summary>A blank placeholder image with a name and a size.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int ancho, int alto) { width = ancho; height = alto; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origen, Vector3 direccion) { origin = origen; direction = direccion; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		internal Vector3 Min { get { return transform.position - Medio; } }
		internal Vector3 Max { get { return transform.position + Medio; } }
		Vector3 Medio { get { Vector3 s = Vector3.Scale(size, transform.localScale); return s * 0.5f; } }

		public bool Raycast(Ray rayo, out RaycastHit golpe, float distancia)
		{
			golpe = new RaycastHit();
			float entrada = 0, salida = distancia;
			float[] o = Physics.Ejes(rayo.origin), d = Physics.Ejes(rayo.direction), min = Physics.Ejes(Min), max = Physics.Ejes(Max);
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-6f) { if (o[i] < min[i] || o[i] > max[i]) return false; continue; }
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				entrada = Math.Max(entrada, Math.Min(t1, t2));
				salida = Math.Min(salida, Math.Max(t1, t2));
				if (entrada > salida) return false;
			}
			golpe = new RaycastHit { collider = this, distance = entrada, point = rayo.origin + rayo.direction * entrada };
			return true;
		}

		internal bool Toca(Collider otro)
		{
			Vector3 a = Min, b = Max, c = otro.Min, e = otro.Max;
			return a.x <= e.x && b.x >= c.x && a.y <= e.y && b.y >= c.y && a.z <= e.z && b.z >= c.z;
		}
	}

	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		internal bool dormido;

		public void AddForce(Vector3 f) { dormido = false; velocity = velocity + f * Physics.PasoFuerza; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(float x, float y, float z) { AddForce(transform.rotation * new Vector3(x, y, z)); }
		public void Sleep() { dormido = true; velocity = Vector3.zero; }
		public void WakeUp() { dormido = false; }
	}

	public static class Physics
	{
		public const float PasoFuerza = 0.02f;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> contactos = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray rayo, out RaycastHit golpe) { return Raycast(rayo, out golpe, float.MaxValue); }

		public static bool Raycast(Ray rayo, out RaycastHit golpe, float distancia)
		{
			golpe = new RaycastHit();
			bool hay = false;
			foreach (Collider c in Motor.Componentes<Collider>())
				if (c.Raycast(rayo, out RaycastHit g, distancia) && (!hay || g.distance < golpe.distance)) { golpe = g; hay = true; }
			return hay;
		}

		// Moves the bodies, then raises the trigger and collision calls for the boxes that meet; a
		// body is kept out of a box that is no trigger.
		internal static void Paso(IEnumerable<Rigidbody> cuerpos, IEnumerable<Collider> cajas)
		{
			float dt = Time.deltaTime;
			List<Rigidbody> lista = cuerpos.ToList();
			foreach (Rigidbody r in lista.Where(r => !r.dormido))
			{
				if (r.useGravity) r.velocity = r.velocity + gravity * dt;
				r.transform.position = r.transform.position + r.velocity * dt;
			}
			List<Collider> todas = cajas.ToList();
			HashSet<(Collider, Collider)> ahora = new HashSet<(Collider, Collider)>();
			foreach (Collider a in todas.Where(c => c.GetComponent<Rigidbody>() != null))
				foreach (Collider b in todas)
				{
					if (a == b || a.gameObject == b.gameObject || ahora.Contains((b, a)) || !a.Toca(b)) continue;
					ahora.Add((a, b));
					bool nuevo = !contactos.Contains((a, b)) && !contactos.Contains((b, a));
					if (a.isTrigger || b.isTrigger)
					{
						if (nuevo) { Motor.Enviar(a.gameObject, "OnTriggerEnter", b); Motor.Enviar(b.gameObject, "OnTriggerEnter", a); }
						continue;
					}
					Separar(a, b, nuevo);
					string metodo = nuevo ? "OnCollisionEnter" : "OnCollisionStay";
					ContactPoint[] punto = { new ContactPoint { point = a.transform.position } };
					Motor.Enviar(a.gameObject, metodo, new Collision { collider = b, contacts = punto });
					Motor.Enviar(b.gameObject, metodo, new Collision { collider = a, contacts = punto });
				}
			contactos = ahora;
		}

		internal static float[] Ejes(Vector3 v) { return new[] { v.x, v.y, v.z }; }

		// A moving body goes back out of the box along the axis where it went in least; its speed into
		// the box turns back when they meet (a bouncy floor) and stops while they stay in contact.
		static void Separar(Collider a, Collider b, bool rebote)
		{
			Rigidbody r = a.GetComponent<Rigidbody>();
			if (r.dormido) return;
			float[] amin = Ejes(a.Min), amax = Ejes(a.Max), bmin = Ejes(b.Min), bmax = Ejes(b.Max), p = Ejes(r.transform.position), v = Ejes(r.velocity);
			int eje = 0;
			float dentro = float.MaxValue, lado = 1;
			for (int i = 0; i < 3; i++)
			{
				float antes = amax[i] - bmin[i], despues = bmax[i] - amin[i];
				if (Math.Min(antes, despues) < dentro) { dentro = Math.Min(antes, despues); eje = i; lado = antes < despues ? -1 : 1; }
			}
			p[eje] += lado * dentro;
			if (v[eje] * lado < 0) v[eje] = rebote ? -v[eje] : 0;
			r.transform.position = new Vector3(p[0], p[1], p[2]);
			r.velocity = new Vector3(v[0], v[1], v[2]);
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>World units per screen point in the plain mapping.</summary>
		public const float Unidad = 0.01f;

		public static Camera main
		{
			get
			{
				GameObject o = GameObject.Find("Main Camera");
				return o != null ? o.GetComponent<Camera>() : Motor.Componentes<Camera>().FirstOrDefault();
			}
		}

		Vector3 Plano(Vector3 p, float z)
		{
			return transform.position + transform.rotation * new Vector3((p.x - Screen.width / 2f) * Unidad, (p.y - Screen.height / 2f) * Unidad, z);
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(Plano(p, 0), transform.rotation * new Vector3(0, 0, 1)); }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return Plano(p, p.z); }
	}
}
