// Stand-in for the Unity engine: input, the camera and the screen. The example feeds the input
// for each frame. Own code written from the game's callers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Stationary,
        Ended
    }

    public enum KeyCode
    {
        A,
        D,
        S,
        W,
        Mouse0
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        /// <summary>
        /// The touches of this frame, as the example sets them.
        /// </summary>
        public static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static int touchCount
        {
            get { return touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= touches.Count)
            {
                throw new ArgumentException("Index out of bounds.");
            }
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }

        /// <summary>
        /// A key pressed (or released) in this frame only.
        /// </summary>
        public static void Press(KeyCode key, bool release)
        {
            (release ? up : down).Add(key);
        }

        internal static void NextFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Clear()
        {
            touches.Clear();
            NextFrame();
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    /// <summary>
    /// An orthographic camera: its position is the centre of the screen, and orthographicSize is
    /// half the height of the view in world units.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
                return g == null ? null : g.GetComponent<Camera>();
            }
        }

        float UnitsPerPixel
        {
            get { return 2 * orthographicSize / Screen.height; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) * UnitsPerPixel, c.y + (position.y - Screen.height / 2f) * UnitsPerPixel, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3((position.x - c.x) / UnitsPerPixel + Screen.width / 2f, (position.y - c.y) / UnitsPerPixel + Screen.height / 2f, position.z - c.z);
        }
    }
}
