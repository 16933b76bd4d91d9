// Stand-in for the Unity engine's device, scene loading and rendering classes: only the members that
// src/ uses. Nothing renders: settings are plain values that a run reads back through Unity's getters.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Screen {
		public static int width = 1920, height = 1080, sleepTimeout;
		static Color[] _pixels;

		/// <summary>Host call: the last frame, a Color per pixel, row by row from the bottom-left.</summary>
		public static Color[] pixels {
			get {
				if (_pixels == null || _pixels.Length != width * height) _pixels = new Color[width * height];
				return _pixels;
			}
		}
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class SystemInfo {
		public static int processorCount = Environment.ProcessorCount;
	}

	public static class Caching {
		public static bool CleanCache(){ return true; }
	}

	public static class QualitySettings {
		static int level;
		public static void SetQualityLevel(int index){ level = index; }
		public static int GetQualityLevel(){ return level; }
	}

	public enum LightmapsMode {
		NonDirectional
	}

	public static class LightmapSettings {
		public static LightmapsMode lightmapsMode;
	}

	public static class RenderSettings {
		public static bool fog;
	}

	public static class GL {
		public static bool invertCulling;
		public static void SetRevertBackfacing(bool revertBackFaces){ invertCulling = revertBackFaces; }
	}

	public static class GUI {
		public static Color color = Color.white;
		public static void DrawTexture(Rect position, Texture image){ }
	}

	public class Shader : Object {
		public static Shader Find(string name){ return new Shader { name = name }; }
	}

	public class Material : Object {
		public Shader shader;
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material(Shader shader){ this.shader = shader; }
		public void SetColor(string name, Color color){ colors[name] = color; }
		public Color GetColor(string name){ return colors.GetValueOrDefault(name); }
	}

	public class Texture : Object {
	}

	public enum TextureFormat {
		RGB24 = 3
	}

	public class Texture2D : Texture {
		int width;
		TextureFormat format;
		Color[] texels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap){
			this.width = width;
			this.format = format;
			texels = new Color[width * height];
		}

		/// <summary>Copies from Screen.pixels; a format without alpha reads it as 1.</summary>
		public void ReadPixels(Rect source, int destX, int destY){
			for (int y = 0; y < source.height; y++) {
				for (int x = 0; x < source.width; x++) {
					var c = Screen.pixels[((int)source.y + y) * Screen.width + (int)source.x + x];
					texels[(destY + y) * width + destX + x] = format == TextureFormat.RGB24 ? c with { a = 1 } : c;
				}
			}
		}

		public Color GetPixel(int x, int y){ return texels[y * width + x]; }
	}

	public class Renderer : Behaviour {
		public Material sharedMaterial;
	}

	public class MeshRenderer : Renderer {
	}

	public class Collider : Component {
	}

	public class Animator : Behaviour {
		public float speed = 1;
	}

	public class LensFlare : Behaviour {
		public float brightness = 1;
	}

	public class Terrain : Behaviour {
		public float detailObjectDensity = 1, detailObjectDistance = 80, basemapDistance = 1000;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
		public float[] layerCullDistances = new float[32];
		Matrix4x4? projection;

		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

		/// <summary>Until set, the perspective of fieldOfView, the screen's aspect and the clip planes.</summary>
		public Matrix4x4 projectionMatrix {
			get {
				float f = 1 / MathF.Tan(fieldOfView * MathF.PI / 360), n = nearClipPlane, d = farClipPlane - n;
				return projection ?? Matrix4x4.of(f * Screen.height / Screen.width, 0, 0, 0, 0, f, 0, 0, 0, 0, -(farClipPlane + n) / d, -2 * farClipPlane * n / d, 0, 0, -1, 0);
			}
			set { projection = value; }
		}

		public void ResetProjectionMatrix(){ projection = null; }
		public void ResetWorldToCameraMatrix(){ }

		/// <summary>Pixels from the bottom-left of the screen; z is the distance in front (negative behind).</summary>
		public Vector3 WorldToScreenPoint(Vector3 position){
			var p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = Screen.height / 2f / MathF.Tan(fieldOfView * MathF.PI / 360) / p.z;
			return new Vector3(Screen.width / 2f + p.x * f, Screen.height / 2f + p.y * f, p.z);
		}
	}

	[RequireComponent(typeof(ParticleSystemRenderer))]
	public class ParticleSystem : Component {
		public float startSize = 1, startLifetime = 5, startSpeed = 5;
		bool emissionEnabled = true;
		MinMaxCurve emissionRate = new MinMaxCurve { constantMax = 10 };

		public EmissionModule emission => new EmissionModule { ps = this };

		public struct EmissionModule {
			internal ParticleSystem ps;

			public bool enabled {
				get { return ps.emissionEnabled; }
				set { ps.emissionEnabled = value; }
			}

			public MinMaxCurve rate {
				get { return ps.emissionRate; }
				set { ps.emissionRate = value; }
			}
		}

		public struct MinMaxCurve {
			public float constantMax;
		}
	}

	public class ParticleSystemRenderer : Renderer {
		public float lengthScale = 2;
	}

	public class AsyncOperation {
		public float progress { get; internal set; } = 0.9f;
	}

	/// <summary>Stand-in for the Android side: no Java runs; each Call is kept in calls, in order.</summary>
	public class AndroidJavaObject {
		public static List<string> calls = new List<string>();
		string className;

		public AndroidJavaObject(string className, params object[] args){ this.className = className; }

		public T GetStatic<T>(string fieldName){ return (T)(object)new AndroidJavaObject(className + "." + fieldName); }

		public void Call(string methodName, params object[] args){ calls.Add(methodName + "(" + string.Join(", ", args) + ")"); }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className){ }
	}
}

namespace UnityEngine.SceneManagement {
	public enum LoadSceneMode {
		Single
	}

	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		static string active = "";

		public static Scene GetActiveScene(){ return new Scene { name = active }; }

		/// <summary>Destroys the scene's objects but those kept by DontDestroyOnLoad; no content is loaded.</summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single){
			foreach (var g in Engine.objects.Where(g => !g.transform.parent && !g.kept).ToArray()) Object.Destroy(g);
			active = sceneName;
		}

		/// <summary>Makes the same switch at the end of the next frame.</summary>
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode){
			var op = new AsyncOperation();
			Engine.pendingLoad = (Engine.frameCount + 1, () => { LoadScene(sceneName, mode); op.progress = 1; });
			return op;
		}
	}
}
