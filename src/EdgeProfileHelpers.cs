// The hub (ProfileSlotEditor) and the page converter name three pages after other jobs; these are
// the classes that those pages show.
global using DeleteProfileViewModel = EditorTopViewModel;
global using EditorTopConnectedDevice = EditorTopViewModel;
global using ImportProfileViewModel = GenericDeviceModel;
global using VibrationTriggerIntensityConnectedDevice = GenericDeviceModel;

using System.Text;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;

// One-line helpers of the custom-profile pages: each reads, writes or calls one member of what
// it is given.

internal static class ConnectorHelper
{
    public static BitmapImage ToBitmapImage(DeviceIcon icon) => icon.BitmapImage;
}

internal static class Device
{
    public static string GetModeName(ProfileSlotEditor editor) => editor.CreatedProfileName;
}

internal static class ProfileNameExtensions
{
    /// <summary>
    /// A name read from the controller without the NUL padding of its fixed block.
    /// </summary>
    public static string Escaped(this string name) => name.TrimEnd('\0');
}

internal static class StringChecker
{
    public static bool IsEmpty(string text) => string.IsNullOrEmpty(text);
}

internal static class EmptyChecker
{
    public static bool IsBlank(string text) => string.IsNullOrWhiteSpace(text);
}

internal static class WindowActivator
{
    public static void Apply(CreateProfileViewModel viewModel, bool isEnabled) => viewModel.IsNextButtonEnabled = isEnabled;
}

internal static class ParentLookup
{
    public static object GetDataContext(FrameworkElement element) => element.DataContext;
}

internal static class EncodingProvider
{
    public static Encoding GetEncoding() => Encoding.UTF8;
}

internal static class ProfileIndexer
{
    public static int GetByteCount(Encoding encoding, string text) => encoding.GetByteCount(text);
}

internal static class ProfileSetter
{
    public static void SetName(CreateProfileViewModel viewModel, string name) => viewModel.ProfileName = name;
}

internal static class ProfileProvider
{
    public static string GetName(CreateProfileViewModel viewModel) => viewModel.ProfileName;
}

internal static class TextSetter
{
    public static void Apply(TextBox textBox, int length) => textBox.SelectionLength = length;
}

internal static class ProfileNameBuilder
{
    /// <summary>
    /// Cuts characters from the end until the text fits in maxBytes, keeping surrogate pairs whole.
    /// </summary>
    public static string Truncate(string text, int maxBytes)
    {
        while (EncodingProvider.GetEncoding().GetByteCount(text) > maxBytes)
        {
            text = text[..^(char.IsLowSurrogate(text[^1]) ? 2 : 1)];
        }
        return text;
    }
}
