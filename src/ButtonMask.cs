using System;

/// <summary>
/// The bits of a profile's disableButtons word: one per button that can be disabled, in the order
/// of ButtonMapInfo, then the buttons without a mapping, then the stick swap setting, which the
/// profile data carries in the same word. Some views name a bit differently; those names are
/// aliases of the same bit.
/// </summary>
[Flags]
internal enum ButtonMask : uint
{
    None = 0,
    Up = 0x1,
    Left = 0x2,
    Down = 0x4,
    Right = 0x8,
    Circle = 0x10,
    Cross = 0x20,
    Square = 0x40,
    Triangle = 0x80,
    R1 = 0x100,
    R2 = 0x200,
    R3 = 0x400,
    L1 = 0x800,
    L2 = 0x1000,
    L3 = 0x2000,
    RearLeft = 0x4000,
    RearRight = 0x8000,
    Options = 0x10000,
    Create = 0x20000,
    Ps = 0x40000,
    TouchPadLeft = 0x80000,
    TouchPadRight = 0x100000,
    LeftStick = 0x200000,
    RightStick = 0x400000,
    StickLeftRightSwap = 0x800000,

    ProfileSwitch = Ps,
    Touch = TouchPadLeft,
    TouchButton = TouchPadRight,
    LStick = LeftStick,
    RStick = RightStick,
}
