using UnityEngine;

namespace uCP {
	public enum ColorAxis {
		Red,
		Green,
		Blue,
		Hue,
		Saturation,
		Value,
		Alpha
	}

	/// <summary>
	/// A colour as hue, saturation, value and alpha, each 0 to 1.
	/// </summary>
	[System.Serializable]
	public struct HSV {
		public float h;
		public float s;
		public float v;
		public float a;

		public HSV(float h, float s, float v, float a){
			this.h = h;
			this.s = s;
			this.v = v;
			this.a = a;
		}

		// Each channel is v - v·s·clamp(min(k, 4 − k)), with k = (n + 6h) mod 6 and n 5, 3, 1 for r, g, b.
		public static implicit operator Color(HSV c){
			return new Color(channel(c, 5), channel(c, 3), channel(c, 1), c.a);
		}

		static float channel(HSV c, float n){
			float k = (n + c.h * 6) % 6;
			return c.v - c.v * c.s * Mathf.Clamp01(Mathf.Min(k, 4 - k));
		}

		public static implicit operator HSV(Color c){
			float max = Mathf.Max(c.r, Mathf.Max(c.g, c.b));
			float d = max - Mathf.Min(c.r, Mathf.Min(c.g, c.b));
			float h = 0;
			if (d > 0) {
				if (max == c.r) {
					h = (c.g - c.b) / d;
				} else if (max == c.g) {
					h = (c.b - c.r) / d + 2;
				} else {
					h = (c.r - c.g) / d + 4;
				}
			}
			h /= 6;
			return new HSV(h < 0 ? h + 1 : h, max > 0 ? d / max : 0, max, c.a);
		}
	}
}
