using System;
using Microsoft.UI.Xaml.Media.Imaging;

/// <summary>
/// A picture and font glyph for one button of the controller, keyed by its one-byte button code.
/// </summary>
internal class DeviceIcon(byte code, string picture, string icon) {
    public byte Code => code;
    /// <summary>
    /// The picture name is appended to the app package's device folder, so it must be a bare file
    /// name there.
    /// </summary>
    public BitmapImage BitmapImage => bitmapImage ??= new(new Uri("ms-appx:///Assets/Images/Device/Controller/" + picture, UriKind.Absolute));
    // Made on first read (by a binding, on the UI thread), not with the icon.
    private BitmapImage bitmapImage;
    public string Icon => icon;
}
