/*
 * Bindable line segment whose coordinates and stroke brush raise PropertyChanged through SetField
 * when they change, so a bound view can redraw.
 */
using Microsoft.UI.Xaml.Media;

internal class LineShape : NotifyPropertyChangedBase
{
    private Brush stroke;
    private double x1;
    private double y1;
    private double x2;
    private double y2;

    public Brush Stroke
    {
        get => stroke;
        // The raised property name is whatever the StringResources lookup returns, not the
        // caller's member name.
        set => SetField(ref stroke, value, StringResources.LookupString(23171));
    }

    public double X1
    {
        get => x1;
        set => SetField(ref x1, value, StringResources.LookupString(23362));
    }

    public double Y1
    {
        get => y1;
        set => SetField(ref y1, value, StringResources.LookupString(23388));
    }

    public double X2
    {
        get => x2;
        set => SetField(ref x2, value, StringResources.LookupString(23385));
    }

    public double Y2
    {
        get => y2;
        set => SetField(ref y2, value, StringResources.LookupString(23398));
    }

    /// <summary>
    /// Goes through the setters; a zero coordinate equals the field's default, so SetField raises
    /// nothing for it, and Stroke stays null until set.
    /// </summary>
    public LineShape(double x1, double y1, double x2, double y2)
    {
        X1 = x1;
        Y1 = y1;
        X2 = x2;
        Y2 = y2;
    }
}
