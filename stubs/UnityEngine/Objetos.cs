// Stand-in for the Unity engine (not Unity itself): scene objects, components, scripts and
// coroutines. Motor.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object
	{
		internal bool destruido;
		string nombre;
		public virtual string name { get { return nombre; } set { nombre = value; } }

		static bool Vivo(Object o) { return !ReferenceEquals(o, null) && !o.destruido; }
		public static implicit operator bool(Object o) { return Vivo(o); }
		// A destroyed object equals null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			if (!Vivo(a) || !Vivo(b)) return Vivo(a) == Vivo(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object b && this == b; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original) { return Motor.Copiar(original, null, null); }
		public static Object Instantiate(Object original, Vector3 posicion, Quaternion rotacion) { return Motor.Copiar(original, posicion, rotacion); }
		public static void Destroy(Object o) { if (Vivo(o)) Motor.porDestruir.Add(o); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> componentes = new List<Component>();
		internal bool esPlantilla;
		public Transform transform { get; }

		public GameObject(string nombre)
		{
			name = nombre;
			transform = new Transform();
			transform.objeto = this;
			componentes.Add(transform);
			if (!Motor.construyendoPlantilla) Motor.objetos.Add(this); else esPlantilla = true;
		}

		public GameObject gameObject { get { return this; } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.objeto = this;
			componentes.Add(c);
			if (c is MonoBehaviour m && !esPlantilla) Motor.Nuevo(m);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in componentes) if (c is T t && !c.destruido) return t;
			return null;
		}

		public static GameObject Find(string nombre)
		{
			return Motor.objetos.FirstOrDefault(o => !o.destruido && o.name == nombre);
		}

		public void SendMessage(string metodo)
		{
			if (!Motor.Enviar(this, metodo)) Debug.LogError("SendMessage " + metodo + " has no receiver!");
		}
	}

	public class Component : Object
	{
		internal GameObject objeto;
		public GameObject gameObject { get { return objeto; } }
		public Transform transform { get { return objeto.transform; } }
		public override string name { get { return objeto.name; } set { objeto.name = value; } }
		public T GetComponent<T>() where T : class { return objeto.GetComponent<T>(); }
		public void SendMessage(string metodo) { objeto.SendMessage(metodo); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<IEnumerator> corrutinas = new List<IEnumerator>();

		public static void print(object mensaje) { Debug.Log(mensaje); }

		public Coroutine StartCoroutine(IEnumerator rutina)
		{
			// Runs at once up to its first yield, then each frame from Motor.
			if (Motor.Avanzar(rutina)) corrutinas.Add(rutina);
			return new Coroutine();
		}
	}

	public class Coroutine { }

	public class Transform : Component
	{
		Transform padre;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return padre; }
			set
			{
				// Keeps the world place, as the engine does.
				Vector3 p = position; Quaternion r = rotation;
				padre = value;
				position = p; rotation = r;
			}
		}

		Vector3 EscalaPadre { get { return padre == null ? Vector3.one : Vector3.Scale(padre.EscalaPadre, padre.localScale); } }

		/// <summary>
		/// Position and rotation are combined level by level, using the product of the ancestors'
		/// localScale values as the scale. Unity composes full matrices instead. So under a rotated
		/// parent whose ancestors are scaled non-uniformly, this stub gives a different world
		/// position than Unity.
		/// </summary>
		public Vector3 position
		{
			get { return padre == null ? localPosition : padre.position + padre.rotation * Vector3.Scale(localPosition, EscalaPadre); }
			set { localPosition = padre == null ? value : padre.InverseTransformPoint(value.x, value.y, value.z); }
		}

		public Quaternion rotation
		{
			get { return padre == null ? localRotation : padre.rotation * localRotation; }
			set { localRotation = padre == null ? value : Quaternion.Inverse(padre.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 InverseTransformPoint(float x, float y, float z)
		{
			Vector3 d = Quaternion.Inverse(rotation) * (new Vector3(x, y, z) - position);
			Vector3 s = Vector3.Scale(EscalaPadre, localScale);
			return new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
		}
	}
}
