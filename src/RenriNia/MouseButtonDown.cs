/*
 * Numbers the three mouse buttons: left, right and middle.
 */
using UnityEngine;

namespace RenriNia
{
    enum MouseButtonDown
    {
        MBD_LEFT    = 0,
        MBD_RIGHT   = 1,
        MBD_MIDDLE  = 2,
    }
}
