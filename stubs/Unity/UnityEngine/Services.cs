// Stand-in for Unity's services that the scripts call: logging, random numbers, saved prefs,
// resources, sound, screen, input, application, camera and physics, immediate GUI and web requests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.print (message == null ? "Null" : message.ToString ());
		}

		public static void LogError (object message)
		{
			Engine.errors++;
			Engine.print ("ERROR: " + message);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		/// <summary>min included, max excluded.</summary>
		public static int Range (int min, int max)
		{
			return max <= min ? min : generator.Next (min, max);
		}
	}

	/// <summary>Kept in a file, so progress survives a restart: $PLAYERPREFS, else PlayerPrefs.txt here.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string path;

		static Dictionary<string, string> load ()
		{
			if (values == null) {
				values = new Dictionary<string, string> ();
				path = Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "PlayerPrefs.txt";
				if (File.Exists (path))
					foreach (string line in File.ReadAllLines (path)) {
						int tab = line.IndexOf ('\t');
						if (tab > 0)
							values[line.Substring (0, tab)] = line.Substring (tab + 1);
					}
			}
			return values;
		}

		static void save (string key, string value)
		{
			load ()[key] = value;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> pair in values)
				lines.Add (pair.Key + "\t" + pair.Value);
			File.WriteAllLines (path, lines);
		}

		public static int GetInt (string key)
		{
			string value;
			int result;
			return load ().TryGetValue (key, out value) && int.TryParse (value, out result) ? result : 0;
		}

		public static void SetInt (string key, int value)
		{
			save (key, value.ToString (CultureInfo.InvariantCulture));
		}

		public static float GetFloat (string key)
		{
			string value;
			float result;
			return load ().TryGetValue (key, out value) && float.TryParse (value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0f;
		}

		public static void SetFloat (string key, float value)
		{
			save (key, value.ToString ("R", CultureInfo.InvariantCulture));
		}

		public static bool HasKey (string key)
		{
			return load ().ContainsKey (key);
		}

		public static void DeleteAll ()
		{
			load ().Clear ();
			File.WriteAllLines (path, new string[0]);
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class AudioClip : Object
	{
	}

	public static class Resources
	{
		/// <summary>path.* under the Resources folder beside the program, else a registered prefab, else null.</summary>
		public static Object Load (string path)
		{
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			string name = Path.GetFileName (path);
			string[] files = Directory.Exists (folder) ? Directory.GetFiles (folder, name + ".*") : new string[0];
			foreach (string file in files) {
				switch (Path.GetExtension (file)) {
				case ".xml":
				case ".txt":
					return new TextAsset { name = name, text = File.ReadAllText (file) };
				case ".png":
					byte[] head = new byte[24];
					using (FileStream stream = File.OpenRead (file))
						stream.ReadExactly (head, 0, 24);
					return new Texture { name = name, width = bigEndian (head, 16), height = bigEndian (head, 20) };
				case ".wav":
					return new AudioClip { name = name };
				}
			}
			GameObject prefab;
			return Engine.prefabs.TryGetValue (path, out prefab) ? prefab : null;
		}

		static int bigEndian (byte[] bytes, int at)
		{
			return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
		}
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume)
		{
			// Only prints the clip's name here; Unity plays the clip through a temporary audio
			// source at the given position and volume, both of which are ignored here.
			Engine.print ("play " + clip.name);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed portrait size that can be assigned here; in Unity, Screen.width and
		/// Screen.height report the actual screen and cannot be assigned.
		/// </summary>
		public static int width = 720;
		public static int height = 1280;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.touchPoint; } }

		public static bool GetButtonDown (string buttonName)
		{
			return buttonName == "Fire1" && Engine.touched;
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return Engine.keyUp == key;
		}
	}

	public static class Application
	{
		/// <summary>
		/// Always Android and assignable here; Unity's Application.platform is read-only and
		/// reports the platform that is running.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;

		public static void LoadLevel (string name)
		{
			Engine.requestLoad (name);
		}

		public static void Quit ()
		{
			Engine.quit = true;
		}

		public static void OpenURL (string url)
		{
			// Only prints the address; Unity hands it to the system to open.
			Engine.print ("OpenURL " + url);
		}
	}

	/// <summary>Orthographic, looking along +z; orthographicSize is half the view's height in world units.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 20f;

		float unitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay (Vector3 point)
		{
			Vector3 at = transform.position;
			at.x += (point.x - Screen.width / 2f) * unitsPerPixel;
			at.y += (point.y - Screen.height / 2f) * unitsPerPixel;
			return new Ray { origin = at };
		}

		public Vector3 WorldToScreenPoint (Vector3 point)
		{
			Vector3 offset = point - transform.position;
			return new Vector3 (Screen.width / 2f + offset.x / unitsPerPixel, Screen.height / 2f + offset.y / unitsPerPixel, offset.z);
		}
	}

	public class Collider : Component
	{
	}

	/// <summary>One unit wide and high, times the object's scale.</summary>
	public class BoxCollider : Collider
	{
	}

	public static class Physics
	{
		/// <summary>Hits the nearest active collider whose box holds the ray's point.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit ();
			float nearest = float.MaxValue;
			foreach (GameObject go in Engine.objects) {
				if (!go.activeInHierarchy || go.GetComponent<Collider> () == null)
					continue;
				Vector3 at = go.transform.position, size = go.transform.lossyScale;
				// Only x and y are tested, against an unrotated unit box scaled by lossyScale, and
				// the smallest z wins. Unity tests each collider's real shape along the ray's
				// direction and also fills in point and distance.
				if (Math.Abs (ray.origin.x - at.x) <= Math.Abs (size.x) / 2 && Math.Abs (ray.origin.y - at.y) <= Math.Abs (size.y) / 2 && at.z < nearest) {
					nearest = at.z;
					hit.transform = go.transform;
				}
			}
			return hit.transform != null;
		}
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin
	{
		public GUIStyle button = new GUIStyle ();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin ();

		/// <summary>True in the frame of a touch inside the rect; GUI rects count y from the top.</summary>
		public static bool Button (Rect position, string text)
		{
			return Engine.touched && position.Contains (new Vector2 (Engine.touchPoint.x, Screen.height - Engine.touchPoint.y));
		}
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>> ();

		public void AddField (string fieldName, string value)
		{
			fields.Add (new KeyValuePair<string, string> (fieldName, value));
		}
	}

	/// <summary>A real HTTP POST of the form's fields.</summary>
	public class WWW
	{
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		Task request;
		public string error;
		public string text;

		public WWW (string url, WWWForm form)
		{
			request = post (url, form);
		}

		async Task post (string url, WWWForm form)
		{
			try {
				HttpResponseMessage response = await client.PostAsync (url, new FormUrlEncodedContent (form.fields));
				text = await response.Content.ReadAsStringAsync ();
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = e.Message;
			}
		}

		internal void wait ()
		{
			request.Wait ();
		}
	}
}
