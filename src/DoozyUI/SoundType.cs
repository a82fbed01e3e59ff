/*
 * Names which group of sounds a setting applies to: all, buttons or elements.
 */
using UnityEngine;

namespace DoozyUI
{
    public enum SoundType
    {
        All,
        UIButtons,
        UIElements
    }
}
