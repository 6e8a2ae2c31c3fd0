// Small working replacement of the touch/gesture/virtual-joystick library the game's scripts were
// written for: the static gesture events (touch start, swipe, pinch) and the gesture they carry.
// There is no touch screen here; the host raises gestures with Touch, Swipe and Pinch.
using System;
using UnityEngine;

public static class EasyTouch
{
    public delegate void TouchStartHandler(Gesture gesture);
    public delegate void SwipeStartHandler(Gesture gesture);
    public delegate void SwipeHandler(Gesture gesture);
    public delegate void SwipeEndHandler(Gesture gesture);
    public delegate void PinchInHandler(Gesture gesture);
    public delegate void PinchOutHandler(Gesture gesture);

    /// <summary>None is what a gesture that is not a swipe carries.</summary>
    public enum SwipeType { None, Left, Right, Up, Down }

    public static event TouchStartHandler On_TouchStart;
    public static event SwipeStartHandler On_SwipeStart;
    public static event SwipeHandler On_Swipe;
    public static event SwipeEndHandler On_SwipeEnd;
    public static event PinchInHandler On_PinchIn;
    public static event PinchOutHandler On_PinchOut;

    // ---- host side ----

    /// <summary>A first-finger touch at the screen centre on picked (null: on nothing).</summary>
    public static void Touch(GameObject picked)
    {
        Gesture g = At();
        g.pickObject = picked;
        if (On_TouchStart != null) On_TouchStart(g);
    }

    /// <summary>A first-finger swipe from the screen centre: start, one move of 50 px in the
    /// direction, end.</summary>
    public static void Swipe(SwipeType direction)
    {
        if (On_SwipeStart != null) On_SwipeStart(Swiped(direction));
        if (On_Swipe != null) On_Swipe(Swiped(direction));
        if (On_SwipeEnd != null) On_SwipeEnd(Swiped(direction));
    }

    /// <summary>A two-finger pinch of delta pixels, in (closing) or out (opening).</summary>
    public static void Pinch(bool pinchIn, float delta)
    {
        Gesture g = At();
        g.deltaPinch = delta;
        if (pinchIn) { if (On_PinchIn != null) On_PinchIn(g); }
        else if (On_PinchOut != null) On_PinchOut(g);
    }

    static Gesture At()
    {
        return new Gesture { position = new Vector2(Screen.width / 2f, Screen.height / 2f) };
    }

    static Gesture Swiped(SwipeType direction)
    {
        Gesture g = At();
        g.swipe = direction;
        float d = 50f;
        g.deltaPosition = direction == SwipeType.Left ? new Vector2(-d, 0) : direction == SwipeType.Right ? new Vector2(d, 0)
            : direction == SwipeType.Up ? new Vector2(0, d) : direction == SwipeType.Down ? new Vector2(0, -d) : Vector2.zero;
        return g;
    }
}

/// <summary>One touch gesture; screen positions are in pixels, y up.</summary>
public class Gesture
{
    public int fingerIndex;
    public Vector2 position;
    /// <summary>The movement since the last event.</summary>
    public Vector2 deltaPosition;
    public EasyTouch.SwipeType swipe;
    public float deltaPinch;
    public GameObject pickObject;

    /// <summary>The world point z units in front of the main camera, under the touch.</summary>
    public Vector3 GetTouchToWordlPoint(float z)
    {
        Camera cam = Camera.main;
        if (cam == null) throw new InvalidOperationException("No main camera to place the touch in the world");
        return cam.ScreenToWorldPoint(new Vector3(position.x, position.y, z));
    }

    /// <summary>Degrees, counter-clockwise from the right (0 right, 90 up, 180 / -180 left).</summary>
    public float GetSwipeOrDragAngle()
    {
        return (float)(Math.Atan2(deltaPosition.y, deltaPosition.x) * 180.0 / Math.PI);
    }
}
