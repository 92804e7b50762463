/// <summary>
/// The rule for a profile name that the user types: only allowed characters, and none of the
/// reserved names.
/// </summary>
internal static class ProfileNameValidator
{
    public static bool IsNameValid(string name) => CreateProfileViewModel.IsValidProfileName(name) && !CreateProfileViewModel.IsReservedProfileName(name);
}
