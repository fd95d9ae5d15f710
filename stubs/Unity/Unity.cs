// Stands in for the Unity engine: the components, input, application services, web requests and the
// social and ads services that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	/// <summary>
	/// Its bounds are the box of size set in the scene, scaled by the world scale, and when rotated
	/// the box around that.
	/// </summary>
	public class Renderer : Component {
		public Vector3 size;
		public Material material = new Material();

		public Bounds bounds {
			get {
				Vector3 extents = Vector3.Scale(size, transform.lossyScale) * 0.5f;
				Vector3 axis = transform.rotation * new Vector3(1, 0, 0);
				float cos = Math.Abs(axis.x), sin = Math.Abs(axis.y);
				return new Bounds { center = transform.position, extents = new Vector3(cos * Math.Abs(extents.x) + sin * Math.Abs(extents.y), sin * Math.Abs(extents.x) + cos * Math.Abs(extents.y), 0) };
			}
		}
	}

	public class Material {
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class AudioSource : Component {
		public void Play(){
			Debug.Log("AudioSource.Play " + name);
		}
	}

	/// <summary>
	/// A circle at its object's position.
	/// </summary>
	public class Collider2D : Component {
		public float radius;
		public bool isTrigger;

		internal bool Overlaps(Collider2D other){
			Vector3 d = transform.position - other.transform.position;
			return d.x * d.x + d.y * d.y < (radius + other.radius) * (radius + other.radius);
		}
	}

	public enum TouchPhase { Began }

	public struct Touch {
		public TouchPhase phase;
	}

	public enum KeyCode { Space }

	public static class Input {
		public static int touchCount;
		internal static KeyCode? keyDown;

		public static Touch GetTouch(int index){
			return new Touch { phase = TouchPhase.Began };
		}

		public static bool GetKeyDown(KeyCode key){
			return keyDown == key;
		}

		/// <summary>
		/// Touches with this many fingers, or presses a key, for the next frame.
		/// </summary>
		public static void Tap(int fingers){
			touchCount = fingers;
		}

		public static void Press(KeyCode key){
			keyDown = key;
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application {
		public static int targetFrameRate;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url){
			Debug.Log("OpenURL " + url);
		}
	}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}

		public static void LogError(object message){
			Console.WriteLine("Error: " + message);
		}
	}

	/// <summary>
	/// Kept in memory.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key){
			return values.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value){
			values[key] = value;
		}

		public static bool HasKey(string key){
			return values.ContainsKey(key);
		}

		public static void DeleteAll(){
			values.Clear();
		}
	}

	public static class Time {
		public static float time;
		public static float deltaTime = 1f / 60f;
		public static float fixedDeltaTime = 0.02f;
	}

	public class WaitForEndOfFrame {
	}

	public class Texture {
	}

	public class Texture2D : Texture {
		internal byte[] bytes;
	}

	/// <summary>
	/// Real HTTP, honouring HttpClient's proxy settings such as http_proxy. The request runs to its end
	/// here, so a coroutine that yields it resumes on the next frame with the answer.
	/// </summary>
	public class WWW {
		static HttpClient client = new HttpClient();
		public string text;
		public string error;
		public Texture2D texture;

		public WWW(string url) : this(url, null){
		}

		public WWW(string url, WWWForm form){
			try {
				HttpResponseMessage response = (form == null ? client.GetAsync(url) : client.PostAsync(url, new FormUrlEncodedContent(form.fields))).Result;
				byte[] bytes = response.Content.ReadAsByteArrayAsync().Result;
				text = Encoding.UTF8.GetString(bytes);
				texture = new Texture2D { bytes = bytes };
				if (!response.IsSuccessStatusCode) {
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.GetBaseException().Message;
			}
		}
	}

	public class WWWForm {
		internal Dictionary<string, string> fields = new Dictionary<string, string>();

		public void AddField(string fieldName, string value){
			fields[fieldName] = value;
		}
	}

	/// <summary>
	/// Sign-in always succeeds; scores are kept under their leaderboard id.
	/// </summary>
	public static class Social {
		static Dictionary<string, long> scores = new Dictionary<string, long>();
		public static ILocalUser localUser = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback){
			Debug.Log("Social.ReportScore " + score + " " + board);
			scores[board] = score;
			callback(true);
		}

		public static void ShowLeaderboardUI(){
			foreach (KeyValuePair<string, long> score in scores) {
				Debug.Log("Leaderboard " + score.Key + ": " + score.Value);
			}
		}

		class LocalUser : ILocalUser {
			public void Authenticate(Action<bool> callback){
				Debug.Log("Social: signed in");
				callback(true);
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Color color;
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool isSupported = true;
		public static bool allowPrecache;

		public static void Initialize(string gameId, bool testMode){
			Debug.Log("Advertisement.Initialize " + gameId);
		}
	}
}
