// A plain stand-in for the Unity engine, which can't be had here: only the members of UnityEngine,
// UnityEngine.UI and UnityEngine.SceneManagement that the scripts, the example and the tests call.
// Engine plays the player loop's part; it is no Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class GameObject
	{
		internal static List<GameObject> scene = new();
		internal List<Component> components = new();
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => scene.FirstOrDefault(o => o.activeSelf && o.name == name);
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) => Debug.Log(message);

		public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine, this);

		public void StopAllCoroutines() => Engine.waiting.RemoveAll(w => w.owner == this);
	}

	public class Collider : Component { }

	public class Sprite { }

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new();

		public static int GetInt(string key) => ints.GetValueOrDefault(key);

		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;

		public static void LoadLevel(int index) => SceneManager.LoadScene(index);

		// No browser or window here: both say what they were asked.
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

		public static void Quit() => Debug.Log("Quit");
	}

	public static class Engine
	{
		static float time;
		internal static List<(IEnumerator routine, float until, MonoBehaviour owner)> waiting = new();

		// One frame: Start once, then Update, on every enabled script of an active object; then
		// seconds x Time.timeScale of game time pass and each coroutine whose wait is over goes on.
		public static void Frame(float seconds = 0)
		{
			var scripts = GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components);
			foreach (var script in scripts.OfType<MonoBehaviour>().Where(s => s.enabled).ToList())
			{
				if (!script.started)
				{
					script.started = true;
					Call(script, "Start");
				}
				Call(script, "Update");
			}
			time += seconds * Time.timeScale;
			foreach (var wait in waiting.Where(w => w.until <= time).ToList())
			{
				waiting.Remove(wait);
				Resume(wait.routine, wait.owner);
			}
		}

		internal static void Resume(IEnumerator routine, MonoBehaviour owner)
		{
			if (routine.MoveNext())
				waiting.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), owner));
		}

		internal static void Unload()
		{
			GameObject.scene.Clear();
			waiting.Clear();
		}

		static void Call(MonoBehaviour script, string method) =>
			script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		static Scene active;

		public static Scene GetActiveScene() => active;

		// As in Unity, the loaded scene's objects go with it.
		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.Unload();
			active.buildIndex = sceneBuildIndex;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour { }
}
