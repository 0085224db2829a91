// Stand-in for Unity's assets and presentation components (UnityEngine): TextAsset, textures, audio, materials,
// renderers, cameras, lights, GUI styles, WWW. Nothing is drawn or heard: they keep the state the game sets and
// reads back (Play sets isPlaying, and so on). Textures are blank; a PNG written from one is a blank picture.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public byte[] bytes { get; }
		public string text => Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF');
		public TextAsset(byte[] bytes) { this.bytes = bytes; }
		public override string ToString() => text;
	}

	public enum TextureFormat { ARGB32, RGBA32, RGB24, Alpha8 }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public Vector2 texelSize => new Vector2(1f / width, 1f / height);
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		/// <summary>Takes the size of a PNG; anything else is refused, as Unity refuses an undecodable image.</summary>
		public bool LoadImage(byte[] data)
		{
			if (!Png.Size(data, out int w, out int h)) return false;
			width = w; height = h;
			return true;
		}
		public byte[] EncodeToPNG() => Png.Blank(width, height);
		public void Apply() { }
	}

	/// <summary>Blank PNG pictures and PNG sizes.</summary>
	public static class Png
	{
		static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };

		public static bool Size(byte[] data, out int width, out int height)
		{
			width = height = 0;
			if (data == null || data.Length < 24 || !data.Take(8).SequenceEqual(Signature)) return false;
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return width > 0 && height > 0;
		}

		public static byte[] Blank(int width, int height)
		{
			var raw = new byte[(width * 4 + 1) * height];
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);
			var header = new byte[13];
			WriteInt(header, 0, width); WriteInt(header, 4, height);
			header[8] = 8; header[9] = 6;
			var png = new MemoryStream();
			png.Write(Signature, 0, 8);
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void WriteInt(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			var len = new byte[4]; WriteInt(len, 0, data.Length);
			s.Write(len, 0, 4);
			var body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			s.Write(body, 0, body.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte x in body)
			{
				crc ^= x;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			var c = new byte[4]; WriteInt(c, 0, (int)~crc);
			s.Write(c, 0, 4);
		}
	}

	public class AudioClip : Object
	{
		public float length => 1f;
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true;
		public float volume = 1, pitch = 1, minDistance = 1, maxDistance = 500;
		public AudioRolloffMode rolloffMode;
		bool playing;
		float startedAt;
		/// <summary>From Play until the clip's end (or Stop), as long as there is a clip.</summary>
		public bool isPlaying => playing && clip != null && (loop || Time.realtimeSinceStartup - startedAt < clip.length);
		public void Play()
		{
			playing = true;
			startedAt = Time.realtimeSinceStartup;
		}
		public void Stop() => playing = false;
		public void Pause() => playing = false;
		/// <summary>Plays the clip from a new object at the point, gone when the clip ends.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			var go = new GameObject("One shot audio", typeof(AudioSource));
			go.transform.position = position;
			go.audio.clip = clip;
			go.audio.Play();
			Destroy(go, clip.length);
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; color = source.color; }
		public void SetTextureOffset(string propertyName, Vector2 offset) => mainTextureOffset = offset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material((Shader)null) };
		public Material material { get => materials[0]; set => materials[0] = value; }
		public Material sharedMaterial { get => materials[0]; set => materials[0] = value; }
	}
	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
		public Color backgroundColor;
		public static Camera main =>
			(Camera)Object.FindObjectsOfType(typeof(Camera)).FirstOrDefault(c => ((Camera)c).tag == "MainCamera");

		/// <summary>A pinhole projection onto the screen (pixels, y up, z = distance in front).</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float f = Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float z = local.z == 0 ? 1e-5f : local.z;
			return new Vector3(Screen.width / 2f + local.x * f / z, Screen.height / 2f + local.y * f / z, local.z);
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public Color color = Color.white;
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor;
		public static float fogDensity, fogStartDistance, fogEndDistance = 300;
	}

	public class GUIContent
	{
		public string text = "";
		public Texture image;
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), onNormal = new GUIStyleState(), hover = new GUIStyleState(),
			onHover = new GUIStyleState(), active = new GUIStyleState(), onActive = new GUIStyleState();
		public TextAnchor alignment;
		public int fontSize;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = Color.white;
	}

	public class WWWForm
	{
		public readonly System.Collections.Generic.List<(string name, string value)> fields =
			new System.Collections.Generic.List<(string, string)>();
		public void AddField(string fieldName, string value) => fields.Add((fieldName, value));
		public void AddField(string fieldName, int i) => fields.Add((fieldName, i.ToString()));
	}

	/// <summary>A download: a file:// address reads the file, an http(s) one is fetched. It is made when the WWW is
	/// made and has finished when that returns (so runs repeat); a coroutine yielding on it goes on the next frame.
	/// Setting: ServerAddress, when set, sends http(s) downloads there (https://host/path becomes ServerAddress/host/path),
	/// so the game's picture addresses reach the game-server stand-in. With the device offline they fail.</summary>
	public class WWW : CustomYieldInstruction
	{
		public static string ServerAddress;
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> task;
		public string url { get; }
		public WWW(string url)
		{
			this.url = url;
			try
			{
				// As Unity does, what follows file:// is the path (so file:////tmp/a is //tmp/a).
				if (url.StartsWith("file://")) task = Task.FromResult(File.ReadAllBytes(url.Substring(7)));
				else if (Application.internetReachability == NetworkReachability.NotReachable) throw new HttpRequestException("no network");
				else task = Task.FromResult(client.GetByteArrayAsync(string.IsNullOrEmpty(ServerAddress) ? url
					: ServerAddress.TrimEnd('/') + "/" + new Uri(url).Host + new Uri(url).PathAndQuery).GetAwaiter().GetResult());
			}
			catch (Exception ex) { task = Task.FromException<byte[]>(ex); }
		}
		public bool isDone => task.IsCompleted;
		public override bool keepWaiting => !task.IsCompleted;
		public string error => task.IsFaulted ? task.Exception.InnerException.Message : null;
		public byte[] bytes => task.Status == TaskStatus.RanToCompletion ? task.Result : new byte[0];
		public string text => Encoding.UTF8.GetString(bytes);
		public Texture2D texture { get { var t = new Texture2D(8, 8); t.LoadImage(bytes); return t; } }
		public void LoadImageIntoTexture(Texture2D tex) => tex.LoadImage(bytes);
	}
}
