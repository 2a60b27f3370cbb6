// Stand-in for the Unity engine's modules that the scripts call (UnityEngine): physics without
// gravity or contact solving (the host reports contacts), animator states, audio that plays for its
// clip's length, the orthographic camera, time, mouse input, application, PlayerPrefs, resources,
// renderers, screenshots and the social platform (a sign-in service, kept in memory).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool freezeRotation;
		Vector3 force;

		/// <summary>
		/// The force becomes velocity as if the mass were 1, since there is no mass here. Unity
		/// divides by the body's mass.
		/// </summary>
		public void AddForce(Vector3 force) { this.force += force; }

		internal void integrate()
		{
			velocity += force * Time.fixedDeltaTime;
			force = Vector3.zero;
			transform.position += velocity * Time.fixedDeltaTime;
		}
	}

	public class Collider : Behaviour
	{
		public Vector3 center, size = Vector3.one;
		/// <summary>
		/// The box ignores the transform's scale and rotation, while Unity's bounds follow both.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}

	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { }
	public class Collider2D : Collider { }
	public class PhysicsMaterial2D : Object { }

	public class Collision
	{
		public Collider collider;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class LayerMask
	{
		static readonly string[] names = { "Default", "", "", "", "", "UI", "", "", "GroundMeshCollider", "", "BG" };
		public static int NameToLayer(string name) { return Array.IndexOf(names, name); }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return hit(origin, direction, maxDistance, layerMask, false) != null; }

		/// <summary>
		/// Does nothing.
		/// </summary>
		public static void IgnoreCollision(Collider a, Collider b) { }

		/// <summary>The first enabled collider on the mask's layers whose bounds the ray meets.</summary>
		internal static Collider hit(Vector3 origin, Vector3 direction, float distance, int layerMask, bool flat)
		{
			Vector3 unit = direction.normalized;
			// The first match in object order is returned, not the nearest one along the ray as in
			// Unity.
			return Engine.live<Collider>().FirstOrDefault(c => c.enabled && (c is Collider2D) == flat && (layerMask >> c.gameObject.layer & 1) == 1
				&& c.bounds.hit(origin, unit, distance));
		}
	}

	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			return new RaycastHit2D { collider = (Collider2D)Physics.hit(origin, direction, distance, layerMask, true) };
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		string state = "";

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
		/// <summary>A trigger enters the state that it names.</summary>
		public void SetTrigger(string name) { state = name; }
		public void Play(string stateName) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) { return name == state; }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float time;
		public bool isPlaying { get; private set; }
		/// <summary>Every clip played as a one-shot, for the host to read.</summary>
		public List<AudioClip> oneShots { get; } = new List<AudioClip>();

		public void Play() { isPlaying = clip != null; time = 0; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; time = 0; }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { oneShots.Add(clip); }

		internal void advance()
		{
			if (isPlaying && (time += Time.deltaTime) >= clip.length) Stop();
		}
	}

	public static class Screen
	{
		public static int width = 540, height = 960;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5, aspect = (float)Screen.width / Screen.height;

		public static Camera main { get { GameObject o = GameObject.FindWithTag("MainCamera"); return o ? o.GetComponent<Camera>() : null; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			// Camera rotation is ignored and the camera is treated as orthographic, whatever Unity
			// would do with a rotated camera.
			return transform.position + new Vector3((p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect, (p.y / Screen.height - 0.5f) * 2 * orthographicSize, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return new Vector3((d.x / (2 * orthographicSize * aspect) + 0.5f) * Screen.width, (d.y / (2 * orthographicSize) + 0.5f) * Screen.height, d.z);
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeSinceLevelLoad, fixedDeltaTime = 0.02f;
	}

	public static class Input
	{
		internal static bool held, wasHeld, down;
		public static Vector3 mousePosition;
		/// <summary>
		/// Every button index reports the same single button.
		/// </summary>
		public static bool GetMouseButton(int button) { return held; }
		/// <summary>True on the frame of the press only.</summary>
		public static bool GetMouseButtonDown(int button) { return down; }
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "persistentDataPath");
		public static int targetFrameRate;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }

		public static void OpenURL(string url) { Console.WriteLine("[engine] OpenURL " + url); }

		/// <summary>Writes a blank placeholder PNG of the screen's size: the renderer is not rebuilt.</summary>
		public static void CaptureScreenshot(string filename)
		{
			MemoryStream pixels = new MemoryStream(), png = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest, true)) z.Write(new byte[(Screen.width * 3 + 1) * Screen.height]);
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			chunk(png, "IHDR", bigEndian(Screen.width).Concat(bigEndian(Screen.height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
			chunk(png, "IDAT", pixels.ToArray());
			chunk(png, "IEND", new byte[0]);
			Directory.CreateDirectory(persistentDataPath);
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), png.ToArray());
		}

		static void chunk(Stream png, string type, byte[] data)
		{
			byte[] typed = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			uint crc = uint.MaxValue;
			foreach (byte b in typed)
			{
				crc ^= b;
				for (int bit = 0; bit < 8; bit++) crc = (crc >> 1) ^ (0xEDB88320u & (uint)-(int)(crc & 1));
			}
			png.Write(bigEndian(data.Length));
			png.Write(typed);
			png.Write(bigEndian((int)~crc));
		}

		static byte[] bigEndian(int value) { return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value }; }
	}

	/// <summary>Kept in a file under Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> load()
		{
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		public static int GetInt(string key, int defaultValue = 0) { return load().TryGetValue(key, out string v) ? int.Parse(v) : defaultValue; }

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> prefs = load();
			prefs[key] = value.ToString();
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources
	{
		/// <summary>The WAV clips of Resources/path next to the build, named after their files.</summary>
		public static T[] LoadAll<T>(string path) where T : Object
		{
			return Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", path), "*.wav").OrderBy(f => f).Select(f =>
			{
				byte[] wav = File.ReadAllBytes(f);
				// Only WAV files are read, and always as AudioClips, so asking for any other T
				// throws a cast exception. Unity loads assets of type T.
				return (T)(Object)AudioClip.Create(Path.GetFileNameWithoutExtension(f), BitConverter.ToInt32(wav, 40) / BitConverter.ToInt16(wav, 32), 1, BitConverter.ToInt32(wav, 24), false);
			}).ToArray();
		}
	}

	public class Sprite : Object { }

	public class Renderer : Behaviour
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class ParticleRenderer : Renderer { }

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class RectTransform : Component
	{
		/// <summary>The rectangle in screen pixels.</summary>
		public Rect rect;
	}

	public static class RectTransformUtility
	{
		/// <summary>
		/// The camera is ignored and the rect is taken as already in screen pixels.
		/// </summary>
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam) { return rect.rect.Contains(screenPoint); }
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class WWW
	{
		readonly byte[] bytes;
		/// <summary>
		/// The file is read at once from a local path, so it is done on construction. Unity
		/// downloads asynchronously.
		/// </summary>
		public WWW(string url) { bytes = File.ReadAllBytes(new Uri(url).LocalPath); }
		public bool isDone { get { return bytes != null; } }

		/// <summary>Sizes the texture to the PNG image.</summary>
		public void LoadImageIntoTexture(Texture2D texture)
		{
			texture.width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
			texture.height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
		}
	}

	public class LocalUser
	{
		public bool authenticated;
		public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
	}

	/// <summary>The platform's game service: a plain stand-in that keeps what was reported in memory.</summary>
	public static class Social
	{
		public static LocalUser localUser = new LocalUser();
		public static readonly List<KeyValuePair<string, long>> scores = new List<KeyValuePair<string, long>>();
		public static readonly List<KeyValuePair<string, double>> progress = new List<KeyValuePair<string, double>>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (localUser.authenticated) scores.Add(new KeyValuePair<string, long>(board, score));
			callback(localUser.authenticated);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (localUser.authenticated) Social.progress.Add(new KeyValuePair<string, double>(achievementID, progress));
			callback(localUser.authenticated);
		}

		public static void ShowLeaderboardUI()
		{
			foreach (IGrouping<string, long> board in scores.GroupBy(s => s.Key, s => s.Value))
				Console.WriteLine("[social] leaderboard " + board.Key + ": " + string.Join(", ", board.OrderByDescending(s => s)));
		}
	}
}
