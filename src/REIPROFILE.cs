/// <summary>
/// The rule for a profile name that the user types: only allowed characters, and none of the
/// reserved names.
/// </summary>
internal static class REIPROFILE
{
    public static bool IsNameValid(string name) => CreateProfileViewModel.IsValidProfileName(name) && !CreateProfileViewModel.IsReservedProfileName(name);
}
