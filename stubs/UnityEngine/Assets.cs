// Stand-in for Unity's asset types (TextAsset, Texture2D, RenderTexture, Cubemap, Font, AudioClip, Shader,
// Material, PhysicMaterial) and the placeholder model format that Resources.Load reads as a GameObject.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text;
	}

	public enum TextureWrapMode { Repeat, Clamp }
	public class Texture : Object
	{
		public int width, height;
		public TextureWrapMode wrapMode;
	}

	public class Texture2D : Texture
	{
		/// <summary>
		/// Keeps only the size, with no pixels to read or set.
		/// </summary>
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		// width and height from the PNG's IHDR chunk
		internal static Texture2D FromPng(byte[] png, string name)
		{
			Func<int, int> be = i => png[i] << 24 | png[i + 1] << 16 | png[i + 2] << 8 | png[i + 3];
			return new Texture2D(be(16), be(20)) { name = name };
		}
		// a blank greyscale PNG of the given size
		internal static byte[] BlankPng(int w, int h)
		{
			var ms = new MemoryStream();
			ms.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			Action<string, byte[]> chunk = (type, data) =>
			{
				byte[] t = System.Text.Encoding.ASCII.GetBytes(type);
				WriteBE(ms, data.Length); ms.Write(t, 0, 4); ms.Write(data, 0, data.Length);
				WriteBE(ms, (int)Crc(t.Concat(data).ToArray()));
			};
			var ihdr = new MemoryStream();
			WriteBE(ihdr, w); WriteBE(ihdr, h); ihdr.Write(new byte[] { 8, 0, 0, 0, 0 }, 0, 5);
			chunk("IHDR", ihdr.ToArray());
			var raw = new MemoryStream();
			using (var z = new System.IO.Compression.ZLibStream(raw, System.IO.Compression.CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[w + 1];
				for (int y = 0; y < h; y++) z.Write(row, 0, row.Length);
			}
			chunk("IDAT", raw.ToArray());
			chunk("IEND", new byte[0]);
			return ms.ToArray();
		}
		static void WriteBE(Stream s, int v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4); }
		static uint Crc(byte[] data)
		{
			uint c = 0xffffffff;
			foreach (byte b in data)
			{
				c ^= b;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xedb88320 ^ (c >> 1) : c >> 1;
			}
			return c ^ 0xffffffff;
		}
	}

	public class RenderTexture : Texture
	{
		public int depth;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
	}

	public class Cubemap : Texture { }

	public class Font : Object { }

	public class AudioClip : Object
	{
		public float length;
		// length from the WAV header: data bytes / byte rate
		internal static AudioClip FromWav(byte[] wav, string name)
		{
			int byteRate = BitConverter.ToInt32(wav, 28);
			int pos = 12, dataLen = 0;
			while (pos + 8 <= wav.Length)
			{
				string id = System.Text.Encoding.ASCII.GetString(wav, pos, 4);
				int len = BitConverter.ToInt32(wav, pos + 4);
				if (id == "data") { dataLen = len; break; }
				pos += 8 + len;
			}
			return new AudioClip { name = name, length = byteRate > 0 ? (float)dataLen / byteRate : 0 };
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here, unlike Unity, which returns null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		/// <summary>
		/// Copies only shader, colour and main texture, not the values set through SetTexture,
		/// SetFloat or SetColor, unlike Unity, which copies all of the source's properties.
		/// </summary>
		public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; }
		public void SetTexture(string prop, Texture t) { textures[prop] = t; if (prop == "_MainTex") mainTexture = t; }
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetFloat(string prop, float value) { floats[prop] = value; }
		public float GetFloat(string prop) { float f; return floats.TryGetValue(prop, out f) ? f : 0; }
		public void SetColor(string prop, Color value) { colors[prop] = value; if (prop == "_Color") color = value; }
		public Texture GetTexture(string prop) { Texture t; return textures.TryGetValue(prop, out t) ? t : null; }
	}

	public enum PhysicMaterialCombine { Average, Multiply, Minimum, Maximum }
	public class PhysicMaterial : Object
	{
		public float dynamicFriction, staticFriction, bouncyness;
		public PhysicMaterialCombine frictionCombine, bounceCombine;
		public PhysicMaterial() { }
		public PhysicMaterial(string name) { this.name = name; }
	}

	// The placeholder model format: one node a line, indented by two spaces a level under the root line:
	//   name [pos=x,y,z] [rot=x,y,z] [scale=x,y,z] [inactive] [Component ...] [tex=name of the renderer's texture]
	// Components are engine classes (BoxCollider, Rigidbody, ...) or the game's scripts, by class name.
	internal static class Prefab
	{
		internal static GameObject Read(string[] lines, string name)
		{
			var stack = new List<Transform>();
			GameObject root = null;
			foreach (string line in lines)
			{
				if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
				int depth = (line.Length - line.TrimStart().Length) / 2;
				string[] parts = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				GameObject go = new GameObject(parts[0], false);
				foreach (string p in parts.Skip(1))
				{
					if (p.StartsWith("pos=")) go.transform.localPosition = Vec(p.Substring(4));
					else if (p.StartsWith("rot=")) go.transform.localRotation = Quaternion.Euler(Vec(p.Substring(4)));
					else if (p.StartsWith("scale=")) go.transform.localScale = Vec(p.Substring(6));
					else if (p == "inactive") go.activeField = false;
					else if (p.StartsWith("tex=")) ((Renderer)go.GetComponent(typeof(Renderer))).material.mainTexture = new Texture2D(1, 1) { name = p.Substring(4) };
					else
					{
						Type t = Engine.FindType(p);
						if (t == null) throw new InvalidDataException("model " + name + ": no class " + p);
						go.AddComponent(t);
					}
				}
				if (root == null) { root = go; go.name = name; }
				else go.transform.SetParentRaw(stack[depth - 1]);
				if (stack.Count > depth) stack.RemoveRange(depth, stack.Count - depth);
				stack.Add(go.transform);
			}
			return root;
		}
		static Vector3 Vec(string s)
		{
			float[] v = s.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}
	}
}
