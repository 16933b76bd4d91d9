/*
 * Fades a four-corner gradient UI element by one channel of the parent ColorPicker's current
 * colour. The picker is found lazily among the parents, and assigning a new one moves the HSV
 * change listener to it. In play mode, each HSV change sets all four corner alphas to the chosen
 * channel's value, optionally inverted, then refreshes the gradient.
 */
using UnityEngine;
using UnityEngine.UI;

namespace uCP {
	[AddComponentMenu("uCP/Alpha Rect")]
	public class AlphaRect : GradationUI {

		public ColorAxis Property;
		public bool InverseValue;
		[System.NonSerialized]
		public ColorPicker _colorPicker;
		public ColorPicker colorPicker
		{
			get
			{
				if (_colorPicker == null)
				{
					_colorPicker = GetComponentInParent<ColorPicker>();
				}
				return _colorPicker;
			}
			set
			{
				if (_colorPicker != null)
				{
					_colorPicker.OnChange_HSV.RemoveListener(UpdateUI);
				}
				_colorPicker = value;
				_colorPicker.OnChange_HSV.AddListener(UpdateUI);
			}
		}
		
		protected override void Awake()
		{
			// In edit mode it returns before base.Awake, so neither the base setup nor the
			// listener runs.
			if (!Application.isPlaying) return;
			
			base.Awake ();
			colorPicker.OnChange_HSV.AddListener (UpdateUI);
		}
		
		#region Event handlers
		public virtual void UpdateUI (HSV hsv)
		{
			// Red, green and blue are read from the colour converted from HSV, while the other
			// axes are read from the HSV fields directly. An unmatched axis leaves the value at 1.
			Color color = hsv;
			float value = 1;
			switch (Property) {
			case ColorAxis.Red:
				value = color.r;
				break;
			case ColorAxis.Green:
				value = color.g;
				break;
			case ColorAxis.Blue:
				value = color.b;
				break;
			case ColorAxis.Hue:
				value = hsv.h;
				break;
			case ColorAxis.Saturation:
				value = hsv.s;
				break;
			case ColorAxis.Value:
				value = hsv.v;
				break;
			case ColorAxis.Alpha:
				value = hsv.a;
				break;
			default:
				break;
			}
			// Example: for Red with InverseValue set, a red of 0.25 gives every corner an alpha of
			// 0.75.
			colors[0].a =
			colors[1].a =
			colors[2].a =
			colors[3].a = (InverseValue ? 1-value : value);
			UpdateColors();
		}
		#endregion
	}
}
