// Stand-in for the Unity engine's UI and event system (UnityEngine.UI, UnityEngine.EventSystems):
// the components' fields and enabled flags only; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
	}

	public class GraphicRaycaster : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class EventTrigger : Behaviour { }
}
