// Small working replacement of the touch/gesture/virtual-joystick library the game's scripts were
// written for: the on-screen joystick. There is no touch screen; On_Manual sets the held axis.
using System;
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    /// <summary>Each frame while held off centre.</summary>
    public static event Action<MovingJoystick> On_JoystickMove;
    /// <summary>Once, in the first frame after a move, when the axis is back at zero.</summary>
    public static event Action<MovingJoystick> On_JoystickMoveEnd;

    /// <summary>false: no events at all, and a move in progress is forgotten (no MoveEnd for it).</summary>
    public bool enable = true;
    public bool visible = true;
    /// <summary>joystickValue = axis scaled per component by speed.</summary>
    public Vector2 speed = new Vector2(1, 1);

    private Vector2 axis;
    private bool moving;

    /// <summary>Holds the stick at axis (each component -1..1) until the next call; zero releases it.</summary>
    public void On_Manual(Vector2 axis) { this.axis = axis; }

    void Update()
    {
        if (!enable) { moving = false; return; }
        if (axis.x != 0 || axis.y != 0)
        {
            moving = true;
            if (On_JoystickMove != null) On_JoystickMove(Moved());
        }
        else if (moving)
        {
            moving = false;
            if (On_JoystickMoveEnd != null) On_JoystickMoveEnd(Moved());
        }
    }

    void OnDisable() { moving = false; }

    MovingJoystick Moved()
    {
        return new MovingJoystick { joystick = this, joystickAxis = axis, joystickValue = new Vector2(axis.x * speed.x, axis.y * speed.y) };
    }
}

/// <summary>What a joystick event carries.</summary>
public class MovingJoystick
{
    public EasyJoystick joystick;
    /// <summary>-1..1 per component; sign = direction.</summary>
    public Vector2 joystickAxis;
    public Vector2 joystickValue;
}
