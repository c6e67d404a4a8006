// Stands in for Unity's UI and events (UnityEngine.UI, UnityEngine.Events): only the members the
// game's scripts and the start call.
using System.Collections.Generic;

namespace UnityEngine.Events {

    public delegate void UnityAction ();

    public class UnityEvent {
        List<UnityAction> listeners = new List<UnityAction> ();

        public void AddListener (UnityAction call) {
            listeners.Add (call);
        }

        public void Invoke () {
            foreach (UnityAction call in listeners) {
                call ();
            }
        }
    }
}

namespace UnityEngine.UI {
    using UnityEngine.Events;

    public class Text : Behaviour {
        public string text = string.Empty;
        public Color color;
    }

    public class Image : Behaviour {
        public Sprite sprite;
    }

    public struct SpriteState {
        public Sprite disabledSprite, highlightedSprite, pressedSprite;
    }

    public class Button : Behaviour {
        public SpriteState spriteState;
        public UnityEvent onClick = new UnityEvent ();

        /// <summary>
        /// Reads this object's Image on each call and has no setter; Unity's returns the target
        /// graphic cast to Image.
        /// </summary>
        public Image image {
            get { return GetComponent<Image> (); }
        }
    }
}
