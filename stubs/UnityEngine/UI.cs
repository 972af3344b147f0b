// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems and the
// UI members of UnityEngine): the components keep what the game sets; Host clicks and prints them.
using System;

namespace UnityEngine
{
	public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }

	public class CanvasRenderer
	{
		public Color color { get; private set; }

		public void SetColor(Color color) => this.color = color;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private UnityAction calls;

		public void AddListener(UnityAction call) => calls += call;

		public void Invoke() => calls?.Invoke();
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;

		public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();
	}

	public class Image : Graphic
	{
		public Sprite sprite;

		// Sizes the RectTransform to the sprite.
		public void SetNativeSize()
		{
			if (sprite == null) return;
			RectTransform rt = (RectTransform)transform;
			rt.offsetMin = new Vector2(-sprite.rect.width / 2, -sprite.rect.height / 2);
			rt.offsetMax = new Vector2(sprite.rect.width / 2, sprite.rect.height / 2);
		}
	}

	public class Text : Graphic
	{
		public string text;
		public Font font;
		public TextAnchor alignment;
		public int fontSize;
	}

	public class Outline : Behaviour
	{
		public Color effectColor;
	}

	public class Mask : Behaviour
	{
		public bool showMaskGraphic;
	}

	public struct SpriteState
	{
		public Sprite pressedSprite;
	}

	public class Selectable : Behaviour
	{
		public enum Transition { None, ColorTint, SpriteSwap, Animation }

		public bool interactable = true;
		public Transition transition = Transition.ColorTint;
		public SpriteState spriteState;
		/// <summary>
		/// In this stub this is a plain field that the game must set. In Unity, Selectable.image
		/// reads and writes targetGraphic as an Image.
		/// </summary>
		public Image image;
	}

	public class Button : Selectable
	{
		public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
	}
}
