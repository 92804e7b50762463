using System.Collections.Generic;
using System.Linq;

internal static class DeviceIcons {
    /// <summary>
    /// Static fields initialise in text order, so AllIcons below sees every IconN already built;
    /// new entries must be declared above it.
    /// </summary>
    public static DeviceIcon Icon0 = new((byte)ArrayStore.GetInt(0), "ds_edge.png", char.ConvertFromUtf32(ArrayStore.GetInt(273)));
    public static DeviceIcon Icon1 = new((byte)ArrayStore.GetInt(1), "ds.png", char.ConvertFromUtf32(ArrayStore.GetInt(274)));
    public static DeviceIcon Icon2 = new((byte)ArrayStore.GetInt(2), "ds4_v1.png", char.ConvertFromUtf32(ArrayStore.GetInt(275)));
    /// <summary>
    /// Icon2 and Icon3 share one glyph index, so both models show the same icon with different
    /// pictures.
    /// </summary>
    public static DeviceIcon Icon3 = new((byte)ArrayStore.GetInt(3), "ds4_v2.png", char.ConvertFromUtf32(ArrayStore.GetInt(275)));
    public static DeviceIcon Icon4 = new((byte)ArrayStore.GetInt(4), "ds4.png", char.ConvertFromUtf32(ArrayStore.GetInt(276)));
    public static DeviceIcon Icon5 = new((byte)ArrayStore.GetInt(29), StringResources.LookupString(24408), char.ConvertFromUtf32(ArrayStore.GetInt(277)));
    public static DeviceIcon Icon6 = new((byte)ArrayStore.GetInt(30), StringResources.LookupString(22588), char.ConvertFromUtf32(ArrayStore.GetInt(278)));
    public static DeviceIcon Icon7 = new((byte)ArrayStore.GetInt(43), StringResources.LookupString(22770), char.ConvertFromUtf32(ArrayStore.GetInt(279)));
    public static DeviceIcon Icon8 = new((byte)ArrayStore.GetInt(44), StringResources.LookupString(23001), char.ConvertFromUtf32(ArrayStore.GetInt(280)));
    public static DeviceIcon Icon9 = new((byte)ArrayStore.GetInt(45), StringResources.LookupString(14416), char.ConvertFromUtf32(ArrayStore.GetInt(281)));
    public static DeviceIcon Icon10 = new((byte)ArrayStore.GetInt(46), StringResources.LookupString(15265), char.ConvertFromUtf32(ArrayStore.GetInt(282)));
    public static DeviceIcon Icon11 = new((byte)ArrayStore.GetInt(47), StringResources.LookupString(14398), char.ConvertFromUtf32(ArrayStore.GetInt(283)));
    public static DeviceIcon Icon12 = new((byte)ArrayStore.GetInt(48), StringResources.LookupString(15330), char.ConvertFromUtf32(ArrayStore.GetInt(284)));
    public static DeviceIcon Icon13 = new((byte)ArrayStore.GetInt(49), StringResources.LookupString(14351), char.ConvertFromUtf32(ArrayStore.GetInt(285)));
    /// <summary>
    /// Icon14 and Icon15 have no glyph, so their icon shows as empty text.
    /// </summary>
    public static DeviceIcon Icon14 = new((byte)ArrayStore.GetInt(50), StringResources.LookupString(22546), "");
    public static DeviceIcon Icon15 = new((byte)ArrayStore.GetInt(51), StringResources.LookupString(22546), "");
    public static DeviceIcon Icon16 = new((byte)ArrayStore.GetInt(52), StringResources.LookupString(22710), char.ConvertFromUtf32(ArrayStore.GetInt(286)));
    public static DeviceIcon Icon17 = new((byte)ArrayStore.GetInt(53), StringResources.LookupString(22963), char.ConvertFromUtf32(ArrayStore.GetInt(287)));
    public static DeviceIcon Icon18 = new((byte)ArrayStore.GetInt(288), StringResources.LookupString(22546), char.ConvertFromUtf32(ArrayStore.GetInt(289)));
    /// <summary>
    /// FromButtonCode searches this list in order, so if two entries share a code the earlier one is
    /// always returned.
    /// </summary>
    public static List<DeviceIcon> AllIcons = [Icon0,
        Icon1,
        Icon2,
        Icon3,
        Icon4,
        Icon5,
        Icon6,
        Icon7,
        Icon8,
        Icon9,
        Icon10,
        Icon11,
        Icon12,
        Icon13,
        Icon14,
        Icon15,
        Icon16,
        Icon17,
        Icon18
    ];

    /// <summary>
    /// Throws InvalidOperationException when no entry has the code; callers with unknown codes must
    /// catch it or check first.
    /// </summary>
    public static DeviceIcon FromButtonCode(byte code) {
        return AllIcons.First(c => c.Code == code);
    }
}
