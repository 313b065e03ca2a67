// Stand-in for Unity's UI package and event system, not Unity itself: the widgets keep the values the
// game's scripts set on them; nothing is drawn.
using System;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public sealed class Text : Graphic
	{
		public string text = "";
	}

	public sealed class Image : Graphic
	{
		float fill = 1f;

		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public sealed class Button : Selectable
	{
	}

	public sealed class Scrollbar : Selectable
	{
		public float value;
	}

	public sealed class ScrollRect : Behaviour
	{
	}
}

namespace UnityEngine.EventSystems
{
	public sealed class EventSystem : Behaviour
	{
	}
}
