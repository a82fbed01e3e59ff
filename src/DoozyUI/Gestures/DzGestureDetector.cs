/*
 * Declares the gesture kinds and the eight swipe directions, plus None, used by DoozyUI gestures.
 */
using UnityEngine;
using DoozyUI;

namespace DoozyUI.Gestures
{
    public enum GestureType
    {
        Tap,
        LongTap,
        Swipe
    }

    public enum Swipe
    {
        None,
        UpLeft,
        Up,
        UpRight,
        Left,
        Right,
        DownLeft,
        Down,
        DownRight,
    }
}
