// Engine stand-in (the engine is a host program and is not rebuilt): the scene, the frame loop,
// time, the stand-in keyboard, levels and PlayerPrefs. EngineLoop and the members marked
// "stand-in only" are for the tests and the example alone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	// Stand-in only: drives frames as the engine's player loop would.
	public static class EngineLoop
	{
		public static event Action OnReset;

		// One frame: pending Starts, FixedUpdate at the fixed step, Update, coroutines, LateUpdate,
		// then deferred Destroys and level loads.
		public static void Step(float seconds = 0.02f)
		{
			Engine.frame++;
			Input.NextFrame();
			float dt = seconds * Time.timeScale;
			Engine.time += dt;
			Engine.RunStarts();
			Engine.fixedAccum += dt;
			// The fixed step is always 0.02 seconds of scaled time, whatever Time.fixedDeltaTime
			// holds, while Unity steps FixedUpdate by Time.fixedDeltaTime; that field only changes
			// what deltaTime reports inside FixedUpdate. Example: Step(0.05) at timeScale 1 runs
			// FixedUpdate twice and carries 0.01 to the next frame, and the 1e-5 slack still
			// counts a step that float rounding leaves just under 0.02.
			while (Time.timeScale > 0f && Engine.fixedAccum >= 0.02f - 1e-5f)
			{
				Engine.fixedAccum -= 0.02f;
				Engine.inFixed = true;
				Engine.Broadcast("FixedUpdate");
				Engine.inFixed = false;
			}
			Engine.RunStarts();
			Time.frameDelta = dt;
			Engine.Broadcast("Update");
			Engine.RunCoroutines();
			Engine.Broadcast("LateUpdate");
			Engine.EndOfFrame();
		}

		public static void Run(float seconds)
		{
			int n = (int)Math.Ceiling(seconds / 0.02f - 1e-4f);
			for (int i = 0; i < n; i++) Step();
		}

		// Empties the scene and the engine's statics (and the game scripts' statics, as a new start of
		// the program would); files such as PlayerPrefs stay.
		public static void Reset()
		{
			Engine.roots.Clear();
			Engine.coroutines.Clear();
			Engine.pendingDestroy.Clear();
			Engine.loads.Clear();
			Engine.pendingLevel = null;
			Engine.frame = 0;
			Engine.time = 0;
			Engine.fixedAccum = 0;
			Time.timeScale = 1f;
			Time.frameDelta = 0.02f;
			Input.Clear();
			PlayerPrefs.values = null;
			Application.loadedLevelName = "";
			Application.systemLanguage = SystemLanguage.English;
			Application.openedURLs.Clear();
			Application.targetFrameRate = -1;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				if (a.GetName().Name == "Assembly-CSharp")
					foreach (Type t in a.GetTypes())
						if (typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsGenericTypeDefinition)
							foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
								if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (OnReset != null) OnReset();
		}

		// A prefab: an object kept out of the scene; its scripts do not run and Find does not see
		// it, but it can be instantiated and pooled.
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name, false);
			go.prefab = true;
			return go;
		}
	}

	internal static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static string pendingLevel;
		internal static int frame;
		internal static double time;
		internal static float fixedAccum;
		internal static bool inFixed;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static void Report(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Console.Error.WriteLine(e);
		}

		internal static IEnumerable<GameObject> Subtree(GameObject root)
		{
			yield return root;
			foreach (Transform c in root.transform.children.ToArray())
				foreach (GameObject g in Subtree(c.go)) yield return g;
		}
		internal static List<GameObject> SceneObjects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject r in roots.ToArray()) all.AddRange(Subtree(r));
			return all;
		}

		// Calls a message method found by name (private ones too), as the engine does.
		internal static void Call(MonoBehaviour mb, string name, object arg)
		{
			Type type = mb.GetType();
			string key = type.AssemblyQualifiedName + ":" + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
					foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (c.Name == name && c.GetParameters().Length <= 1 && !c.IsGenericMethodDefinition) { m = c; break; }
				methods[key] = m;
			}
			if (m == null) return;
			object result;
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object[] args = ps.Length == 0 ? null : new object[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
				result = m.Invoke(mb, args);
			}
			catch (Exception e) { Report(e); return; }
			if (result is IEnumerator && mb.go.activeInHierarchy) mb.StartCoroutine((IEnumerator)result);
		}

		// Awake once, then OnEnable when enabled; Start waits for the next frame's start pass.
		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awakened)
			{
				mb.awakened = true;
				Call(mb, "Awake", null);
			}
			if (mb.enabledField && mb.go.Live && !mb.destroyed) Call(mb, "OnEnable", null);
		}

		internal static void ActivationChanged(GameObject root, bool active)
		{
			foreach (GameObject g in Subtree(root))
			{
				if (active && !g.Live) continue;
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed) continue;
					if (active) { if (g.Live) Wake(mb); }
					else
					{
						if (mb.enabledField && mb.awakened) Call(mb, "OnDisable", null);
						StopCoroutines(mb);
					}
				}
			}
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine co in coroutines) if (co.owner == mb) co.done = true;
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in SceneObjects())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabledField && !c.destroyed) list.Add((MonoBehaviour)c);
			return list;
		}

		internal static void RunStarts()
		{
			foreach (MonoBehaviour mb in Running())
				if (!mb.started && mb.awakened && mb.enabledField && mb.go.Live && !mb.destroyed)
				{
					mb.started = true;
					Call(mb, "Start", null);
				}
		}

		internal static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in Running())
				if (mb.started && mb.enabledField && mb.go.Live && !mb.destroyed) Call(mb, message, null);
		}

		internal static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && co.lastFrame != frame && co.Ready) co.Advance();
			coroutines.RemoveAll(c => c.done);
		}

		internal static void DestroyLater(Object obj, float t)
		{
			pendingDestroy.Add(new KeyValuePair<Object, double>(obj, time + t));
		}

		internal static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, double> p in pendingDestroy.ToArray())
				if (p.Value <= time + 1e-6)
				{
					pendingDestroy.Remove(p);
					DestroyNow(p.Key);
				}
			foreach (AsyncOperation op in loads.ToArray())
			{
				// Progress counts frames, not work: it rises by 0.3 at each end of frame and stops
				// at 0.9. With allowSceneActivation left true, the level loads at the end of the
				// third frame (0.3, 0.6, 0.9). With it false, the operation waits at 0.9 until it
				// is set, as in Unity.
				op.progress = Math.Min(0.9f, op.progress + 0.3f);
				if (op.progress >= 0.9f && op.allowSceneActivation)
				{
					loads.Remove(op);
					LoadLevel(op.level);
					op.progress = 1f;
					op.isDone = true;
				}
			}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		// A level load keeps only the DontDestroyOnLoad roots: scenes are not written here.
		static void LoadLevel(string level)
		{
			foreach (GameObject r in roots.ToArray()) if (!r.dontDestroy) DestroyNow(r);
			Application.loadedLevelName = level;
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject g = obj as GameObject;
			if (g != null)
			{
				List<GameObject> all = new List<GameObject>(Subtree(g));
				List<bool> live = all.ConvertAll(d => d.Live);
				for (int i = 0; i < all.Count; i++)
				{
					foreach (Component c in all[i].components.ToArray()) DestroyComponent(c, live[i]);
					all[i].destroyed = true;
				}
				if (g.transform.parentField != null) g.transform.parentField.children.Remove(g.transform);
				roots.Remove(g);
				return;
			}
			Component comp = obj as Component;
			if (comp != null && !(comp is Transform))
			{
				DestroyComponent(comp, comp.go.Live);
				comp.go.components.Remove(comp);
			}
		}

		static void DestroyComponent(Component c, bool live)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !mb.destroyed)
			{
				if (live && mb.enabledField && mb.awakened) Call(mb, "OnDisable", null);
				if (mb.awakened) Call(mb, "OnDestroy", null);
				StopCoroutines(mb);
			}
			c.destroyed = true;
		}

		static bool IsEngineField(FieldInfo f)
		{
			Type d = f.DeclaringType;
			return d == typeof(Object) || d == typeof(Component) || d == typeof(MonoBehaviour) || d == typeof(Transform) || d == typeof(GameObject);
		}
		static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
			// Every field declared in this stub assembly counts as serialized, private ones
			// included, so Instantiate copies them; Unity copies a private field only when it
			// carries SerializeField.
			if (f.DeclaringType.Assembly == typeof(Engine).Assembly) return true;
			if (f.IsPublic) return true;
			foreach (object a in f.GetCustomAttributes(true)) if (a.GetType().Name == "SerializeField") return true;
			return false;
		}
		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!IsEngineField(f) && Serialized(f)) yield return f;
		}

		// Like the engine's serializer: no serialized string, list or array is left null.
		internal static void FillNulls(Component c)
		{
			foreach (FieldInfo f in Fields(c.GetType()))
			{
				if (f.GetValue(c) != null) continue;
				Type ft = f.FieldType;
				if (ft == typeof(string)) f.SetValue(c, "");
				else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
			}
		}

		// Clones the whole hierarchy with every component's serialized values, references inside
		// the hierarchy pointing at the copies; runs Awake/OnEnable when the copy is active.
		internal static Object Clone(Object original, Transform parent)
		{
			GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyObjects(src, map);
			copy.name = src.name + "(Clone)";
			foreach (KeyValuePair<object, object> p in new List<KeyValuePair<object, object>>(map))
				if (p.Key is Component && !(p.Key is Transform))
				{
					foreach (FieldInfo f in Fields(p.Key.GetType())) f.SetValue(p.Value, CopyValue(f.GetValue(p.Key), map, 0));
					if (p.Key is Behaviour) ((Behaviour)p.Value).enabledField = ((Behaviour)p.Key).enabledField;
				}
			foreach (KeyValuePair<object, object> p in new List<KeyValuePair<object, object>>(map))
				if (p.Key is Component && !(p.Key is Transform)) FillNulls((Component)p.Value);
			if (parent != null) copy.transform.SetParent(parent, false);
			else
			{
				roots.Add(copy);
				copy.transform.localPosition = src.transform.position;
				copy.transform.localRotation = src.transform.rotation;
			}
			if (copy.Live) ActivationChanged(copy, true);
			return (Object)map[original];
		}

		static GameObject CopyObjects(GameObject src, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(src.name, false);
			g.activeField = src.activeField;
			g.tag = src.tag;
			g.layer = src.layer;
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children)
			{
				if (child.destroyed) continue;
				GameObject cc = CopyObjects(child.go, map);
				cc.transform.parentField = g.transform;
				g.transform.children.Add(cc.transform);
			}
			return g;
		}

		static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum || v is Delegate || v is Type) return v;
			object mapped;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return a;
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)Activator.CreateInstance(t);
				foreach (object o in (IList)v) l.Add(CopyValue(o, map, depth + 1));
				return l;
			}
			if (t.IsValueType || depth > 3 || t.Assembly == typeof(object).Assembly) return v;
			if (map.TryGetValue(v, out mapped)) return mapped;
			// Objects of any other class are copied field by field, with no check for the
			// Serializable attribute that Unity's serializer requires. Through the map, an object
			// reached twice is copied once, so two fields that shared one object share one copy;
			// Unity instead writes a plain class inline for each field.
			object clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
			map[v] = clone;
			for (Type ct = t; ct != null && ct != typeof(object); ct = ct.BaseType)
				foreach (FieldInfo f in ct.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(clone, CopyValue(f.GetValue(v), map, depth + 1));
			return clone;
		}
	}

	public static class Time
	{
		internal static float frameDelta = 0.02f;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		// Inside FixedUpdate this is the fixed step, as in the engine.
		public static float deltaTime { get { return Engine.inFixed ? fixedDeltaTime : frameDelta; } }
		public static float time { get { return (float)Engine.time; } }
	}

	public static class Input
	{
		static HashSet<string> down = new HashSet<string>(), previous = new HashSet<string>();
		static readonly List<KeyValuePair<string, bool>> pending = new List<KeyValuePair<string, bool>>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>
		/// An unknown key name just reads false here, whereas Unity throws for a key name it does
		/// not know.
		/// </summary>
		public static bool GetKey(string name) { return down.Contains(name); }
		/// <summary>
		/// The axis gives exactly the value passed to SetAxis, with none of the smoothing Unity
		/// applies to keyboard axes. A name that was never set gives 0, whereas Unity throws for an
		/// axis that is not set up.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }

		// Stand-in only: the keyboard and pad. A press or release takes effect at the next frame.
		public static void Press(string key) { pending.Add(new KeyValuePair<string, bool>(key, true)); }
		public static void Release(string key) { pending.Add(new KeyValuePair<string, bool>(key, false)); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static bool IsDown(string key) { return down.Contains(key); }
		public static bool WasDown(string key) { return previous.Contains(key); }

		internal static void NextFrame()
		{
			previous = new HashSet<string>(down);
			foreach (KeyValuePair<string, bool> p in pending)
				if (p.Value) down.Add(p.Key); else down.Remove(p.Key);
			pending.Clear();
		}
		internal static void Clear()
		{
			down.Clear();
			previous.Clear();
			pending.Clear();
			axes.Clear();
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string level;
		public bool allowSceneActivation = true;
		public float progress;
		public bool isDone;
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int targetFrameRate = -1;
		// Stand-in only settings: the data folder and the device's language.
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-data");
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		// Stand-in only: the URLs the game asked to open.
		public static readonly List<string> openedURLs = new List<string>();

		// An anti-tamper check: the stand-in is never a genuine build.
		public static bool genuine { get { return false; } }

		public static void OpenURL(string url) { openedURLs.Add(url); }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			op.level = name;
			Engine.loads.Add(op);
			return op;
		}
	}

	// Kept in a file under Application.persistentDataPath.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values;
		static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					// The file holds one key=value line per entry, split at the first '='. A line
					// with no '=' or with an empty key is skipped.
					if (System.IO.File.Exists(File))
						foreach (string line in System.IO.File.ReadAllLines(File))
						{
							int i = line.IndexOf('=');
							if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
						}
				}
				return values;
			}
		}
		static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> p in Values) lines.Add(p.Key + "=" + p.Value);
			System.IO.File.WriteAllLines(File, lines);
		}
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string v; return Values.TryGetValue(key, out v) ? int.Parse(v) : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); Save(); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
	}
}
