using UnityEngine;
using UnityEngine.UI;

namespace uCP {
	/// <summary>
	/// A graphic shaded between its four corner colours.
	/// </summary>
	public class GradationUI : Graphic {

		public Color[] colors = { Color.white, Color.white, Color.white, Color.white };

		public void UpdateColors(){
			SetVerticesDirty();
		}
	}
}
