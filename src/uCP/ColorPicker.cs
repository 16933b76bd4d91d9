using UnityEngine;
using UnityEngine.Events;

namespace uCP {
	[AddComponentMenu("uCP/Color Picker")]
	public class ColorPicker : MonoBehaviour {

		[System.Serializable]
		public class HSVEvent : UnityEvent<HSV> {
		}

		public HSV hsv = new HSV(0, 0, 1, 1);
		public HSVEvent OnChange_HSV = new HSVEvent();

		/// <summary>
		/// The picked colour. Setting it stores it as hsv and tells every listener.
		/// </summary>
		public Color color
		{
			get
			{
				return hsv;
			}
			set
			{
				hsv = value;
				UpdateUI();
			}
		}

		public void UpdateUI(){
			OnChange_HSV.Invoke(hsv);
		}
	}
}
