// Stand-in for the Unity engine's Animator, audio, sprites, UI text and image, Debug, Application
// and the Header attribute. Art is a named placeholder; what a player would see or hear is printed.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
        // Sets the sprite that a renderer or image shows, printing the change.
        internal static void Show(ref Sprite shown, Sprite value, GameObject obj)
        {
            if (shown != value)
            {
                Engine.Log("[sprite] " + obj.Path + " = " + value.name);
            }
            shown = value;
        }
    }

    public class AudioSource : Behaviour
    {
        // A disabled source, or one on a hidden object, plays nothing.
        public void PlayOneShot(AudioClip clip)
        {
            if (enabled && gameObject.activeInHierarchy)
            {
                Engine.Log("[sound] " + gameObject.Path + " plays " + clip.name);
            }
        }
    }

    public class SpriteRenderer : Component
    {
        Sprite shown;

        public Sprite sprite
        {
            get { return shown; }
            set { Sprite.Show(ref shown, value, gameObject); }
        }
    }

    // Runs on game time while its object is showing, from 0 each time the object is shown again
    // or Play is called. Its clip may send one animation event to the scripts on its object.
    public class Animator : Behaviour
    {
        public float length;
        public string eventFunction;
        public float eventTime;
        float clipTime;
        bool running;
        bool eventSent;

        public void Play(string stateName, int layer, float normalizedTime)
        {
            Engine.Log("[play] " + gameObject.Path + " " + stateName);
            clipTime = normalizedTime * length;
            running = true;
            eventSent = false;
        }

        internal void Advance(float step)
        {
            if (!enabled || !gameObject.activeInHierarchy)
            {
                running = false;
                return;
            }
            if (!running)
            {
                running = true;
                clipTime = 0f;
                eventSent = false;
                return;
            }
            clipTime += step;
            if (eventFunction != null && !eventSent && clipTime >= eventTime - 1e-4f)
            {
                eventSent = true;
                gameObject.SendMessage(eventFunction);
            }
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public static class Debug
    {
        public static void LogError(object message)
        {
            Engine.Log("[error] " + message);
        }
    }

    public static class Application
    {
        // Here the store app cannot open: the address is printed.
        public static void OpenURL(string url)
        {
            Engine.Log("[url] " + url);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        Sprite shown;

        public Sprite sprite
        {
            get { return shown; }
            set { Sprite.Show(ref shown, value, gameObject); }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        string shown;

        public string text
        {
            get { return shown; }
            set
            {
                if (shown != value)
                {
                    UnityEngine.Engine.Log("[text] " + gameObject.Path + " = " + value);
                }
                shown = value;
            }
        }
    }
}
