// Stand-in for Unity's UnityEngine.EventSystems: pointer event data, the handler interfaces,
// ExecuteEvents and the EventSystem. There is no input module: the host sends the pointer events to
// the object that its input names, and a raycast hits that object and its parents.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    /// <summary>
    /// Unity's PointerEventData can only be built with the EventSystem it belongs to; this one has
    /// just a parameterless constructor and refers to no event system.
    /// </summary>
    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public int clickCount { get; set; }
        public float clickTime { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface ICancelHandler : IEventSystemHandler { void OnCancel(BaseEventData eventData); }

    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }

    /// <summary>Sends an event to the enabled handlers on an object, or on the nearest parent that has one.</summary>
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T>(T handler, BaseEventData eventData);
        public static readonly EventFunction<IPointerDownHandler> pointerDownHandler = (h, e) => h.OnPointerDown((PointerEventData)e);
        public static readonly EventFunction<IPointerUpHandler> pointerUpHandler = (h, e) => h.OnPointerUp((PointerEventData)e);
        public static readonly EventFunction<IPointerClickHandler> pointerClickHandler = (h, e) => h.OnPointerClick((PointerEventData)e);
        public static readonly EventFunction<IPointerEnterHandler> pointerEnterHandler = (h, e) => h.OnPointerEnter((PointerEventData)e);
        public static readonly EventFunction<IPointerExitHandler> pointerExitHandler = (h, e) => h.OnPointerExit((PointerEventData)e);
        public static readonly EventFunction<IBeginDragHandler> beginDragHandler = (h, e) => h.OnBeginDrag((PointerEventData)e);
        public static readonly EventFunction<IDragHandler> dragHandler = (h, e) => h.OnDrag((PointerEventData)e);
        public static readonly EventFunction<IEndDragHandler> endDragHandler = (h, e) => h.OnEndDrag((PointerEventData)e);
        public static readonly EventFunction<IDropHandler> dropHandler = (h, e) => h.OnDrop((PointerEventData)e);

        static T[] Handlers<T>(GameObject target) where T : IEventSystemHandler
        {
            return target == null ? new T[0] : target.GetComponents<T>().Where(h => !(h is Behaviour b) || b.isActiveAndEnabled).ToArray();
        }
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            var handlers = Handlers<T>(target);
            // Unity catches and logs an exception from each handler and goes on to the next; here
            // an exception leaves this loop, so the handlers after it are not called.
            foreach (var h in handlers) functor(h, eventData);
            return handlers.Length > 0;
        }
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (var t = root == null ? null : root.transform; t != null; t = t.parent)
                if (Handlers<T>(t.gameObject).Length > 0) return t.gameObject;
            return null;
        }
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            var target = GetEventHandler<T>(root);
            Execute(target, eventData, callbackFunction);
            return target;
        }
    }

    /// <summary>
    /// Unity has an event type for every pointer, drag, scroll, selection and submit event; this
    /// stub has only these three, so entries for any other event cannot be written.
    /// </summary>
    public enum EventTriggerType { PointerClick, BeginDrag, EndDrag }

    /// <summary>Calls the methods that the scene wires to pointer events on this object: each entry names its event, an object and the method on its components, which takes the event data or nothing.</summary>
    public class EventTrigger : MonoBehaviour, IPointerClickHandler, IBeginDragHandler, IEndDragHandler
    {
        [System.Serializable]
        public class Entry
        {
            public EventTriggerType eventID;
            public GameObject target;
            public string method;
        }

        public List<Entry> triggers = new List<Entry>();

        void Call(EventTriggerType id, BaseEventData eventData)
        {
            foreach (var entry in triggers.Where(e => e.eventID == id))
                foreach (var c in entry.target.GetComponents<MonoBehaviour>())
                {
                    // Unlike Unity's Inspector callbacks, the method is found by name through
                    // reflection, public ones only, first taking BaseEventData and else no
                    // parameters, and it is called on every MonoBehaviour of the target that has
                    // it.
                    var method = c.GetType().GetMethod(entry.method, new[] { typeof(BaseEventData) });
                    if (method != null)
                        method.Invoke(c, new object[] { eventData });
                    else
                        c.GetType().GetMethod(entry.method, System.Type.EmptyTypes)?.Invoke(c, null);
                }
        }

        public void OnPointerClick(PointerEventData eventData) { Call(EventTriggerType.PointerClick, eventData); }
        public void OnBeginDrag(PointerEventData eventData) { Call(EventTriggerType.BeginDrag, eventData); }
        public void OnEndDrag(PointerEventData eventData) { Call(EventTriggerType.EndDrag, eventData); }
    }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }
        void OnEnable() { current = this; }
        void OnDisable() { if (current == this) current = null; }
        /// <summary>The object that the host put the pointer over, then its parents.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var hit = eventData.pointerCurrentRaycast.gameObject;
            for (var t = hit == null ? null : hit.transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy) raycastResults.Add(new RaycastResult { gameObject = t.gameObject });
        }
    }
}
