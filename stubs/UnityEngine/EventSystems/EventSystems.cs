// Plain stand-in for the Unity engine, not the engine: no rendering, physics world, sound output or
// input device. The pointer messages that the host sends to UI scripts.
namespace UnityEngine.EventSystems {
	public class PointerEventData {
	}

	public interface IPointerEnterHandler {
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler {
		void OnPointerExit(PointerEventData eventData);
	}
}
