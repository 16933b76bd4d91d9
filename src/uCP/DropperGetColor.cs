/*
 * Samples the on-screen colour under a click. A pointer click records the position and sets a
 * flag. The next OnGUI call reads that one pixel into a 1×1 texture, raises OnGetColor with its
 * colour and destroys this GameObject. The texture is created in Awake and released in OnDestroy.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using UnityEngine.EventSystems;

namespace uCP
{
	public class DropperGetColor : MonoBehaviour, IPointerClickHandler
	{
		[SerializeField]
		public GetColorEvent OnGetColor;

		[Serializable]
		public class GetColorEvent : UnityEvent<Color>
		{

		}

		[NonSerialized]
		public bool isClicked = false;
		[NonSerialized]
		public Texture2D texture;
		[NonSerialized]
		public Vector2 ClickedPosition = Vector2.zero;

		void Awake ()
		{
			texture = new Texture2D (1, 1, TextureFormat.RGB24, false);
		}

		void OnDestroy ()
		{
			Destroy (texture);
		}

		public void OnGUI ()
		{
			if (isClicked) {
				// The read is deferred to OnGUI, which runs after the click handler, and only one
				// pixel is copied into the texture.
				texture.ReadPixels (new Rect (ClickedPosition.x, ClickedPosition.y, 1, 1), 0, 0);
				OnGetColor.Invoke (texture.GetPixel (0, 0));
				isClicked = false;
				// The object removes itself after a single pick, so each dropper instance reports
				// at most one colour.
				Destroy (gameObject);
			}
		}

		public void OnPointerClick (PointerEventData p)
		{
			isClicked = true;
			ClickedPosition = p.position;
		}
	}
}
