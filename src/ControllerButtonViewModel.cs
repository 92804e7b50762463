/*
 * Turns the state of one controller profile into the opacities, images, visibilities and short
 * texts that a controller diagram binds to. Every value is a get-only expression over Profile, so
 * nothing is cached and each read reflects the profile as it stands at that moment. Most opacities
 * pick ArrayStore.GetDouble(4) when a control is left at its defaults and ArrayStore.GetDouble(2)
 * when something about it differs. The images swap between fixed application resources and the
 * icon held in the profile's button map. The computed properties raise no notifications of their
 * own, so a bound view re-reads them only after Initialize raises notifications for the names it
 * looks up.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media.Imaging;

/// <summary>
/// A null Profile is a valid state. Every computed property checks it first and then returns its
/// plain value (GetDouble(4), a resource image, Collapsed or an empty string), so the view can bind
/// before a profile is supplied.
/// </summary>
internal class ControllerButtonViewModel : NotifyPropertyChangedBase
{
    private ControllerProfile _profile;
    public ControllerProfile Profile
    {
        get => this._profile;
        set
        {
            // The field is set before OnPropertyChanged runs, so any handler that reads Profile
            // during the notification sees the new value.
            this._profile = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// The &amp;&amp; binds tighter than ||, so this reads as null, or the flag clear and the icon
    /// the default. For example, with the Triangle flag clear and ButtonMapTriangle holding the
    /// very object DeviceIcons.Triangle, the result is GetDouble(4). Setting the flag, or mapping
    /// to any other icon object, gives GetDouble(2).
    /// </summary>
    public double OpacityFocusTriangle => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.Triangle) && ReferenceEquals(this.Profile.ButtonMapTriangle, DeviceIcons.Triangle) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    /// <summary>
    /// ReferenceEquals compares identity, so an icon object that is equal in content but not the
    /// same instance as DeviceIcons.Circle still counts as changed and selects GetDouble(2).
    /// </summary>
    public double OpacityFocusCircle => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.Circle) && ReferenceEquals(this.Profile.ButtonMapCircle, DeviceIcons.Circle) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    public double OpacityFocusCross => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.Cross) && ReferenceEquals(this.Profile.ButtonMapCross, DeviceIcons.Cross) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    public double OpacityFocusSquare => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.Square) && ReferenceEquals(this.Profile.ButtonMapSquare, DeviceIcons.Square) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    /// <summary>
    /// The four directions follow the same rule as the face buttons, each with its own flag and
    /// default icon.
    /// </summary>
    public double OpacityFocusUp => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.Up) && ReferenceEquals(this.Profile.ButtonMapUp, DeviceIcons.Up) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    public double OpacityFocusDown => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.Down) && ReferenceEquals(this.Profile.ButtonMapDown, DeviceIcons.Down) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    public double OpacityFocusLeft => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.Left) && ReferenceEquals(this.Profile.ButtonMapLeft, DeviceIcons.Left) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    public double OpacityFocusRight => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.Right) && ReferenceEquals(this.Profile.ButtonMapRight, DeviceIcons.Right) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    public double OpacityFocusL1 => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.L1) && ReferenceEquals(this.Profile.ButtonMapL1, DeviceIcons.L1) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    /// <summary>
    /// L2 adds the left trigger's deadbands to the test. Release must be 0 and full stroke must
    /// equal ArrayStore.GetInt(37), so a trigger whose flag is clear and whose icon is the default
    /// still gives GetDouble(2) if either deadband was moved.
    /// </summary>
    public double OpacityFocusL2 => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.L2) && ReferenceEquals(this.Profile.ButtonMapL2, DeviceIcons.L2) && this.Profile.TriggerReleaseDeadbandLeft == 0 && this.Profile.TriggerFullStrokeDeadbandLeft == ArrayStore.GetInt(37) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    public double OpacityFocusR1 => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.R1) && ReferenceEquals(this.Profile.ButtonMapR1, DeviceIcons.R1) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    /// <summary>
    /// R2 reads the right trigger's deadbands but compares full stroke to the same
    /// ArrayStore.GetInt(37) value as L2, so both triggers share one resting value.
    /// </summary>
    public double OpacityFocusR2 => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.R2) && ReferenceEquals(this.Profile.ButtonMapR2, DeviceIcons.R2) && this.Profile.TriggerReleaseDeadbandRight == 0 && this.Profile.TriggerFullStrokeDeadbandRight == ArrayStore.GetInt(37) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    /// <summary>
    /// Here the stick area counts as untouched only if the click (L3) and the stick motion (LStick)
    /// are both unmapped, the icon is the default, the sticks are not swapped, the curve is
    /// StickProfiles.DefaultProfile and the deadzone is 0. Any one difference selects
    /// ArrayStore.GetDouble(2).
    /// </summary>
    public double OpacityFocusLStick => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.L3) && ReferenceEquals(this.Profile.ButtonMapL3, DeviceIcons.L3) && !this.Profile.DisabledButtons.HasFlag(ButtonMask.LStick) && !this.Profile.IsEnabledStickLeftRightSwapping && ReferenceEquals(this.Profile.StickSensitivityPresetCurveLeft, StickProfiles.DefaultProfile) && this.Profile.StickDeadzoneLeft == 0 ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    /// <summary>
    /// This is like OpacityFocusLStick but ignores the curve type and deadzone. It reflects only
    /// mapping and the stick swap, so a curve or deadzone change alone leaves this value
    /// unchanged.
    /// </summary>
    public double OpacityL3Stick => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.L3) && ReferenceEquals(this.Profile.ButtonMapL3, DeviceIcons.L3) && !this.Profile.DisabledButtons.HasFlag(ButtonMask.LStick) && !this.Profile.IsEnabledStickLeftRightSwapping ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    /// <summary>
    /// This mirrors OpacityFocusLStick for the right stick, using R3, RStick, the right curve and
    /// the right deadzone. IsEnabledStickLeftRightSwapping is the same flag that the left-stick
    /// checks read.
    /// </summary>
    public double OpacityFocusRStick => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.R3) && ReferenceEquals(this.Profile.ButtonMapR3, DeviceIcons.R3) && !this.Profile.DisabledButtons.HasFlag(ButtonMask.RStick) && !this.Profile.IsEnabledStickLeftRightSwapping && ReferenceEquals(this.Profile.StickSensitivityPresetCurveRight, StickProfiles.DefaultProfile) && this.Profile.StickDeadzoneRight == 0 ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    /// <summary>
    /// As with OpacityL3Stick, only the R3 and RStick flags, the R3 icon and the shared swap flag
    /// matter here. The right curve and deadzone are left to OpacityFocusRStick.
    /// </summary>
    public double OpacityR3Stick => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.R3) && ReferenceEquals(this.Profile.ButtonMapR3, DeviceIcons.R3) && !this.Profile.DisabledButtons.HasFlag(ButtonMask.RStick) && !this.Profile.IsEnabledStickLeftRightSwapping ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    /// <summary>
    /// The touch pad is judged by two flags and no icon. GetDouble(4) needs both Touch and
    /// TouchButton clear, and either one set gives GetDouble(2).
    /// </summary>
    public double OpacityFocusTouchPad => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.Touch) && !this.Profile.DisabledButtons.HasFlag(ButtonMask.TouchButton) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    /// <summary>
    /// Options, Create and ProfileSwitch have no icon check, so only their own flag decides.
    /// </summary>
    public double OpacityFocusOptions => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.Options) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    public double OpacityFocusCreate => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.Create) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    public double OpacityFocusPs => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.ProfileSwitch) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    /// <summary>
    /// The rear buttons reverse the flag's role. A set RearLeft flag selects GetDouble(4), and so
    /// does a clear flag with the default icon. GetDouble(2) comes only from a clear flag with some
    /// other icon object.
    /// </summary>
    public double OpacityFocusRearLeft => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.RearLeft) || ReferenceEquals(this.Profile.ButtonMapRearLeft, DeviceIcons.RearLeft) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    public double OpacityFocusRearRight => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.RearRight) || ReferenceEquals(this.Profile.ButtonMapRearRight, DeviceIcons.RearRight) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);

    /// <summary>
    /// When the button is mapped, or there is no profile, the fixed resource image shows. Otherwise
    /// the image is built from the profile's ButtonMap icon. The resource key must exist in
    /// Application.Current.Resources, or the indexer throws.
    /// </summary>
    public BitmapImage ImageL2 => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.L2) ? (BitmapImage)Application.Current.Resources["Controller_L2.png"] : this.Profile.ButtonMapL2.BitmapImage;
    /// <summary>
    /// When the flag is clear, the getter reads ButtonMapL1.BitmapImage directly, so ButtonMapL1
    /// must be non-null whenever a profile is present, or the read throws a NullReferenceException.
    /// </summary>
    public BitmapImage ImageL1 => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.L1) ? (BitmapImage)Application.Current.Resources["Controller_L1.png"] : this.Profile.ButtonMapL1.BitmapImage;
    /// <summary>
    /// Unlike the mapped buttons, these take both images from resources and never read a ButtonMap
    /// icon, so they depend only on the flag.
    /// </summary>
    public BitmapImage ImageOptions => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.Options) ? (BitmapImage)Application.Current.Resources["Controller_Miscellaneous.png"] : (BitmapImage)Application.Current.Resources["Controller_Menu.png"];
    /// <summary>
    /// The cross-key images make the same choice as L1 and L2. They fall back to the CrossKey
    /// resources when the profile is null or the direction's flag is set.
    /// </summary>
    public BitmapImage ImageUp => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.Up) ? (BitmapImage)Application.Current.Resources["CrossKey_Up.png"] : this.Profile.ButtonMapUp.BitmapImage;
    public BitmapImage ImageLeft => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.Left) ? (BitmapImage)Application.Current.Resources["CrossKey_Left.png"] : this.Profile.ButtonMapLeft.BitmapImage;
    public BitmapImage ImageDown => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.Down) ? (BitmapImage)Application.Current.Resources["CrossKey_Down.png"] : this.Profile.ButtonMapDown.BitmapImage;
    public BitmapImage ImageRight => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.Right) ? (BitmapImage)Application.Current.Resources["CrossKey_Right.png"] : this.Profile.ButtonMapRight.BitmapImage;
    public BitmapImage ImageL3 => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.L3) ? (BitmapImage)Application.Current.Resources["Controller_L3.png"] : this.Profile.ButtonMapL3.BitmapImage;
    /// <summary>
    /// Precedence is fixed. A null profile shows the plain stick, a mapped LStick wins over
    /// the stick swap, and the swap wins over the plain image. Reordering the checks
    /// changes which image shows when both are set.
    /// </summary>
    public BitmapImage ImageLStick => this.Profile is null ? (BitmapImage)Application.Current.Resources["Controller_LStick.png"] : this.Profile.DisabledButtons.HasFlag(ButtonMask.LStick) ? (BitmapImage)Application.Current.Resources["Controller_LStick_L3.png"] : this.Profile.IsEnabledStickLeftRightSwapping ? (BitmapImage)Application.Current.Resources["LStick_SensitivityCurveSetting_L3.png"] : (BitmapImage)Application.Current.Resources["Controller_LStick.png"];
    /// <summary>
    /// The touch pad images work the other way round from the mapped buttons. A null profile or a
    /// clear Touch flag shows Controller_TouchPad.png, and a set flag shows the _2 variant.
    /// ImageTouchButton, ImagePs and ImageCreate follow the same pattern.
    /// </summary>
    public BitmapImage ImageTouch => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.Touch) ? (BitmapImage)Application.Current.Resources["Controller_TouchPad.png"] : (BitmapImage)Application.Current.Resources["Controller_TouchPad_2.png"];
    public BitmapImage ImageTouchButton => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.TouchButton) ? (BitmapImage)Application.Current.Resources["Controller_TouchPad_Button.png"] : (BitmapImage)Application.Current.Resources["Controller_TouchPad_Button_2.png"];
    public BitmapImage ImagePs => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.ProfileSwitch) ? (BitmapImage)Application.Current.Resources["Controller_PS.png"] : (BitmapImage)Application.Current.Resources["Controller_PS_2.png"];
    public BitmapImage ImageR2 => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.R2) ? (BitmapImage)Application.Current.Resources["Controller_R2.png"] : this.Profile.ButtonMapR2.BitmapImage;
    public BitmapImage ImageR1 => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.R1) ? (BitmapImage)Application.Current.Resources["Controller_R1.png"] : this.Profile.ButtonMapR1.BitmapImage;
    public BitmapImage ImageCreate => this.Profile is null || !this.Profile.DisabledButtons.HasFlag(ButtonMask.Create) ? (BitmapImage)Application.Current.Resources["Controller_Create.png"] : (BitmapImage)Application.Current.Resources["Controller_Create_2.png"];
    public BitmapImage ImageTriangle => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.Triangle) ? (BitmapImage)Application.Current.Resources["ABXY_Triangle.png"] : this.Profile.ButtonMapTriangle.BitmapImage;
    public BitmapImage ImageCircle => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.Circle) ? (BitmapImage)Application.Current.Resources["ABXY_Circle.png"] : this.Profile.ButtonMapCircle.BitmapImage;
    public BitmapImage ImageCross => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.Cross) ? (BitmapImage)Application.Current.Resources["ABXY_Cross.png"] : this.Profile.ButtonMapCross.BitmapImage;
    public BitmapImage ImageSquare => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.Square) ? (BitmapImage)Application.Current.Resources["ABXY_Square.png"] : this.Profile.ButtonMapSquare.BitmapImage;
    public BitmapImage ImageR3 => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.R3) ? (BitmapImage)Application.Current.Resources["Controller_R3.png"] : this.Profile.ButtonMapR3.BitmapImage;
    /// <summary>
    /// This uses the same precedence as ImageLStick: null, then a mapped RStick, then the stick
    /// swap, then the plain image.
    /// </summary>
    public BitmapImage ImageRStick => this.Profile is null ? (BitmapImage)Application.Current.Resources["Controller_RStick.png"] : this.Profile.DisabledButtons.HasFlag(ButtonMask.RStick) ? (BitmapImage)Application.Current.Resources["Controller_RStick_R3.png"] : this.Profile.IsEnabledStickLeftRightSwapping ? (BitmapImage)Application.Current.Resources["RStick_SensitivityCurveSetting_R3.png"] : (BitmapImage)Application.Current.Resources["Controller_RStick.png"];
    /// <summary>
    /// The rear images use the usual image rule, even though the rear opacities above treat a set
    /// flag as a resting case.
    /// </summary>
    public BitmapImage ImageRearLeft => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.RearLeft) ? (BitmapImage)Application.Current.Resources["Controller_RearLeft.png"] : this.Profile.ButtonMapRearLeft.BitmapImage;
    public BitmapImage ImageRearRight => this.Profile is null || this.Profile.DisabledButtons.HasFlag(ButtonMask.RearRight) ? (BitmapImage)Application.Current.Resources["Controller_RearRight.png"] : this.Profile.ButtonMapRearRight.BitmapImage;

    /// <summary>
    /// This repeats the deadband part of the L2 test on its own, so this value can differ from
    /// OpacityFocusL2 when only the L2 flag or icon changes.
    /// </summary>
    public double OpacityInputRangeLeft => this.Profile is null || this.Profile.TriggerReleaseDeadbandLeft == 0 && this.Profile.TriggerFullStrokeDeadbandLeft == ArrayStore.GetInt(37) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    /// <summary>
    /// The text puts full stroke first, then a looked-up separator, then release. For example, full
    /// stroke 90 and release 5 give "90", the separator text, then "5". A null profile yields an
    /// empty string rather than null.
    /// </summary>
    public string InputRangeTextLeft => this.Profile is null ? "" : $"{this.Profile.TriggerFullStrokeDeadbandLeft}{StringResources.LookupString(62832)}{this.Profile.TriggerReleaseDeadbandLeft}";
    public double OpacityInputRangeRight => this.Profile is null || this.Profile.TriggerReleaseDeadbandRight == 0 && this.Profile.TriggerFullStrokeDeadbandRight == ArrayStore.GetInt(37) ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    /// <summary>
    /// The right side uses its own lookup key for the separator but keeps the same
    /// full-stroke-then-release order.
    /// </summary>
    public string InputRangeTextRight => this.Profile is null ? "" : $"{this.Profile.TriggerFullStrokeDeadbandRight}{StringResources.LookupString(41015)}{this.Profile.TriggerReleaseDeadbandRight}";

    /// <summary>
    /// The curve indicator is Visible only when the left preset curve is a different object from
    /// StickProfiles.DefaultProfile, and a null profile keeps it Collapsed.
    /// </summary>
    public Visibility VisibilityStickSensitivityCurveLeft => this.Profile is null || ReferenceEquals(this.Profile.StickSensitivityPresetCurveLeft, StickProfiles.DefaultProfile) ? Visibility.Collapsed : Visibility.Visible;
    /// <summary>
    /// There are three cases by sign. A positive adjustment such as 3 gives the 41429 lookup, "3",
    /// then the 41425 lookup. A negative one such as -2 gives the 41425 lookup, the 41439 lookup,
    /// then "-2", whose minus sign comes from formatting the number. Zero gives an empty string.
    /// </summary>
    public string StickSensitivityAdjustmentLevelLeft => this.Profile is null ? "" : 0 < this.Profile.StickSensitivityCurveAdjustmentLeft ? $"{StringResources.LookupString(41429)}{this.Profile.StickSensitivityCurveAdjustmentLeft}{StringResources.LookupString(41425)}" : this.Profile.StickSensitivityCurveAdjustmentLeft < 0 ? $"{StringResources.LookupString(41425)}{StringResources.LookupString(41439)}{this.Profile.StickSensitivityCurveAdjustmentLeft}" : "";
    /// <summary>
    /// Any nonzero deadzone, positive or negative, selects GetDouble(2).
    /// </summary>
    public double OpacityStickDeadzoneLeft => this.Profile is null || this.Profile.StickDeadzoneLeft == 0 ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);
    public Visibility VisibilityStickSensitivityCurveRight => this.Profile is null || ReferenceEquals(this.Profile.StickSensitivityPresetCurveRight, StickProfiles.DefaultProfile) ? Visibility.Collapsed : Visibility.Visible;
    /// <summary>
    /// The right text orders its parts differently from the left. A positive value comes first,
    /// followed by the 41436 and 41432 lookups, while a negative value comes last, after the 41432
    /// and 41446 lookups.
    /// </summary>
    public string StickSensitivityAdjustmentLevelRight => this.Profile is null ? "" : 0 < this.Profile.StickSensitivityCurveAdjustmentRight ? $"{this.Profile.StickSensitivityCurveAdjustmentRight}{StringResources.LookupString(41436)}{StringResources.LookupString(41432)}" : this.Profile.StickSensitivityCurveAdjustmentRight < 0 ? $"{StringResources.LookupString(41432)}{StringResources.LookupString(41446)}{this.Profile.StickSensitivityCurveAdjustmentRight}" : "";
    public double OpacityStickDeadzoneRight => this.Profile is null || this.Profile.StickDeadzoneRight == 0 ? ArrayStore.GetDouble(4) : ArrayStore.GetDouble(2);

    /// <summary>
    /// The profile may be null. Assignment goes through the property, so the setter's notification
    /// fires during construction as well.
    /// </summary>
    public ControllerButtonViewModel(ControllerProfile profile)
    {
        this.Profile = profile;
    }

    /// <summary>
    /// Raises fifty-five change notifications, one for each name that StringResources.LookupString
    /// returns for the listed keys. The computed properties store nothing, so a bound view re-reads
    /// them only when a notification carries their name. That makes this the step that brings the
    /// view up to date after Profile or its contents change. The getters have no side effects, so
    /// the order of these calls does not change the values read.
    /// </summary>
    public void Initialize()
    {
        // A computed property whose name none of these lookups returns is never refreshed by
        // Initialize.
        OnPropertyChanged(StringResources.LookupString(42571));
        OnPropertyChanged(StringResources.LookupString(42598));
        OnPropertyChanged(StringResources.LookupString(42609));
        OnPropertyChanged(StringResources.LookupString(42509));
        OnPropertyChanged(StringResources.LookupString(42522));
        OnPropertyChanged(StringResources.LookupString(42694));
        OnPropertyChanged(StringResources.LookupString(42717));
        OnPropertyChanged(StringResources.LookupString(42745));
        OnPropertyChanged(StringResources.LookupString(42660));
        OnPropertyChanged(StringResources.LookupString(42682));
        OnPropertyChanged(StringResources.LookupString(42853));
        OnPropertyChanged(StringResources.LookupString(42861));
        OnPropertyChanged(StringResources.LookupString(42867));
        OnPropertyChanged(StringResources.LookupString(42873));
        OnPropertyChanged(StringResources.LookupString(42763));
        OnPropertyChanged(StringResources.LookupString(42780));
        OnPropertyChanged(StringResources.LookupString(42806));
        OnPropertyChanged(StringResources.LookupString(42814));
        OnPropertyChanged(StringResources.LookupString(42950));
        OnPropertyChanged(StringResources.LookupString(42953));
        OnPropertyChanged(StringResources.LookupString(42970));
        OnPropertyChanged(StringResources.LookupString(42987));
        OnPropertyChanged(StringResources.LookupString(43000));
        OnPropertyChanged(StringResources.LookupString(42889));
        OnPropertyChanged(StringResources.LookupString(42916));
        OnPropertyChanged(StringResources.LookupString(42942));
        OnPropertyChanged(StringResources.LookupString(42050));
        OnPropertyChanged(StringResources.LookupString(42058));
        OnPropertyChanged(StringResources.LookupString(42078));
        OnPropertyChanged(StringResources.LookupString(42083));
        OnPropertyChanged(StringResources.LookupString(42091));
        OnPropertyChanged(StringResources.LookupString(42111));
        OnPropertyChanged(StringResources.LookupString(41997));
        OnPropertyChanged(StringResources.LookupString(42014));
        OnPropertyChanged(StringResources.LookupString(42031));
        OnPropertyChanged(StringResources.LookupString(42036));
        OnPropertyChanged(StringResources.LookupString(42179));
        OnPropertyChanged(StringResources.LookupString(42187));
        OnPropertyChanged(StringResources.LookupString(42200));
        OnPropertyChanged(StringResources.LookupString(42225));
        OnPropertyChanged(StringResources.LookupString(42125));
        OnPropertyChanged(StringResources.LookupString(42142));
        OnPropertyChanged(StringResources.LookupString(42157));
        OnPropertyChanged(StringResources.LookupString(42172));
        OnPropertyChanged(StringResources.LookupString(42318));
        OnPropertyChanged(StringResources.LookupString(42322));
        OnPropertyChanged(StringResources.LookupString(42343));
        OnPropertyChanged(StringResources.LookupString(42351));
        OnPropertyChanged(StringResources.LookupString(42359));
        OnPropertyChanged(StringResources.LookupString(42363));
        OnPropertyChanged(StringResources.LookupString(42248));
        OnPropertyChanged(StringResources.LookupString(42278));
        OnPropertyChanged(StringResources.LookupString(42291));
        OnPropertyChanged(StringResources.LookupString(42436));
        OnPropertyChanged(StringResources.LookupString(42449));
    }
}
