// Stand-in for the engine's rendering and physics components (UnityEngine): plain state, no
// renderer. Texture2D keeps real pixels and writes a real PNG; ReadPixels reads a blank screen.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Engine components as plain fields. Texture2D keeps one Color per pixel, filled by SetPixel
	/// and ReadPixels and written by EncodeToPNG as an 8-bit RGBA PNG. Camera projects points using
	/// its field of view and the Screen size. CharacterController clamps movement only against a
	/// floor height.
	/// </summary>
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5, DXT1 = 10 }

	public sealed class Texture2D : Texture
	{
		Color[] pixels;
		public TextureFormat format;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			this.format = format;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
		/// <summary>
		/// Does nothing here; in Unity, Apply uploads the pixel changes to the GPU.
		/// </summary>
		public void Apply() { }

		/// <summary>The screen holds nothing drawn: the pixels read are black.</summary>
		public void ReadPixels(Rect source, int destX, int destY) { ReadPixels(source, destX, destY, false); }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++) SetPixel(destX + x, destY + y, Color.black);
		}

		/// <summary>Reads the size from a PNG header; pixels stay blank.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			pixels = new Color[width * height];
			return true;
		}

		internal static Texture2D FromBytes(byte[] data)
		{
			Texture2D t = new Texture2D(8, 8);
			t.LoadImage(data);
			return t;
		}

		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++)
				{
					Color c = pixels[y * width + x];
					raw.WriteByte(Byte(c.r));
					raw.WriteByte(Byte(c.g));
					raw.WriteByte(Byte(c.b));
					raw.WriteByte(Byte(c.a));
				}
			}
			MemoryStream z = new MemoryStream();
			using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			Put(header, 0, width);
			Put(header, 4, height);
			header[8] = 8;
			header[9] = 6;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte Byte(float v) { return (byte)Math.Round(Mathf.Clamp01(v) * 255); }
		static void Put(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] len = new byte[4];
			Put(len, 0, data.Length);
			s.Write(len, 0, 4);
			byte[] body = new byte[4 + data.Length];
			Encoding.ASCII.GetBytes(type).CopyTo(body, 0);
			data.CopyTo(body, 4);
			s.Write(body, 0, body.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			byte[] c = new byte[4];
			Put(c, 0, (int)~crc);
			s.Write(c, 0, 4);
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Material() { }
		/// <summary>
		/// Ignores both arguments, where Unity sets the shader property.
		/// </summary>
		public void SetFloat(string property, float value) { }
	}

	public class Renderer : Component
	{
		Material mat = new Material();
		public bool enabled = true;
		public Material[] materials = { };
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Material material { get { return mat; } set { mat = value; } }
	}


	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		/// <summary>Perspective projection: x and y in pixels, z the distance in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = transform.InverseTransformDirection(p - transform.position);
			float f = (pixelHeight / 2f) / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			if (Math.Abs(local.z) < 1e-6f) return new Vector3(pixelWidth / 2f, pixelHeight / 2f, 0);
			return new Vector3(pixelWidth / 2f + local.x * f / local.z, pixelHeight / 2f + local.y * f / local.z, local.z);
		}
	}

	public sealed class Light : Behaviour
	{
		public float intensity = 1;
	}

	public sealed class ParticleSystem : Component
	{
		/// <summary>
		/// Play and Stop do nothing here, where Unity starts and stops emission.
		/// </summary>
		public void Play() { }
		public void Play(bool withChildren) { }
		public void Stop() { }
		public void Stop(bool withChildren) { }
	}

	public struct Particle
	{
		public Vector3 position;
		public float energy;
		public Color color;
	}

	/// <summary>The legacy emitter: particles are what the host or a script put there.</summary>
	public sealed class ParticleEmitter : Component
	{
		public Particle[] particles = new Particle[0];
		public int particleCount { get { return particles.Length; } }
	}

	public sealed class Rigidbody : Component
	{
		public bool isKinematic;
		public bool freezeRotation;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public sealed class BoxCollider : Collider { }

	public sealed class SphereCollider : Collider { }

	[Flags]
	public enum CollisionFlags { None = 0, Below = 4 }

	/// <summary>Plain: moves by the motion given and stands on the ground plane y = 0 or its start height.</summary>
	public sealed class CharacterController : Collider
	{
		public Vector3 velocity { get; private set; }
		public bool isGrounded { get; private set; }
		public CollisionFlags collisionFlags { get; private set; }

		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 start = transform.position;
			Vector3 end = start + motion;
			collisionFlags = CollisionFlags.None;
			float ground = Math.Min(0, start.y);
			if (end.y <= ground)
			{
				end.y = ground;
				collisionFlags = CollisionFlags.Below;
			}
			transform.position = end;
			isGrounded = collisionFlags == CollisionFlags.Below;
			velocity = Time.deltaTime > 0 ? (end - start) / Time.deltaTime : Vector3.zero;
			return collisionFlags;
		}

		public bool SimpleMove(Vector3 speed)
		{
			// The y of speed is dropped as in Unity, but the fall is a fixed one unit per second
			// instead of Unity's gravity.
			Move(new Vector3(speed.x, -1, speed.z) * Time.deltaTime);
			return isGrounded;
		}
	}
}
