// Plain stand-in for the Unity engine's audio, animation, rendering and UI parts, written from what this
// project's scripts call. No device: sounds are printed, nothing is drawn. Not Unity's code.
namespace UnityEngine {
	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public void Play() => PlayClipAtPoint(clip, transform.position);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1) => Engine.Log.WriteLine("sound: " + clip);
	}

	// Keeps the bools for the host, which sends the clips' animation events.
	public class Animator : Behaviour {
		public Dictionary<string, bool> bools = new();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	public class Camera : Behaviour { }
	public class Material : Object { }

	public class MeshRenderer : Component {
		public Material material;
	}
}

namespace UnityEngine.UI {
	public class Graphic : Behaviour {
		public Color color = new Color(1, 1, 1, 1);
	}
	public class Text : Graphic {
		public string text = "";
	}
	public class Image : Graphic { }
}

namespace UnityEngine.EventSystems {
	public class PointerEventData {
		public Vector2 position;
	}
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}
