/*
 * Defines enums for controller buttons, firmware update progress and profile slots. ControllerKey
 * is a bit set, so several keys can combine into one value. The other two enums each hold a single
 * state. Every enum gives some members alias names that share their numbers, so those names
 * compare equal.
 */
using System;

namespace NorraLix
{
    /// <summary>
    /// Each key owns one bit, so L1 | R1 gives 0x0C00; TOUCH_PAD sits at bit 20, above PS.
    /// </summary>
    [Flags]
    public enum ControllerKey
    {
        CREATE = 0x1,
        L3 = 0x2,
        R3 = 0x4,
        OPTIONS = 0x8,
        UP = 0x10,
        RIGHT = 0x20,
        DOWN = 0x40,
        LEFT = 0x80,
        L2 = 0x100,
        R2 = 0x200,
        L1 = 0x400,
        R1 = 0x800,
        TRIANGLE = 0x1000,
        CIRCLE = 0x2000,
        CROSS = 0x4000,
        SQUARE = 0x8000,
        PS = 0x10000,
        TOUCH_PAD = 0x100000,
        Create = CREATE,
        Options = OPTIONS,
        Up = UP,
        Right = RIGHT,
        Down = DOWN,
        Left = LEFT,
        Triangle = TRIANGLE,
        Circle = CIRCLE,
        Cross = CROSS,
        Square = SQUARE,
        Ps = PS,
        TouchButton = TOUCH_PAD,
    }

    public enum FwUpdateState
    {
        Standby,
        Updating,
        WaitingRecconection,
        Complete,
        Error,
        Idle = Standby,
        Restarting = WaitingRecconection,
        Completed = Complete,
        ConnectionCompleted = Complete,
        Failed = Error
    }

    /// <summary>
    /// Numbering starts at 1, so default(Slot), which is 0, names no slot.
    /// </summary>
    public enum Slot
    {
        Triangle = 1,
        Square = 2,
        Cross = 3,
        Circle = 4,
        // The same slots under the names the editors use; SwitchingProfilesDialog picks its text
        // by the slot it is given, in slot order.
        SlotCommon = Triangle,
        Slot2 = Square,
        Slot3 = Cross,
        Slot4 = Circle,
        EDIT = Square,
        APPLY = Cross,
        SWITCH = Circle
    }
}
