// Stand-in for the Unity engine's saved preferences, web requests and level loading (a plain one,
// not Unity's own code).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine {
	/// <summary>Kept in a JSON file: $PLAYERPREFS, else PlayerPrefs.txt in the current folder.</summary>
	public static class PlayerPrefs {
		public class Store {
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;
		static string path;

		static Store data {
			get {
				if (store == null) {
					path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";
					store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
				}
				return store;
			}
		}

		/// <summary>
		/// Each SetInt, SetString and DeleteAll rewrites the whole file at once; Unity writes
		/// preferences to disk on Save or on quit.
		/// </summary>
		static void Save() {
			File.WriteAllText(path, JsonSerializer.Serialize(store));
		}

		public static int GetInt(string key, int defaultValue = 0) {
			int value;
			return data.ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			data.strings.Remove(key);
			data.ints[key] = value;
			Save();
		}

		public static string GetString(string key, string defaultValue = "") {
			string value;
			return data.strings.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) {
			data.ints.Remove(key);
			data.strings[key] = value;
			Save();
		}

		public static bool HasKey(string key) {
			return data.ints.ContainsKey(key) || data.strings.ContainsKey(key);
		}

		public static void DeleteAll() {
			data.ints.Clear();
			data.strings.Clear();
			Save();
		}
	}

	public class YieldInstruction {
		/// <summary>A coroutine that yielded this goes on once it is done.</summary>
		internal virtual bool Done() {
			return true;
		}
	}

	public class WWWForm {
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) {
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddField(string fieldName, int i) {
			AddField(fieldName, i.ToString());
		}
	}

	/// <summary>A real HTTP POST of the form, through the proxy that http_proxy names.</summary>
	public class WWW : YieldInstruction {
		public string text, error;
		readonly Task request;

		public WWW(string url, WWWForm form) {
			request = Post(url, form);
		}

		async Task Post(string url, WWWForm form) {
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			HttpClientHandler handler = new HttpClientHandler { UseProxy = proxy != null, Proxy = proxy == null ? null : new WebProxy(proxy) };
			try {
				using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) }) {
					HttpResponseMessage answer = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
					text = await answer.Content.ReadAsStringAsync();
					if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.Message;
			}
		}

		/// <summary>The frame that reaches the yield waits for the answer.</summary>
		internal override bool Done() {
			// Blocks the frame until the answer arrives; in Unity no frame waits, and the
			// coroutine resumes on a later frame.
			request.Wait();
			return true;
		}
	}

	/// <summary>No scenes exist: a level "loads" over a few frames and is recorded.</summary>
	public class AsyncOperation : YieldInstruction {
		public float progress;
		public bool allowSceneActivation = true;
		public bool isDone;
		readonly string level;

		internal AsyncOperation(string level) {
			this.level = level;
		}

		internal void Step() {
			if (progress < 0.9f) {
				progress = Math.Min(0.9f, progress + 0.3f);
			} else if (allowSceneActivation) {
				progress = 1;
				isDone = true;
				// Only the name is recorded and every object stays; Unity's LoadLevelAsync
				// replaces the scene's objects with those of the loaded level.
				Application.loadedLevelName = level;
				Debug.Log("level loaded " + level);
			}
		}

		internal override bool Done() {
			return isDone;
		}
	}

	public static class Application {
		public static string loadedLevelName;

		public static AsyncOperation LoadLevelAsync(string levelName) {
			AsyncOperation op = new AsyncOperation(levelName);
			Engine.loading.Add(op);
			return op;
		}
	}
}
