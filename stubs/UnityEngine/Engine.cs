//Stand-in of Unity's player loop (not Unity): runs the scene's frames and takes typed lines in place of touches.
//wait SECONDS | tap X Y | hold X Y [X2 Y2] SECONDS | key NAME | type TEXT | suspend | look | quit
//tap, key, type and suspend run the frame that takes them and one more, so that `look` shows what they did.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 0.02f;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();
		internal static List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static HashSet<KeyValuePair<Collider, Collider>> contacts = new HashSet<KeyValuePair<Collider, Collider>>();
		internal static List<string> drawing = new List<string>(), screen = new List<string>();
		internal static string levelToLoad;
		internal static bool inputPass;

		//A new run: nothing in the scene, nothing saved, time at 0.
		public static void Reset()
		{
			foreach (GameObject o in objects.ToArray())
				Kill(o);
			scenes.Clear();
			assets.Clear();
			destroys.Clear();
			invokes.Clear();
			coroutines.Clear();
			screen.Clear();
			PlayerPrefs.values.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
			levelToLoad = null;
		}

		//Takes the object out of the scene and keeps it as the asset at the path, as a prefab.
		public static GameObject Asset(string path, GameObject prefab)
		{
			TakeOut(prefab);
			assets[path] = prefab;
			return prefab;
		}

		static void TakeOut(GameObject o)
		{
			objects.Remove(o);
			o.inScene = false;
			foreach (Transform child in o.transform.children)
				TakeOut(child.gameObject);
		}

		internal static void Send(Component c, string message, params object[] args)
		{
			MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || c.destroyed)
				return;
			try
			{
				method.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}

		internal static void Step(int index)
		{
			KeyValuePair<MonoBehaviour, IEnumerator> routine = coroutines[index];
			bool more = false;
			try
			{
				more = routine.Key && routine.Value.MoveNext();
			}
			catch (Exception e)
			{
				Debug.Log(e);
			}
			if (!more)
				coroutines.Remove(routine);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject o in objects)
				foreach (Component c in o.components)
					if (c is MonoBehaviour)
						behaviours.Add((MonoBehaviour)c);
			return behaviours;
		}

		//Start, Update, contacts, due invokes and coroutines, OnGUI twice (layout, then the pass that sees the input), destroys, scene load.
		public static void Frame()
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && b)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (b.enabled)
					Send(b, "Update");
			Contacts();
			List<KeyValuePair<float, Action>> dueInvokes = invokes.FindAll(invoke => invoke.Key <= Time.time);
			invokes.RemoveAll(invoke => invoke.Key <= Time.time);
			foreach (KeyValuePair<float, Action> invoke in dueInvokes)
				invoke.Value();
			for (int i = coroutines.Count - 1; i >= 0; i--)
				Step(i);
			drawing = new List<string>();
			for (int pass = 0; pass < 2; pass++)
			{
				inputPass = pass == 1;
				foreach (MonoBehaviour b in behaviours)
					if (b.enabled)
					{
						GUI.enabled = true;
						GUI.matrix = Matrix4x4.identity;
						GUI.groups.Clear();
						Send(b, "OnGUI");
					}
			}
			screen = drawing;
			List<KeyValuePair<Object, float>> dueDestroys = destroys.FindAll(destroy => destroy.Value <= Time.time);
			destroys.RemoveAll(destroy => destroy.Value <= Time.time);
			foreach (KeyValuePair<Object, float> destroy in dueDestroys)
				Kill(destroy.Key);
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				foreach (GameObject o in objects.ToArray())
					if (!o.dontDestroy)
						Kill(o);
				scenes[name]();
			}
		}

		//Boxes that begin to overlap: each behaviour of both objects gets OnTriggerEnter if either box is a trigger, else OnCollisionEnter, once a contact.
		static void Contacts()
		{
			List<Collider> boxes = new List<Collider>();
			foreach (GameObject o in objects)
			{
				Collider box = o.GetComponent<BoxCollider>();
				if (box != null)
					boxes.Add(box);
			}
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					Vector3 a = boxes[i].transform.position, b = boxes[j].transform.position;
					if (Math.Abs(a.x - b.x) >= 1 || Math.Abs(a.y - b.y) >= 1 || Math.Abs(a.z - b.z) >= 1)
						continue;
					KeyValuePair<Collider, Collider> contact = new KeyValuePair<Collider, Collider>(boxes[i], boxes[j]);
					now.Add(contact);
					if (!contacts.Contains(contact))
					{
						Touch(boxes[i], boxes[j]);
						Touch(boxes[j], boxes[i]);
					}
				}
			contacts = now;
		}

		static void Touch(Collider self, Collider other)
		{
			foreach (Component c in self.gameObject.components.ToArray())
				if (c is MonoBehaviour)
				{
					if (self.isTrigger || other.isTrigger)
						Send(c, "OnTriggerEnter", other);
					else
						Send(c, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
				}
		}

		static void Kill(Object o)
		{
			o.destroyed = true;
			if (o is Component)
			{
				((Component)o).gameObject.components.Remove((Component)o);
				return;
			}
			GameObject g = (GameObject)o;
			objects.Remove(g);
			foreach (Component c in g.components)
				c.destroyed = true;
			foreach (Transform child in g.transform.children)
				Kill(child.gameObject);
		}

		static void Frames(string seconds)
		{
			for (int i = (int)Math.Round(float.Parse(seconds, CultureInfo.InvariantCulture) / step); i > 0; i--)
				Frame();
		}

		static Vector2 Point(string[] words, int at)
		{
			return new Vector2(float.Parse(words[at], CultureInfo.InvariantCulture), float.Parse(words[at + 1], CultureInfo.InvariantCulture));
		}

		//The frame that takes a tap, key or text, then one more without it.
		static void Settle()
		{
			Frame();
			Input.click = null;
			Input.key = null;
			Input.typed = null;
			Frame();
		}

		public static void Command(string line)
		{
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			switch (words.Length == 0 ? "" : words[0])
			{
			case "wait":
				Frames(words[1]);
				break;
			case "tap":
				Input.click = Point(words, 1);
				Settle();
				break;
			case "hold":
				for (int i = 1; i + 1 < words.Length; i += 2)
					Input.fingers.Add(Point(words, i));
				try
				{
					Frames(words[words.Length - 1]);
				}
				finally
				{
					Input.fingers.Clear();
				}
				break;
			case "key":
				Input.key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
				Settle();
				break;
			case "type":
				Input.typed = line.Trim().Substring(4).Trim();
				Settle();
				break;
			case "suspend":
				foreach (MonoBehaviour b in Behaviours())
					Send(b, "OnApplicationPause", true);
				Settle();
				break;
			case "look":
				Console.Write(Look());
				break;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
			}
		}

		//Runs the typed lines until quit or the end of the input.
		public static void Run(TextReader input)
		{
			string line;
			while ((line = input.ReadLine()) != null && line.Trim() != "quit")
			{
				try
				{
					Command(line);
				}
				catch (Exception e)
				{
					Console.WriteLine("cannot do '" + line + "': " + e.Message);
				}
			}
		}

		//The last frame's screen, then the scene's objects with their positions and the clips they play.
		public static string Look()
		{
			StringBuilder text = new StringBuilder("screen:\n");
			foreach (string item in screen)
				text.Append("  ").Append(item).Append('\n');
			text.Append("objects:\n");
			foreach (GameObject o in objects)
				if (o.transform.parent == null)
					List(text, o, "  ");
			return text.ToString();
		}

		static void List(StringBuilder text, GameObject o, string indent)
		{
			Vector3 p = o.transform.position;
			text.Append(indent).Append(o.name).AppendFormat(CultureInfo.InvariantCulture, " ({0:0.##}, {1:0.##}, {2:0.##})", p.x, p.y, p.z);
			AudioSource source = o.GetComponent<AudioSource>();
			if (source != null && source.isPlaying && source.clip != null && !source.mute && !AudioListener.pause)
				text.Append(" plays ").Append(source.clip.name);
			text.Append('\n');
			foreach (Transform child in o.transform.children)
				List(text, child.gameObject, indent + "  ");
		}
	}
}
