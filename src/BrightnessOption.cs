/// <summary>
/// Pairs a brightness value with its display label; both are fixed at construction.
/// </summary>
internal class BrightnessOption
{
    private readonly ProfileInfo ledBaseBrightness;
    private readonly string label;

    public ProfileInfo LedBaseBrightness => ledBaseBrightness;

    public string Label => label;

    public BrightnessOption(ProfileInfo ledBaseBrightness, string label)
    {
        this.ledBaseBrightness = ledBaseBrightness;
        this.label = label;
    }
}
