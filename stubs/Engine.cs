// Stand-in for the Unity engine (4.x API): Time, Application, PlayerPrefs and Resources, and the
// Engine class, the part that the engine plays and a host program does here: it runs frames,
// registers prefabs and loads the saved preferences. No rendering, audio output or physics solver.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> pendingDestroys = new List<Object>();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static int frameCount;

		// One frame: Time advances; Start where due, then FixedUpdate and Update on the
		// enabled behaviours of active objects; bodies move; coroutines resume; destroys take effect.
		public static void Frame(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> behaviours = Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToList();
			foreach(MonoBehaviour b in behaviours)
			{
				if(Runs(b) && !b.started)
				{
					b.started = true;
					b.Call("Start");
				}
			}
			foreach(string message in new[] { "FixedUpdate", "Update" })
				foreach(MonoBehaviour b in behaviours)
					if(Runs(b))
						b.Call(message);
			foreach(Rigidbody2D body in Object.FindObjectsOfType(typeof(Rigidbody2D)))
				body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * deltaTime;
			foreach(MonoBehaviour b in behaviours)
				if(b.gameObject.activeInHierarchy)
					b.ResumeCoroutines();
			foreach(Object o in pendingDestroys.ToList())
				Remove(o);
			pendingDestroys.Clear();
		}

		static bool Runs(MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		// Resources.Load returns the prefab by its path; it is kept out of the scene.
		public static void RegisterPrefab(string path, GameObject prefab)
		{
			KeepOut(prefab);
			prefabs[path] = prefab;
		}

		// The next run: PlayerPrefs reads the file at path, and Save writes there.
		public static void LoadPrefs(string path)
		{
			PlayerPrefs.path = path;
			PlayerPrefs.values = ReadPrefs(path);
		}

		internal static Dictionary<string, float> ReadPrefs(string path)
		{
			if(!File.Exists(path))
				return new Dictionary<string, float>();
			return File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture));
		}

		internal static void KeepOut(GameObject go)
		{
			scene.Remove(go);
			foreach(Transform child in go.transform.children)
				KeepOut(child.gameObject);
		}

		internal static void Remove(Object o)
		{
			o.destroyed = true;
			GameObject go = o as GameObject;
			if(go == null)
			{
				((Component)o).gameObject.components.Remove((Component)o);
				return;
			}
			scene.Remove(go);
			go.transform.parent = null;
			foreach(Component c in go.components)
				c.destroyed = true;
			foreach(Transform child in go.transform.children.ToList())
				Remove(child.gameObject);
		}

		internal static GameObject Copy(GameObject source, Transform parent)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			copy.transform.position = source.transform.position;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.parent = parent;
			foreach(Component c in source.components.Where(c => !(c is Transform)))
				copy.Attach(c.Clone(copy));
			foreach(Transform child in source.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		// Awake, once, on the behaviours of an active object and its children.
		internal static void Wake(GameObject go)
		{
			if(!go.activeInHierarchy)
				return;
			foreach(MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
			{
				b.awoken = true;
				b.Call("Awake");
			}
			foreach(Transform child in go.transform.children.ToList())
				Wake(child.gameObject);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; private set; }

		// Empties the scene and makes index the loaded level.
		public static void LoadLevel(int index)
		{
			foreach(GameObject go in Engine.scene.ToList())
				Engine.Remove(go);
			loadedLevel = index;
		}

		public static void Quit()
		{
			foreach(MonoBehaviour b in Object.FindObjectsOfType(typeof(MonoBehaviour)))
				b.Call("OnApplicationQuit");
		}
	}

	// A missing key reads 0; Save writes the keys to a file that the next run reads back.
	public static class PlayerPrefs
	{
		internal static string path = Path.Combine(Path.GetTempPath(), "PlayerPrefs.txt");
		internal static Dictionary<string, float> values = Engine.ReadPrefs(path);

		public static int GetInt(string key)
		{
			return (int)GetFloat(key);
		}

		public static float GetFloat(string key)
		{
			float value;
			values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value.ToString(CultureInfo.InvariantCulture)));
		}
	}

	public static class Resources
	{
		// The registered prefab, or a blank placeholder of that name for missing art.
		public static Object Load(string path, System.Type systemTypeInstance)
		{
			GameObject prefab;
			if(Engine.prefabs.TryGetValue(path, out prefab))
				return prefab;
			GameObject placeholder = new GameObject(path);
			Engine.KeepOut(placeholder);
			return placeholder;
		}
	}
}
