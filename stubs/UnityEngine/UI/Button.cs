// Stand-in for UnityEngine.UI's Selectable and Button: interactable flag and the onClick event (no input handling).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        [System.Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        // Not copied by Instantiate: a clone gets its own event (runtime listeners are never copied).
        [field: System.NonSerialized] public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }
}
