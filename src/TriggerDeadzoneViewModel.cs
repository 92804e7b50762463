/*
 * Backs an editor for two triggers, each with a release level and a full-stroke level on a 0..37
 * scale. Each side keeps release < full stroke. The level setters clamp against the other level of
 * the same side and mirror to the other side while the link flag is set. While selected they also
 * push all four levels to the controller, and they redraw two arrays of 38 tick shapes. A nested
 * updater listens to the live trigger positions to redraw the ticks. Its apply method copies the
 * levels into the profile and writes it to the device; on failure it restores the profile and
 * shows an error dialog.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using NorraLix;
using static NorraLix.Model.Error;
using NorraLix.View;
using System;

internal partial class TriggerDeadzoneViewModel : CustomProfileBase
{
    /// <summary>
    /// Tick geometry in pixels, all measured from one center on both axes. A tick runs from the
    /// outer radius in to the inner radius, or in to the pressed radius once the live trigger has
    /// passed it.
    /// </summary>
    private readonly double _outerRadius;
    private readonly double _innerRadius;
    private readonly double _pressedInnerRadius;
    private readonly double _center;
    private bool _isSelected;
    private bool _applySameSetting;
    /// <summary>
    /// Last seen raw trigger positions, kept so the handlers can tell a press that starts from
    /// rest, where the previous value is 0.
    /// </summary>
    private int _lastLeftTrigger;
    private int _lastRightTrigger;
    /// <summary>
    /// Chooses the image shown while linked. A left press from rest sets it and a right press from
    /// rest clears it.
    /// </summary>
    private bool _isLeftTriggerActive;

    /// <summary>
    /// Slider bounds taken from the opposite level of the same side: release max is full stroke
    /// minus 1, and full-stroke min is release plus 1.
    /// </summary>
    private int _releaseLmax;
    private int _fullStrokeLmin;
    private int _releaseRmax;
    private int _fullStrokeRmin;

    /// <summary>
    /// Current levels. The setters keep 0 &lt;= release &lt; full stroke &lt;= 37 on each side, so
    /// these fields are written directly only where that rule must be bypassed for a moment.
    /// </summary>
    private int _releaseL;
    private int _fullStrokeL;
    private int _releaseR;
    private int _fullStrokeR;

    /// <summary>
    /// The shapes are created once and then updated in place by UpdateLines.
    /// </summary>
    private readonly LineShape[] _linesL;
    private readonly LineShape[] _linesR;

    public ProfileApplier profileApplier;
    public SwitchProfileHandler switchProfileHandler;

    /// <summary>
    /// One tick per step of the 0..37 scale on each trigger's arc. The live trigger positions redraw
    /// the ticks, and the Apply button writes the levels.
    /// </summary>
    public TriggerDeadzoneViewModel(ProfileSlotEditor editor) : base(editor)
    {
        // Sizes of the tick arcs in pixels.
        _outerRadius = 100;
        _innerRadius = 88;
        _pressedInnerRadius = 80;
        _center = 110;
        // 38 entries, so index i matches level i from 0 to 37.
        _linesL = new LineShape[38];
        _linesR = new LineShape[38];
        // Built before the handlers are attached, since Redraw writes into these shapes. All four
        // levels are still 0 here, so every tick takes the same brush as the out-of-range case in
        // CreateLines.
        CreateLines();

        profileApplier = new ProfileApplier();
        switchProfileHandler = new SwitchProfileHandler();
        // The updater holds this instance and the editor, and its methods become the trigger
        // callbacks and the Apply command.
        SettingsUpdater updater = new SettingsUpdater { owner = this, editor = editor };
        BindingHelpers.WhenChanged(Controller, c => c.LeftTriggerPosition, updater.OnLeftTriggerChanged);
        BindingHelpers.WhenChanged(Controller, c => c.RightTriggerPosition, updater.OnRightTriggerChanged);
        Apply = new RelayCommand(updater.ApplyChanges);
    }

    /// <summary>
    /// Loads the four levels and the link from the profile, or the full range without one.
    /// </summary>
    public override void Reload()
    {
        // Widened first, as in IsApplySameSetting, so the clamping setters take the stored levels
        // as they are; the link is set last, when both sides already hold their levels.
        _applySameSetting = false;
        _releaseL = 0;
        _fullStrokeL = 37;
        _releaseR = 0;
        _fullStrokeR = 37;
        // Each setter clamps against the opposite level already set. Example: a stored left pair
        // 30/35 sets release 30 (range 0..36), then full stroke 35 (range 31..37). With no profile
        // each pair becomes 0/37.
        LeftRelease = Profile?.TriggerReleaseDeadbandLeft ?? 0;
        LeftFullStroke = Profile?.TriggerFullStrokeDeadbandLeft ?? 37;
        RightRelease = Profile?.TriggerReleaseDeadbandRight ?? 0;
        RightFullStroke = Profile?.TriggerFullStrokeDeadbandRight ?? 37;
        IsApplySameSetting = Profile?.IsTriggerDeadbandSetSameSetting ?? false;
        IsSavedInfoBarOpen = false;
    }

    /// <summary>
    /// Redraws the ticks from the levels and the live trigger positions, and refreshes the
    /// descriptions that hide at the full range.
    /// </summary>
    public void Redraw()
    {
        UpdateLines();
        OnPropertyChanged(nameof(VisibilityDescriptionL));
        OnPropertyChanged(nameof(VisibilityDescriptionR));
    }

    /// <summary>
    /// With no profile, each Profile?. read is a null int?, so the first comparison is already
    /// true.
    /// </summary>
    public override bool IsCustomedFromDevice
    {
        get
        {
            if (RightFullStroke != Profile?.TriggerFullStrokeDeadbandRight)
            {
                return true;
            }
            if (RightRelease != Profile?.TriggerReleaseDeadbandRight)
            {
                return true;
            }
            if (LeftFullStroke != Profile?.TriggerFullStrokeDeadbandLeft)
            {
                return true;
            }
            if (LeftRelease != Profile?.TriggerReleaseDeadbandLeft)
            {
                return true;
            }
            if (IsApplySameSetting != Profile?.IsTriggerDeadbandSetSameSetting)
            {
                return true;
            }
            return false;
        }
    }

    public override bool IsSelected
    {
        get { return _isSelected; }

        set
        {
            // The controller call runs on every set, even when the value is unchanged. Selecting
            // calls ChangeSensitivity with no arguments, and deselecting calls ResetToDefault.
            SetField(ref _isSelected, value, nameof(IsSelected));
            if (_isSelected)
            {
                Controller.ChangeSensitivity();
                return;
            }
            Controller.ResetToDefault();
        }
    }

    /// <summary>
    /// Turning the link on copies the left levels to the right side, while turning it off leaves
    /// both sides as they are.
    /// </summary>
    public bool IsApplySameSetting
    {
        get { return _applySameSetting; }
        set
        {
            _applySameSetting = value;
            if (_applySameSetting)
            {
                // The right side is widened first so its clamps cannot cut the copied values. With
                // right at 0/3 and left at 10/20, RightRelease = 10 would otherwise clamp to 2.
                // The link is already on here, so the right setters also write the same values
                // back to the left.
                _releaseR = 0;
                _fullStrokeR = 37;
                RightRelease = LeftRelease;
                RightFullStroke = LeftFullStroke;
            }

            // Notifies the bindings that depend on the link state, using names looked up in the
            // string table.
            OnPropertyChanged(StringResources.LookupString(28938));
            OnPropertyChanged(StringResources.LookupString(30434));
            OnPropertyChanged(StringResources.LookupString(30344));
            OnPropertyChanged(StringResources.LookupString(30369));
            OnPropertyChanged(StringResources.LookupString(30394));
            OnPropertyChanged(StringResources.LookupString(30549));
            OnPropertyChanged(StringResources.LookupString(29787));
        }
    }
    /// <summary>
    /// Collapsed while linked, so the per-side controls hide and VisibilitySingleView shows
    /// instead.
    /// </summary>
    public Visibility VisibilitySeparatedView
    {
        get
        {
            if (IsApplySameSetting)
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }
    }
    public Visibility VisibilitySingleView
    {
        get
        {
            if (IsApplySameSetting)
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }
    }
    /// <summary>
    /// The left and right images are always opposite, following the last press from rest seen while
    /// linked.
    /// </summary>
    public Visibility VisibilityImageLeft
    {
        get
        {
            if (_isLeftTriggerActive)
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }
    }
    public Visibility VisibilityImageRight
    {
        get
        {
            if (_isLeftTriggerActive)
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }
    }

    /// <summary>
    /// Private setters, so these bounds change only through the level setters.
    /// </summary>
    public int LeftReleaseMax
    {
        get { return _releaseLmax; }
        private set
        {
            SetField(ref _releaseLmax, value, nameof(LeftReleaseMax));

        }
    }

    public int LeftFullStrokeMin
    {
        get { return _fullStrokeLmin; }
        private set
        {
            SetField(ref _fullStrokeLmin, value, nameof(LeftFullStrokeMin));

        }
    }

    public int RightReleaseMax
    {
        get { return _releaseRmax; }
        private set
        {
            SetField(ref _releaseRmax, value, nameof(RightReleaseMax));

        }
    }

    public int RightFullStrokeMin
    {
        get { return _fullStrokeRmin; }
        private set
        {
            SetField(ref _fullStrokeRmin, value, nameof(RightFullStrokeMin));

        }
    }

    /// <summary>
    /// Example: with LeftFullStroke 20, setting 25 stores 19 and sets LeftFullStrokeMin to 20.
    /// Negative input is ignored and raises no notification. While linked, the right release field
    /// is written directly, not through RightRelease, so the right side gets no clamp of its own.
    /// </summary>
    public int LeftRelease
    {
        get { return _releaseL; }
        set
        {
            if (value < 0)
                return;

            _releaseL = Math.Clamp(value, 0, LeftFullStroke - 1);
            LeftFullStrokeMin = _releaseL + 1;
            OnPropertyChanged(StringResources.LookupString(19836));
            if (IsApplySameSetting)
            {
                _releaseR = _releaseL;
                OnPropertyChanged(nameof(RightRelease));
                RightFullStrokeMin = _releaseR + 1;
            }
            // While selected, every change sends all four current levels to the controller.
            if (IsSelected)
            {
                Controller.ChangeSensitivity(LeftRelease, LeftFullStroke, RightRelease, RightFullStroke);
            }
            // Redraw recolours the ticks. LinesL and LinesR are raised afterwards because the
            // arrays stay the same instances.
            Redraw();
            OnPropertyChanged(nameof(LinesL));
            OnPropertyChanged(nameof(LinesR));
        }
    }
    public int LeftFullStroke
    {
        get { return _fullStrokeL; }
        set
        {
            if (value < 0)
                return;

            // The lower bound is release + 1, so full stroke stays at least 1 and the release
            // clamp's upper bound, LeftFullStroke - 1, never drops below 0.
            _fullStrokeL = Math.Clamp(value, LeftRelease + 1, 37);
            LeftReleaseMax = _fullStrokeL - 1;
            OnPropertyChanged(StringResources.LookupString(14693));
            if (IsApplySameSetting)
            {
                _fullStrokeR = _fullStrokeL;
                OnPropertyChanged(nameof(RightFullStroke));
                RightReleaseMax = _fullStrokeR - 1;
            }
            if (IsSelected)
            {
                Controller.ChangeSensitivity(LeftRelease, LeftFullStroke, RightRelease, RightFullStroke);
            }
            Redraw();
            OnPropertyChanged(nameof(LinesL));
            OnPropertyChanged(nameof(LinesR));
        }
    }
    /// <summary>
    /// Mirror of LeftRelease with the sides swapped; while linked it writes the left release field
    /// directly.
    /// </summary>
    public int RightRelease
    {
        get { return _releaseR; }
        set
        {
            if (value < 0)
                return;

            _releaseR = Math.Clamp(value, 0, RightFullStroke - 1);
            RightFullStrokeMin = _releaseR + 1;
            OnPropertyChanged(StringResources.LookupString(14747));
            if (IsApplySameSetting)
            {
                _releaseL = _releaseR;
                OnPropertyChanged(nameof(LeftRelease));
                LeftFullStrokeMin = _releaseL + 1;
            }
            if (IsSelected)
            {
                Controller.ChangeSensitivity(LeftRelease, LeftFullStroke, RightRelease, RightFullStroke);
            }
            Redraw();
            OnPropertyChanged(nameof(LinesL));
            OnPropertyChanged(nameof(LinesR));
        }
    }

    /// <summary>
    /// Mirror of LeftFullStroke with the sides swapped; while linked it writes the left full-stroke
    /// field directly.
    /// </summary>
    public int RightFullStroke
    {
        get { return _fullStrokeR; }
        set
        {
            if (value < 0)
                return;

            _fullStrokeR = Math.Clamp(value, RightRelease + 1, 37);
            RightReleaseMax = _fullStrokeR - 1;
            OnPropertyChanged(StringResources.LookupString(59629));
            if (IsApplySameSetting)
            {
                _fullStrokeL = _fullStrokeR;
                OnPropertyChanged(nameof(LeftFullStroke));
                LeftReleaseMax = _fullStrokeL - 1;
            }
            if (IsSelected)
            {
                Controller.ChangeSensitivity(LeftRelease, LeftFullStroke, RightRelease, RightFullStroke);
            }
            Redraw();
            OnPropertyChanged(nameof(LinesL));
            OnPropertyChanged(nameof(LinesR));
        }
    }
    /// <summary>
    /// Returns the same array instance each time, holding the shapes that UpdateLines changes in
    /// place.
    /// </summary>
    public LineShape[] LinesL
    {
        get
        {
            return _linesL;
        }
    }
    public LineShape[] LinesR
    {
        get
        {
            return _linesR;
        }
    }
    /// <summary>
    /// Collapsed only at the full range 0/37, where the difference is 37; a narrower pair such as
    /// 2/37 shows it.
    /// </summary>
    public Visibility VisibilityDescriptionL
    {
        get
        {
            if (LeftFullStroke - LeftRelease == 37)
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }
    }
    public Visibility VisibilityDescriptionR
    {
        get
        {
            if (RightFullStroke - RightRelease == 37)
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }
    }

    /// <summary>
    /// Left ticks go counter-clockwise from 11° in 10° steps, with Y negated since screen Y grows
    /// downward. Example: left tick 0 at 11° has its outer point at (100·cos 11° + 110, -100·sin
    /// 11° + 110) ≈ (208.2, 90.9).
    /// </summary>
    private void CreateLines()
    {
        for (int i = 0; i < LinesL.Length; i++)
        {
            var theta = 10.0 * i + 11;
            var angle = Math.PI * theta / 180;
            LinesL[i] = new LineShape(
                _outerRadius * Math.Cos(angle) + _center,
                -_outerRadius * Math.Sin(angle) + _center,
                _innerRadius * Math.Cos(angle) + _center,
                -_innerRadius * Math.Sin(angle) + _center);
            if (i <= LeftRelease || i > LeftFullStroke)
            {
                LinesL[i].Stroke = (Brush)Application.Current.Resources[StringResources.LookupString(59691)];
                continue;
            }
            LinesL[i].Stroke = (Brush)Application.Current.Resources[StringResources.LookupString(61145)];
        }

        // Right ticks start at -14° and do not negate Y, so they run the other way around the
        // center.
        for (int i = 0; i < LinesR.Length; i++)
        {
            var theta = 10.0 * i - 14;
            var angle = Math.PI * theta / 180;
            LinesR[i] = new LineShape(
                _outerRadius * Math.Cos(angle) + _center,
                _outerRadius * Math.Sin(angle) + _center,
                _innerRadius * Math.Cos(angle) + _center,
                _innerRadius * Math.Sin(angle) + _center);
            if (i <= RightRelease || i > RightFullStroke)
            {
                LinesR[i].Stroke = (Brush)Application.Current.Resources[StringResources.LookupString(59691)];
                continue;
            }
            LinesR[i].Stroke = (Brush)Application.Current.Resources[StringResources.LookupString(61145)];
        }
    }

    /// <summary>
    /// Runs on every level change and every trigger callback. The result of
    /// Misc_CommonLib.GetPS5Utility is compared with each tick index. Ticks below it get inner
    /// radius 80 instead of 88, so they are drawn 20 px long instead of 12 px.
    /// </summary>
    private void UpdateLines()
    {
        int leftPosition = Misc_CommonLib.GetPS5Utility(Controller.LeftTriggerPosition);
        for (int i = 0; i < LinesL.Length; i++)
        {
            double innerRadius = i < leftPosition ? _pressedInnerRadius : _innerRadius;
            var theta = 10.0 * i + 11;
            var angle = Math.PI * theta / 180;
            LinesL[i].X1 = _outerRadius * Math.Cos(angle) + _center;
            LinesL[i].Y1 = -_outerRadius * Math.Sin(angle) + _center;
            LinesL[i].X2 = innerRadius * Math.Cos(angle) + _center;
            LinesL[i].Y2 = -innerRadius * Math.Sin(angle) + _center;
            // The range test comes first, so a tick outside release..full stroke keeps the
            // out-of-range brush even when pressed, though its length still follows the position.
            // Example: with release 5, full stroke 30 and position 10, tick 3 is long with the
            // out-of-range brush. Tick 7 is long with the pressed brush, and tick 20 is short with
            // the unpressed brush.
            if (i < LeftRelease || i > LeftFullStroke)
            {
                LinesL[i].Stroke = (Brush)Application.Current.Resources[StringResources.LookupString(62544)];
                continue;
            }
            if (i < leftPosition)
            {
                LinesL[i].Stroke = (Brush)Application.Current.Resources[StringResources.LookupString(62844)];
            }
            else
            {
                LinesL[i].Stroke = (Brush)Application.Current.Resources[StringResources.LookupString(63918)];
            }
        }

        // The same pass for the right side, using its own angles.
        int rightPosition = Misc_CommonLib.GetPS5Utility(Controller.RightTriggerPosition);
        for (int i = 0; i < LinesR.Length; i++)
        {
            double innerRadius = i < rightPosition ? _pressedInnerRadius : _innerRadius;
            var theta = 10.0 * i - 14;
            var angle = Math.PI * theta / 180;
            LinesR[i].X1 = _outerRadius * Math.Cos(angle) + _center;
            LinesR[i].Y1 = _outerRadius * Math.Sin(angle) + _center;
            LinesR[i].X2 = innerRadius * Math.Cos(angle) + _center;
            LinesR[i].Y2 = innerRadius * Math.Sin(angle) + _center;
            if (i < RightRelease || i > RightFullStroke)
            {
                LinesR[i].Stroke = (Brush)Application.Current.Resources[StringResources.LookupString(62544)];
                continue;
            }
            if (i < rightPosition)
            {
                LinesR[i].Stroke = (Brush)Application.Current.Resources[StringResources.LookupString(62844)];
            }
            else
            {
                LinesR[i].Stroke = (Brush)Application.Current.Resources[StringResources.LookupString(63918)];
            }
        }
    }

    /// <summary>
    /// Reads and writes the owner's private fields, which a nested class is allowed to do.
    /// </summary>
    internal sealed class SettingsUpdater
    {
        public TriggerDeadzoneViewModel owner;
        public ProfileSlotEditor editor;

        internal void OnLeftTriggerChanged(BluetoothController controller)
        {
            // The left image is picked only while linked and only on a press from rest, where the
            // last value is 0 and the new value is above it. The last value and the ticks update
            // on every call.
            if (owner.IsApplySameSetting
                && owner._lastLeftTrigger == 0
                && owner._lastLeftTrigger < controller.LeftTriggerPosition)
            {
                owner._isLeftTriggerActive = true;
                owner.OnPropertyChanged(StringResources.LookupString(28962));
                owner.OnPropertyChanged(StringResources.LookupString(28990));
            }
            owner._lastLeftTrigger = controller.LeftTriggerPosition;
            owner.Redraw();
        }

        /// <summary>
        /// Mirror of OnLeftTriggerChanged for the right trigger. A right press from rest clears the
        /// image flag.
        /// </summary>
        internal void OnRightTriggerChanged(BluetoothController controller)
        {
            if (owner.IsApplySameSetting
                && owner._lastRightTrigger == 0
                && owner._lastRightTrigger < controller.RightTriggerPosition)
            {
                owner._isLeftTriggerActive = false;
                owner.OnPropertyChanged(StringResources.LookupString(30287));
                owner.OnPropertyChanged(StringResources.LookupString(30319));
            }
            owner._lastRightTrigger = controller.RightTriggerPosition;
            owner.Redraw();
        }

        internal void ApplyChanges()
        {
            // The five edited values are copied into the profile before its Data is written, so
            // the device receives the edited levels.
            owner.Profile.TriggerFullStrokeDeadbandLeft = owner.LeftFullStroke;
            owner.Profile.TriggerReleaseDeadbandLeft = owner.LeftRelease;
            owner.Profile.TriggerFullStrokeDeadbandRight = owner.RightFullStroke;
            owner.Profile.TriggerReleaseDeadbandRight = owner.RightRelease;
            owner.Profile.IsTriggerDeadbandSetSameSetting = owner.IsApplySameSetting;
            int result = owner.Controller.WriteProfile(owner.Profile.Data);

            // A result of 0 means success. Any other value is used as a key into
            // ErrorDictionary.
            if (result == 0)
            {
                owner.IsSavedInfoBarOpen = true;
                // The default slot is written to the device but is not passed to the profile
                // applier.
                if (!editor.IsDefault)
                {
                    // Slot is 1-based, so slot 1 reads Profiles[0].
                    owner.profileApplier.ApplyProfile(
                        ProfileApplier.ProfileSource.Device,
                        editor.Controller.Profiles[(int)editor.Slot - 1].Data,
                        editor.Slot);
                }
            }
            else
            {
                // On failure the edits are dropped by replacing Profile with the controller's
                // entry for this slot.
                owner.Profile = owner.Controller.Profiles[(int)owner.Editor.Slot - 1];

                // Reports the failure through the switch handler, with the error code formatted by
                // a format string from the string table. The dialog then takes its message from
                // ErrorDictionary, keyed by the same code.
                SwitchProfileHandler.SwitchProfileTexts texts = default;
                texts.DialogTitle = StringResources.LookupString(30245);
                texts.DialogMessage = "";
                texts.ProfileNameFrom = result.ToString(StringResources.LookupString(30154));
                texts.ProfileNameTo = LocalizedStrings.GetString(StringResources.LookupString(30152));
                owner.switchProfileHandler.Report(texts);

                var dialog = new CommonErrorDialog(ErrorDictionary[result], LocalizedStrings.GetString(StringResources.LookupString(30152)));
                dialog.XamlRoot = App.MainWindow.Content.XamlRoot;
                dialog.CloseButtonText = LocalizedStrings.GetString(StringResources.LookupString(30207));
                // Not awaited, so the method returns while the dialog is still open.
                _ = dialog.ShowAsync();
            }
            // Raised on both the success and failure paths.
            owner.OnPropertyChanged(StringResources.LookupString(30093));
        }
    }
}
