// Stand-in for the EasyTouch gesture plug-in (HedgehogTeam.EasyTouch): recognises the gestures
// the scripts subscribe to from the fingers the console player feeds.
using System;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class BaseFinger
    {
        public GameObject pickedObject;
        public GameObject pickedUIElement;
        public Vector2 deltaPosition;
        public bool isOverGui;
    }

    public class Gesture : BaseFinger
    {
        public EasyTouch.SwipeDirection swipe;
        public float twistAngle;
        internal Vector2 position;

        /// <summary>The touch point in world space, the camera looking down z at screen pixels.</summary>
        public Vector3 GetTouchToWorldPoint(float z)
        {
            // The screen position comes back unconverted, with z appended, wherever the scene's
            // camera stands; the EasyTouch plug-in converts the point through the main camera's
            // ScreenToWorldPoint.
            return new Vector3(position.x, position.y, z);
        }
    }

    public class EasyTouch : MonoBehaviour
    {
        public enum SwipeDirection
        {
            Up = 3,
            Down = 4
        }

        public delegate void TouchStartHandler(Gesture gesture);
        public delegate void TouchDownHandler(Gesture gesture);
        public delegate void SimpleTap2FingersHandler(Gesture gesture);
        public delegate void DoubleTap2FingersHandler(Gesture gesture);
        public delegate void SwipeStart2FingersHandler(Gesture gesture);
        public delegate void Swipe2FingersHandler(Gesture gesture);
        public delegate void SwipeEnd2FingersHandler(Gesture gesture);
        public delegate void TwistHandler(Gesture gesture);

        public static event TouchStartHandler On_TouchStart;
        public static event TouchDownHandler On_TouchDown;
        public static event SimpleTap2FingersHandler On_SimpleTap2Fingers;
        public static event DoubleTap2FingersHandler On_DoubleTap2Fingers;
        public static event SwipeStart2FingersHandler On_SwipeStart2Fingers;
        public static event Swipe2FingersHandler On_Swipe2Fingers;
        public static event SwipeEnd2FingersHandler On_SwipeEnd2Fingers;
        public static event TwistHandler On_Twist;

        internal static bool uiCompatibility;
        const float DoubleTapSeconds = 0.3f;
        const float DoubleTapDistance = 40f;

        static Vector2[] fingers = new Vector2[0];
        static GameObject picked;
        static bool moved;
        static bool swiping;
        static Vector2 startCentre;
        static Vector2 lastTwoFingerTapAt;
        static float lastTwoFingerTapTime = -10f;

        /// <summary>
        /// Hands the gesture to each subscriber; a subscriber's exception is logged, as the engine
        /// logs it. With UI compatibility on, a touch over a UI element is the UI's alone.
        /// </summary>
        static void Raise(Delegate handlers, Gesture gesture)
        {
            if (handlers == null || uiCompatibility && gesture.isOverGui) return;
            foreach (Delegate handler in handlers.GetInvocationList())
            {
                try { handler.DynamicInvoke(gesture); }
                catch (System.Reflection.TargetInvocationException e) { Host.Report(e.InnerException ?? e); }
            }
        }

        public static void SetUICompatibily(bool value)
        {
            uiCompatibility = value;
        }

        /// <summary>An object counts as a UI element when it lies under a Canvas.</summary>
        static bool IsUi(GameObject go)
        {
            for (Transform t = go == null ? null : go.transform; t != null; t = t.parent)
                foreach (Component c in t.gameObject.components)
                    if (c is Canvas) return true;
            return false;
        }

        static Gesture Make(Vector2 delta)
        {
            Vector2 centre = fingers.Length == 0 ? Vector2.zero : Average();
            bool gui = IsUi(picked);
            // A mostly horizontal move, or no move, leaves swipe at 0, which no member names in
            // this stub; the EasyTouch plug-in also reports left, right and diagonal swipes.
            return new Gesture
            {
                pickedObject = picked,
                pickedUIElement = gui ? picked : null,
                isOverGui = gui,
                deltaPosition = delta,
                position = centre,
                swipe = Math.Abs(delta.y) >= Math.Abs(delta.x) && delta.y != 0 ? (delta.y > 0 ? SwipeDirection.Up : SwipeDirection.Down) : default(SwipeDirection)
            };
        }

        static Vector2 Average()
        {
            float x = 0, y = 0;
            foreach (Vector2 f in fingers) { x += f.x; y += f.y; }
            return new Vector2(x / fingers.Length, y / fingers.Length);
        }

        /// <summary>One or two fingers touch down over an object.</summary>
        internal static void Down(GameObject over, Vector2[] positions)
        {
            fingers = (Vector2[])positions.Clone();
            picked = over;
            moved = false;
            swiping = false;
            startCentre = Average();
            if (fingers.Length == 1) Raise(On_TouchStart, Make(Vector2.zero));
        }

        /// <summary>Every finger moves by the offset; a second finger's own offset turns the pair (a twist).</summary>
        internal static void Move(Vector2 delta, float twistDegrees)
        {
            if (fingers.Length == 0) return;
            moved = true;
            Vector2 before = fingers.Length == 2 ? Sub(fingers[1], fingers[0]) : Vector2.zero;
            for (int i = 0; i < fingers.Length; i++) fingers[i] = new Vector2(fingers[i].x + delta.x, fingers[i].y + delta.y);
            if (fingers.Length == 1)
            {
                Raise(On_TouchDown, Make(delta));
                return;
            }
            if (twistDegrees != 0f)
            {
                double a = twistDegrees * Math.PI / 180;
                Vector2 centre = Average();
                float hx = before.x / 2, hy = before.y / 2;
                float rx = (float)(hx * Math.Cos(a) - hy * Math.Sin(a)), ry = (float)(hx * Math.Sin(a) + hy * Math.Cos(a));
                fingers[0] = new Vector2(centre.x - rx, centre.y - ry);
                fingers[1] = new Vector2(centre.x + rx, centre.y + ry);
                Gesture twist = Make(delta);
                twist.twistAngle = twistDegrees;
                Raise(On_Twist, twist);
                return;
            }
            Gesture swipe = Make(delta);
            if (!swiping)
            {
                swiping = true;
                Raise(On_SwipeStart2Fingers, swipe);
            }
            Raise(On_Swipe2Fingers, swipe);
        }

        internal static void Up()
        {
            if (fingers.Length == 2)
            {
                if (swiping) Raise(On_SwipeEnd2Fingers, Make(Sub(Average(), startCentre)));
                else if (!moved)
                {
                    Vector2 at = Average();
                    if (UnityEngine.Time.time - lastTwoFingerTapTime <= DoubleTapSeconds && Dist(at, lastTwoFingerTapAt) <= DoubleTapDistance)
                    {
                        Raise(On_DoubleTap2Fingers, Make(Vector2.zero));
                        lastTwoFingerTapTime = -10f;
                    }
                    else
                    {
                        Raise(On_SimpleTap2Fingers, Make(Vector2.zero));
                        lastTwoFingerTapTime = UnityEngine.Time.time;
                        lastTwoFingerTapAt = at;
                    }
                }
            }
            fingers = new Vector2[0];
            picked = null;
        }

        static Vector2 Sub(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x - b.x, a.y - b.y);
        }

        static float Dist(Vector2 a, Vector2 b)
        {
            Vector2 d = Sub(a, b);
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y);
        }
    }
}
