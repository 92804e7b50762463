/// <summary>
/// Immutable pairing of an LED brightness value with its display label, both fixed at construction
/// and exposed read-only.
/// </summary>
internal class BrightnessOption
{
    private readonly LedBrightness ledBaseBrightness;
    private readonly string label;

    public LedBrightness LedBaseBrightness => ledBaseBrightness;

    public string Label => label;

    public BrightnessOption(LedBrightness ledBaseBrightness, string label)
    {
        this.ledBaseBrightness = ledBaseBrightness;
        this.label = label;
    }
}
