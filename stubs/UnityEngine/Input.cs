// Stand-in for the Unity engine's Input, Screen, Camera and Physics2D. The host sets the screen
// size and feeds a mouse press or touches that last one frame; the camera is a 2D one centred on
// the world origin, 10 world units high.
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        static Touch[] touches = new Touch[0];
        static bool mouseDown;
        static Vector3 mouse;

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Vector3 mousePosition
        {
            get { return mouse; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        // The left button goes down at screen pixel x, y for the next frame.
        public static void PressMouse(float x, float y)
        {
            mouse = new Vector3(x, y, 0f);
            mouseDown = true;
        }

        // Fingers begin at these screen pixels for the next frame.
        public static void BeginTouches(params Vector2[] points)
        {
            touches = new Touch[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                touches[i] = new Touch { phase = TouchPhase.Began, position = points[i] };
            }
        }

        internal static void EndFrame()
        {
            touches = new Touch[0];
            mouseDown = false;
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public class Camera
    {
        public static Camera main = new Camera();
        public float orthographicSize = 5f;

        internal bool Sees(Vector3 world)
        {
            return System.Math.Abs(world.x) <= orthographicSize * Screen.width / Screen.height && System.Math.Abs(world.y) <= orthographicSize;
        }

        // Screen pixels, origin bottom-left, to world units.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2f * orthographicSize / Screen.height;
            return new Vector3((position.x - Screen.width / 2f) * unitsPerPixel, (position.y - Screen.height / 2f) * unitsPerPixel, 0f);
        }
    }

    public class Collider2D : Behaviour
    {
        internal virtual bool Holds(Vector2 point)
        {
            return false;
        }
    }

    // A box of size world units centred on its object.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;

        internal override bool Holds(Vector2 point)
        {
            Vector3 centre = transform.position;
            return System.Math.Abs(point.x - centre.x) <= size.x / 2f && System.Math.Abs(point.y - centre.y) <= size.y / 2f;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // Only a zero direction is used: the active collider that holds the point, or none.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            foreach (GameObject obj in Engine.objects)
            {
                Collider2D collider = obj.GetComponent<Collider2D>();
                if (collider != null && collider.enabled && obj.activeInHierarchy && collider.Holds(origin))
                {
                    return new RaycastHit2D { collider = collider };
                }
            }
            return new RaycastHit2D();
        }
    }
}
