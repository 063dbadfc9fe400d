// Stand-in for Unity's UI components (UnityEngine.UI), event system (UnityEngine.EventSystems) and
// scene manager (UnityEngine.SceneManagement): plain state, with sliders and scroll views that
// follow a drag; the console player delivers pointer presses and drags and builds the scenes.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }

    public abstract class AbstractEventData
    {
    }

    public class BaseEventData : AbstractEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 delta { get; set; }
    }

    public interface IEventSystemHandler
    {
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public abstract class Graphic : UIBehaviour
    {
        Color colorValue = new Color(1f, 1f, 1f, 1f);

        public bool raycastTarget { get; set; } = true;

        public virtual Color color
        {
            get { return colorValue; }
            set { colorValue = value; }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        string textValue = "";

        public Font font { get; set; }

        public virtual string text
        {
            get { return textValue; }
            set { textValue = value; }
        }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }

        public float fillAmount { get; set; } = 1f;
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
    }

    public class Toggle : Selectable
    {
        public bool isOn { get; set; }
    }

    /// <summary>A slider from 0 to 1 whose track spans the screen's width: a drag moves the value with the finger.</summary>
    public class Slider : Selectable, IDragHandler
    {
        float sliderValue;

        public virtual float value
        {
            get { return sliderValue; }
            set { sliderValue = value; }
        }

        public void OnDrag(PointerEventData eventData)
        {
            value = Mathf.Clamp01(value + eventData.delta.x / Screen.width);
        }
    }

    /// <summary>
    /// A scroll view whose content is one screen larger than its view each way. It starts at the
    /// top left (vertical 1, horizontal 0), and the content follows a dragging finger.
    /// </summary>
    public class ScrollRect : UIBehaviour, IDragHandler
    {
        public float horizontalNormalizedPosition { get; set; }

        public float verticalNormalizedPosition { get; set; } = 1f;

        public void OnDrag(PointerEventData eventData)
        {
            horizontalNormalizedPosition = Mathf.Clamp01(horizontalNormalizedPosition - eventData.delta.x / Screen.width);
            verticalNormalizedPosition = Mathf.Clamp01(verticalNormalizedPosition - eventData.delta.y / Screen.height);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
        /// <summary>The load happens at the end of the frame, as the engine does it.</summary>
        public static void LoadScene(string sceneName)
        {
            Host.RequestScene(sceneName);
        }
    }
}
