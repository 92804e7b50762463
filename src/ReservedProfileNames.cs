/// <summary>
/// The parts of the resource key of the common slot's profile name.
/// </summary>
internal static class ReservedProfileNames
{
    public static readonly string s_Common = "Common";
    public static readonly string s_Custom = "Custom";
}
