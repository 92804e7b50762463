/// <summary>
/// LED brightness of a DualSense Edge. Its values come from the number table (BrightnessOptions),
/// so it names none.
/// </summary>
internal enum LedBrightness
{
}
