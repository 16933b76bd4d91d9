/*
 * Binds a text field to one channel of the parent ColorPicker in both directions. Text the user
 * finishes typing is scaled into 0 to 1 and written back to the picker, and every HSV change from
 * the picker rewrites the field's text. Red, green and blue are written through picker.color,
 * while hue, saturation, value and alpha go straight into picker.hsv before picker.UpdateUI
 * refreshes the whole picker. Awake wires both listeners, relying on the required InputField.
 */
using UnityEngine;
using UnityEngine.UI;

namespace uCP {
	[AddComponentMenu("uCP/Color Input Field")]
	[RequireComponent(typeof(InputField))]
	public class ColorInputField : MonoBehaviour {
		public ColorAxis Property;
		
		[System.NonSerialized]
		public InputField inputField;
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
		
		protected virtual void Awake()
		{
			inputField = GetComponent<InputField>();
			inputField.onEndEdit.AddListener (endEdit);
			colorPicker.OnChange_HSV.AddListener (UpdateUI);
		}
		
		#region Event handlers
		protected virtual void endEdit (string s)
		{
			if (!string.IsNullOrEmpty(s)) {
				// Convert.ToSingle parses with the current culture and throws on text that is not
				// a number. Empty text is ignored.
				float value = System.Convert.ToSingle(s);
				
				if (Property == ColorAxis.Hue)
				{
					// Hue is typed as 0 to 359 and every other axis as 0 to 255.
					// Out-of-range input is clamped. Example: 128 for Red gives 0.502.
					value /= 359;
				}
				else
				{
					value /= 255;
				}
				
				value = Mathf.Clamp01(value);
				
				Color color = colorPicker.color;
				switch (Property) {
				case ColorAxis.Red:
					color.r = value;
					break;
				case ColorAxis.Green:
					color.g = value;
					break;
				case ColorAxis.Blue:
					color.b = value;
					break;
				default:
					break;
				}
				// The colour setter runs only when an RGB channel actually changed, so edits to
				// HSV axes never trigger it.
				if (color != colorPicker.color)
					colorPicker.color = color;
				
				// For RGB axes this switch does nothing, because their value went in through color
				// above.
				switch (Property) {
				case ColorAxis.Hue:
					colorPicker.hsv.h = value;
					break;
				case ColorAxis.Saturation:
					colorPicker.hsv.s = value;
					break;
				case ColorAxis.Value:
					colorPicker.hsv.v = value;
					break;
				case ColorAxis.Alpha:
					colorPicker.hsv.a = value;
					break;
				default:
					break;
				}
				
				colorPicker.UpdateUI ();
			}
		}

		protected virtual void UpdateUI (HSV hsv)
		{
			switch (Property) {
			case ColorAxis.Red:
				// Display uses the inverse of the edit scaling. A red of 0.502 shows 128, and a
				// hue of 0.25 shows 90, since 89.75 rounds under F0.
				inputField.text = (((Color)hsv).r * 255).ToString("F0");
				break;
			case ColorAxis.Green:
				inputField.text = (((Color)hsv).g * 255).ToString("F0");
				break;
			case ColorAxis.Blue:
				inputField.text = (((Color)hsv).b * 255).ToString("F0");
				break;
			case ColorAxis.Hue:
				inputField.text = (hsv.h * 359).ToString("F0");
				break;
			case ColorAxis.Saturation:
				// Saturation, value and alpha are shown on a 0 to 255 scale, matching how endEdit
				// divides them.
				inputField.text = (hsv.s * 255).ToString("F0");
				break;
			case ColorAxis.Value:
				inputField.text = (hsv.v * 255).ToString("F0");
				break;
			case ColorAxis.Alpha:
				inputField.text = (hsv.a * 255).ToString("F0");
				break;
			default:
				break;
			}
		}
		#endregion
	}
}
