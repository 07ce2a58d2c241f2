// Stand-in for the Unity engine (not Unity itself): immediate-mode GUI. Nothing is rendered: each
// drawing call of a frame is recorded, numbered in order, so the host can show it as text, press a
// button by its number or by a tap inside its rect, and type into a text area.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
	// Empty: the scripts name this namespace and use nothing from it.
	internal static class Vacio { }
}

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name = string.Empty;
		public GUIStyle() { }
		public GUIStyle(string nombre) { name = nombre; }
		public static implicit operator GUIStyle(string nombre) { return new GUIStyle(nombre); }
	}

	public class GUISkin : Object { }

	public class GUIContent
	{
		public string text;
		public Texture image;
		public GUIContent(string texto, Texture imagen) { text = texto; image = imagen; }
	}

	public class GUILayoutOption { }

	public enum EventType { Layout, Repaint }

	/// <summary>The GUI event that OnGUI is called for.</summary>
	public class Event
	{
		public static readonly Event current = new Event();
		public EventType type;
	}

	/// <summary>One recorded drawing call.</summary>
	public class Elemento
	{
		public int Numero;
		public string Tipo;
		public string Texto;
		public Rect? Rect;
		public override string ToString()
		{
			return Numero + " " + Tipo + " \"" + (Texto ?? string.Empty).Replace("\n", "\\n") + "\"" + (Rect.HasValue ? " " + Rect.Value : string.Empty);
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static GUISkin skin;
		public static bool enabled = true;

		/// <summary>What the last frame drew.</summary>
		public static List<Elemento> Dibujado { get; private set; } = new List<Elemento>();
		static List<Elemento> actual = new List<Elemento>();
		static readonly Stack<Vector2> origenes = new Stack<Vector2>();
		static int pulsar;
		static Vector2? toque;
		static int escribirEn;
		static string escrito;
		internal static int grupos;

		/// <summary>Host: in the next frame the element with this number is pressed.</summary>
		public static void Pulsar(int numero) { pulsar = numero; }
		/// <summary>Host: in the next frame the first button whose rect holds this point (origin top left) is pressed.</summary>
		public static void Tocar(float x, float y) { toque = new Vector2(x, y); }
		/// <summary>Host: in the next frame the text area with this number returns this text.</summary>
		public static void Escribir(int numero, string texto) { escribirEn = numero; escrito = texto; }

		internal static void Comenzar()
		{
			actual = new List<Elemento>();
			origenes.Clear(); origenes.Push(new Vector2(0, 0));
			matrix = Matrix4x4.identity; enabled = true; grupos = 0;
		}

		internal static void Terminar()
		{
			Dibujado = actual;
			pulsar = 0; toque = null; escribirEn = 0; escrito = null;
		}

		internal static Elemento Registrar(string tipo, string texto, Rect? r)
		{
			Elemento e = new Elemento { Numero = actual.Count + 1, Tipo = tipo, Texto = texto };
			if (r.HasValue)
			{
				Vector2 o = origenes.Peek();
				Vector3 p = matrix.MultiplyPoint(new Vector3(r.Value.x + o.x, r.Value.y + o.y, 0));
				e.Rect = new Rect(p.x, p.y, r.Value.width * matrix.escala.x, r.Value.height * matrix.escala.y);
			}
			actual.Add(e);
			return e;
		}

		internal static bool Pulsado(Elemento e)
		{
			if (!enabled || Event.current.type == EventType.Layout) return false;
			if (pulsar == e.Numero) return true;
			if (toque.HasValue && e.Rect.HasValue && e.Rect.Value.Contains(toque.Value)) { toque = null; return true; }
			return false;
		}

		internal static string Texto(Elemento e, string texto, int maximo)
		{
			if (!enabled || Event.current.type == EventType.Layout || escribirEn != e.Numero || escrito == null) return texto;
			e.Texto = escrito.Length > maximo ? escrito.Substring(0, maximo) : escrito;
			return e.Texto;
		}

		static string Nombre(Texture t) { return t == null ? string.Empty : t.name; }

		public static void DrawTexture(Rect r, Texture t) { Registrar("Textura", Nombre(t), r); }
		public static void Label(Rect r, string texto) { Registrar("Etiqueta", texto, r); }
		public static void Label(Rect r, string texto, GUIStyle estilo) { Registrar("Etiqueta", texto, r); }
		public static void Box(Rect r, GUIContent c, GUIStyle estilo) { Registrar("Caja", c.text + (c.image != null ? " [" + c.image.name + "]" : ""), r); }
		public static bool Button(Rect r, string texto) { return Pulsado(Registrar("Boton", texto, r)); }
		public static bool Button(Rect r, string texto, GUIStyle estilo) { return Pulsado(Registrar("Boton", texto, r)); }
		public static bool Button(Rect r, Texture t, GUIStyle estilo) { return Pulsado(Registrar("Boton", Nombre(t), r)); }

		public static Rect Window(int id, Rect r, WindowFunction funcion, string titulo)
		{
			Registrar("Ventana", titulo, r);
			Vector2 o = origenes.Peek();
			origenes.Push(new Vector2(o.x + r.x, o.y + r.y));
			int nivel = grupos;
			try { funcion(id); }
			finally { grupos = nivel; origenes.Pop(); }
			return r;
		}

		public static void BeginGroup(Rect r)
		{
			Vector2 o = origenes.Peek();
			origenes.Push(new Vector2(o.x + r.x, o.y + r.y));
		}

		public static void EndGroup() { if (origenes.Count > 1) origenes.Pop(); }
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float w) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float h) { return new GUILayoutOption(); }

		public static void Label(string texto, GUIStyle estilo, params GUILayoutOption[] opciones) { GUI.Registrar("Etiqueta", texto, null); }
		public static void Label(Texture t, GUIStyle estilo, params GUILayoutOption[] opciones) { GUI.Registrar("Textura", t == null ? "" : t.name, null); }
		public static bool Button(string texto, GUIStyle estilo, params GUILayoutOption[] opciones) { return GUI.Pulsado(GUI.Registrar("Boton", texto, null)); }
		public static bool Button(Texture t, GUIStyle estilo, params GUILayoutOption[] opciones) { return GUI.Pulsado(GUI.Registrar("Boton", t == null ? "" : t.name, null)); }

		public static string TextArea(string texto, int maximo, GUIStyle estilo)
		{
			return GUI.Texto(GUI.Registrar("AreaTexto", texto, null), texto, maximo);
		}

		public static void FlexibleSpace() { }
		public static void BeginVertical() { GUI.grupos++; }
		public static void BeginHorizontal() { GUI.grupos++; }
		public static Vector2 BeginScrollView(Vector2 posicion) { GUI.grupos++; return posicion; }
		public static void EndVertical() { Cerrar(); }
		public static void EndHorizontal() { Cerrar(); }
		public static void EndScrollView() { Cerrar(); }

		static void Cerrar() { if (GUI.grupos > 0) GUI.grupos--; }
	}
}
