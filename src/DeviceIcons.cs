using System.Collections.Generic;
using System.Linq;

internal static class DeviceIcons {
    /// <summary>
    /// Static fields initialise in text order, so AllIcons below sees every entry already built;
    /// new entries must be declared above it.
    /// </summary>
    public static DeviceIcon Up = new((byte)ArrayStore.GetInt(0), "ds_edge.png", char.ConvertFromUtf32(ArrayStore.GetInt(273)));
    public static DeviceIcon Left = new((byte)ArrayStore.GetInt(1), "ds.png", char.ConvertFromUtf32(ArrayStore.GetInt(274)));
    public static DeviceIcon Down = new((byte)ArrayStore.GetInt(2), "ds4_v1.png", char.ConvertFromUtf32(ArrayStore.GetInt(275)));
    /// <summary>
    /// Down and Right share one glyph index, so both show the same icon with different pictures.
    /// </summary>
    public static DeviceIcon Right = new((byte)ArrayStore.GetInt(3), "ds4_v2.png", char.ConvertFromUtf32(ArrayStore.GetInt(275)));
    public static DeviceIcon Circle = new((byte)ArrayStore.GetInt(4), "ds4.png", char.ConvertFromUtf32(ArrayStore.GetInt(276)));
    public static DeviceIcon Cross = new((byte)ArrayStore.GetInt(29), StringResources.LookupString(24408), char.ConvertFromUtf32(ArrayStore.GetInt(277)));
    public static DeviceIcon Square = new((byte)ArrayStore.GetInt(30), StringResources.LookupString(22588), char.ConvertFromUtf32(ArrayStore.GetInt(278)));
    public static DeviceIcon Triangle = new((byte)ArrayStore.GetInt(43), StringResources.LookupString(22770), char.ConvertFromUtf32(ArrayStore.GetInt(279)));
    public static DeviceIcon R1 = new((byte)ArrayStore.GetInt(44), StringResources.LookupString(23001), char.ConvertFromUtf32(ArrayStore.GetInt(280)));
    public static DeviceIcon R2 = new((byte)ArrayStore.GetInt(45), StringResources.LookupString(14416), char.ConvertFromUtf32(ArrayStore.GetInt(281)));
    public static DeviceIcon R3 = new((byte)ArrayStore.GetInt(46), StringResources.LookupString(15265), char.ConvertFromUtf32(ArrayStore.GetInt(282)));
    public static DeviceIcon L1 = new((byte)ArrayStore.GetInt(47), StringResources.LookupString(14398), char.ConvertFromUtf32(ArrayStore.GetInt(283)));
    public static DeviceIcon L2 = new((byte)ArrayStore.GetInt(48), StringResources.LookupString(15330), char.ConvertFromUtf32(ArrayStore.GetInt(284)));
    public static DeviceIcon L3 = new((byte)ArrayStore.GetInt(49), StringResources.LookupString(14351), char.ConvertFromUtf32(ArrayStore.GetInt(285)));
    /// <summary>
    /// RearLeft and RearRight have no glyph, so their icon shows as empty text.
    /// </summary>
    public static DeviceIcon RearLeft = new((byte)ArrayStore.GetInt(50), StringResources.LookupString(22546), "");
    public static DeviceIcon RearRight = new((byte)ArrayStore.GetInt(51), StringResources.LookupString(22546), "");
    public static DeviceIcon Options = new((byte)ArrayStore.GetInt(52), StringResources.LookupString(22710), char.ConvertFromUtf32(ArrayStore.GetInt(286)));
    public static DeviceIcon TouchButton = new((byte)ArrayStore.GetInt(53), StringResources.LookupString(22963), char.ConvertFromUtf32(ArrayStore.GetInt(287)));
    public static DeviceIcon Disabled = new((byte)ArrayStore.GetInt(288), StringResources.LookupString(22546), char.ConvertFromUtf32(ArrayStore.GetInt(289)));
    /// <summary>
    /// FromButtonCode searches this list in order, so if two entries share a code the earlier one is
    /// always returned.
    /// </summary>
    public static List<DeviceIcon> AllIcons = [Up,
        Left,
        Down,
        Right,
        Circle,
        Cross,
        Square,
        Triangle,
        R1,
        R2,
        R3,
        L1,
        L2,
        L3,
        RearLeft,
        RearRight,
        Options,
        TouchButton,
        Disabled
    ];

    /// <summary>
    /// Throws InvalidOperationException when no entry has the code; callers with unknown codes must
    /// catch it or check first.
    /// </summary>
    public static DeviceIcon FromButtonCode(byte code) {
        return AllIcons.First(c => c.Code == code);
    }
}
