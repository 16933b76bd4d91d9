// Stand-in for Unity's UI, events and event system (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems): only the members that src/ uses. Controls are plain values; nothing draws.
using UnityEngine.Events;

namespace UnityEngine.Events {
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0> {
		UnityAction<T0> calls;

		public void AddListener(UnityAction<T0> call){ calls += call; }
		public void RemoveListener(UnityAction<T0> call){ calls -= call; }
		public void Invoke(T0 arg0){ calls?.Invoke(arg0); }
	}
}

namespace UnityEngine.EventSystems {
	public interface IPointerClickHandler {
		void OnPointerClick(PointerEventData eventData);
	}

	public class PointerEventData {
		public Vector2 position;
	}
}

namespace UnityEngine.UI {
	public class Graphic : MonoBehaviour {
		protected virtual void Awake(){ }
		public virtual void SetVerticesDirty(){ }
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Slider : MonoBehaviour {
		public float value;
	}

	public class Toggle : MonoBehaviour {
		public bool isOn = true;
	}

	public class InputField : MonoBehaviour {
		public class SubmitEvent : UnityEvent<string> {
		}

		public string text = "";
		public SubmitEvent onEndEdit = new SubmitEvent();
	}

	public class GraphicRaycaster : MonoBehaviour {
		public virtual int sortOrderPriority => int.MaxValue;
	}
}
