using Microsoft.UI.Xaml;

internal partial class AccessoriesDialogPresenter : CustomProfileBase
{
    #region Infomation
    /// <summary>
    /// The left stick gets the focus opacity (index 4) only when the stick and L3 are both enabled,
    /// L3 keeps its default icon and the sticks are not swapped. In every other case it gets the
    /// dimmed value (index 2).
    /// </summary>
    public double OpacityFocusLStick
    {
        get
        {
            if (!DisabledButtons.HasFlag(ButtonMask.LeftStick) && ButtonMapL3 == DeviceIcons.L3)
            {
                if (!DisabledButtons.HasFlag(ButtonMask.L3))
                {
                    if (!IsEnabledStickLeftRightSwapping)
                    {
                        return ArrayStore.GetDouble(4);
                    }
                }
            }
            return ArrayStore.GetDouble(2);
        }
    }

    /// <summary>
    /// Mirrors OpacityFocusLStick for the right stick, using R3 and its default icon DeviceIcons.R3.
    /// </summary>
    public double OpacityFocusRStick
    {
        get
        {
            if (!DisabledButtons.HasFlag(ButtonMask.RightStick) && ButtonMapR3 == DeviceIcons.R3)
            {
                if (!DisabledButtons.HasFlag(ButtonMask.R3))
                {
                    if (!IsEnabledStickLeftRightSwapping)
                    {
                        return ArrayStore.GetDouble(4);
                    }
                }
            }
            return ArrayStore.GetDouble(2);
        }
    }

    /// <summary>
    /// The touch pad is one area with two flags. Disabling either half dims the whole pad.
    /// </summary>
    public double OpacityFocusTouchPad
    {
        get
        {
            if (!DisabledButtons.HasFlag(ButtonMask.TouchPadLeft))
            {
                if (!DisabledButtons.HasFlag(ButtonMask.TouchPadRight))
                {
                    return ArrayStore.GetDouble(4);
                }
            }
            return ArrayStore.GetDouble(2);
        }
    }

    public double OpacityFocusOptions
    {
        get
        {
            if (!DisabledButtons.HasFlag(ButtonMask.Options))
            {
                return ArrayStore.GetDouble(4);
            }
            return ArrayStore.GetDouble(2);
        }
    }

    public double OpacityFocusCreate
    {
        get
        {
            if (!DisabledButtons.HasFlag(ButtonMask.Create))
            {
                return ArrayStore.GetDouble(4);
            }
            return ArrayStore.GetDouble(2);
        }
    }

    public double OpacityFocusPs
    {
        get
        {
            if (!DisabledButtons.HasFlag(ButtonMask.Ps))
            {
                return ArrayStore.GetDouble(4);
            }
            return ArrayStore.GetDouble(2);
        }
    }

    public double OpacityFocusRearLeft
    {
        get
        {
            // Unlike the stick and touch pad getters, this one uses OR. A disabled rear-left
            // button or the DeviceIcons.RearLeft icon each gives the focus value on its own.
            if (DisabledButtons.HasFlag(ButtonMask.RearLeft)
                || ButtonMapRearLeft == DeviceIcons.RearLeft)
            {
                return ArrayStore.GetDouble(4);
            }
            return ArrayStore.GetDouble(2);
        }
    }

    public double OpacityFocusRearRight
    {
        get
        {
            // Same OR rule as rear left, with DeviceIcons.RearRight as the matching icon.
            if (DisabledButtons.HasFlag(ButtonMask.RearRight)
                || ButtonMapRearRight == DeviceIcons.RearRight)
            {
                return ArrayStore.GetDouble(4);
            }
            return ArrayStore.GetDouble(2);
        }
    }

    /// <summary>
    /// These comparisons define the factory layout. For example, Cross must hold DeviceIcons.Cross and L2 must
    /// hold DeviceIcons.L2. Any single difference makes the profile count as customised, which also enables
    /// Reset.
    /// </summary>
    public bool IsCustomedButtonAssignmentFromDefault
    {
        get
        {
            if (ButtonMapUp != DeviceIcons.Up) return true;
            if (ButtonMapLeft != DeviceIcons.Left) return true;
            if (ButtonMapDown != DeviceIcons.Down) return true;
            if (ButtonMapRight != DeviceIcons.Right) return true;
            if (ButtonMapCircle != DeviceIcons.Circle) return true;
            if (ButtonMapCross != DeviceIcons.Cross) return true;
            if (ButtonMapSquare != DeviceIcons.Square) return true;
            if (ButtonMapTriangle != DeviceIcons.Triangle) return true;
            if (ButtonMapL1 != DeviceIcons.L1) return true;
            if (ButtonMapL2 != DeviceIcons.L2) return true;
            if (ButtonMapL3 != DeviceIcons.L3) return true;
            if (ButtonMapR1 != DeviceIcons.R1) return true;
            if (ButtonMapR2 != DeviceIcons.R2) return true;
            if (ButtonMapR3 != DeviceIcons.R3) return true;
            // Both rear buttons share the same default icon, DeviceIcons.Disabled, so their matching each other
            // is not by itself a change.
            if (ButtonMapRearLeft != DeviceIcons.Disabled) return true;
            if (ButtonMapRearRight != DeviceIcons.Disabled) return true;
            // Swapped sticks count as a change from default, even when every icon matches.
            if (IsEnabledStickLeftRightSwapping) return true;
            // Any disabled button, whatever its icons, also counts as a change.
            if (DisabledButtons != ButtonMask.None) return true;
            return false;
        }
    }
    /// <summary>
    /// The comparisons below are lifted nullable comparisons. When Profile is null, the right
    /// side is null and never equals a non-null icon, so the first check returns true.
    /// </summary>
    public override bool IsCustomedFromDevice
    {
        get
        {
            if (ButtonMapUp != Profile?.ButtonMapUp) return true;
            if (ButtonMapLeft != Profile?.ButtonMapLeft) return true;
            if (ButtonMapDown != Profile?.ButtonMapDown) return true;
            if (ButtonMapRight != Profile?.ButtonMapRight) return true;
            if (ButtonMapCircle != Profile?.ButtonMapCircle) return true;
            if (ButtonMapCross != Profile?.ButtonMapCross) return true;
            if (ButtonMapSquare != Profile?.ButtonMapSquare) return true;
            if (ButtonMapTriangle != Profile?.ButtonMapTriangle) return true;
            if (ButtonMapL1 != Profile?.ButtonMapL1) return true;
            if (ButtonMapL2 != Profile?.ButtonMapL2) return true;
            if (ButtonMapL3 != Profile?.ButtonMapL3) return true;
            if (ButtonMapR1 != Profile?.ButtonMapR1) return true;
            if (ButtonMapR2 != Profile?.ButtonMapR2) return true;
            if (ButtonMapR3 != Profile?.ButtonMapR3) return true;
            if (ButtonMapRearLeft != Profile?.ButtonMapRearLeft) return true;
            if (ButtonMapRearRight != Profile?.ButtonMapRearRight) return true;
            // These two checks read the backing fields instead of the properties, so any logic
            // inside the property getters is skipped here. The page's mask holds no swap bit (it
            // has its own switch), so the profile's is compared without it.
            if (disabledButtons != (Profile?.DisabledButtons & ~ButtonMask.StickLeftRightSwap)) return true;
            if (isEnabledStickLeftRightSwapping != Profile?.IsEnabledStickLeftRightSwapping) return true;
            return false;
        }
    }
    #endregion Infomation

    #region Trigger: Visibility
    /// <summary>
    /// Assignment is only applicable when DeviceIcons.Cross and DeviceIcons.Circle each appear on at least one button. These
    /// are the Cross and Circle defaults. A layout that drops either one cannot be applied.
    /// </summary>
    public bool IsApplicableButtonAssignment
    {
        get
        {
            // Every slot is scanned, so Cross may sit on any physical button, including a rear
            // button.
            var isContainsCross = false;
            if (ButtonMapUp == DeviceIcons.Cross) isContainsCross = true;
            if (ButtonMapLeft == DeviceIcons.Cross) isContainsCross = true;
            if (ButtonMapDown == DeviceIcons.Cross) isContainsCross = true;
            if (ButtonMapRight == DeviceIcons.Cross) isContainsCross = true;
            if (ButtonMapCircle == DeviceIcons.Cross) isContainsCross = true;
            if (ButtonMapCross == DeviceIcons.Cross) isContainsCross = true;
            if (ButtonMapSquare == DeviceIcons.Cross) isContainsCross = true;
            if (ButtonMapTriangle == DeviceIcons.Cross) isContainsCross = true;
            if (ButtonMapL1 == DeviceIcons.Cross) isContainsCross = true;
            if (ButtonMapL2 == DeviceIcons.Cross) isContainsCross = true;
            if (ButtonMapL3 == DeviceIcons.Cross) isContainsCross = true;
            if (ButtonMapR1 == DeviceIcons.Cross) isContainsCross = true;
            if (ButtonMapR2 == DeviceIcons.Cross) isContainsCross = true;
            if (ButtonMapR3 == DeviceIcons.Cross) isContainsCross = true;
            if (ButtonMapRearLeft == DeviceIcons.Cross) isContainsCross = true;
            if (ButtonMapRearRight == DeviceIcons.Cross) isContainsCross = true;

            var isContainsCircle = false;
            if (ButtonMapUp == DeviceIcons.Circle) isContainsCircle = true;
            if (ButtonMapLeft == DeviceIcons.Circle) isContainsCircle = true;
            if (ButtonMapDown == DeviceIcons.Circle) isContainsCircle = true;
            if (ButtonMapRight == DeviceIcons.Circle) isContainsCircle = true;
            if (ButtonMapCircle == DeviceIcons.Circle) isContainsCircle = true;
            if (ButtonMapCross == DeviceIcons.Circle) isContainsCircle = true;
            if (ButtonMapSquare == DeviceIcons.Circle) isContainsCircle = true;
            if (ButtonMapTriangle == DeviceIcons.Circle) isContainsCircle = true;
            if (ButtonMapL1 == DeviceIcons.Circle) isContainsCircle = true;
            if (ButtonMapL2 == DeviceIcons.Circle) isContainsCircle = true;
            if (ButtonMapL3 == DeviceIcons.Circle) isContainsCircle = true;
            if (ButtonMapR1 == DeviceIcons.Circle) isContainsCircle = true;
            if (ButtonMapR2 == DeviceIcons.Circle) isContainsCircle = true;
            if (ButtonMapR3 == DeviceIcons.Circle) isContainsCircle = true;
            if (ButtonMapRearLeft == DeviceIcons.Circle) isContainsCircle = true;
            if (ButtonMapRearRight == DeviceIcons.Circle) isContainsCircle = true;

            // Uses the non-short-circuit AND on two flags that are already computed. Both scans
            // always run, whatever the result.
            return isContainsCross & isContainsCircle;
        }
    }
    #endregion Trigger: Visibility

    /// <summary>
    /// Gets a value indicating whether is enabled reset button.
    /// </summary>
    public bool IsEnabledResetButton => IsCustomedButtonAssignmentFromDefault;

    /// <summary>
    /// Gets a value indicating whether is enabled apply button.
    /// </summary>
    public bool IsEnabledApplyButton
    {
        get
        {
            if (IsApplicableButtonAssignment)
            {
                // IsCustomedFromDevice is only consulted once the Cross and Circle rule passes. If
                // that rule fails, Apply stays disabled whatever it would say.
                return IsCustomedFromDevice;
            }
            return false;
        }
    }

    /// <summary>
    /// Gets a value indicating whether is open tooltip need assign.
    /// </summary>
    public bool IsOpenTooltipNeedAssign => !IsApplicableButtonAssignment;

    /// <summary>
    /// Gets a value indicating whether is multiple assigned l2.
    /// </summary>
    public bool IsMultipleAssignedL2
    {
        get
        {
            // The count includes the L2 slot itself. With L2 at its default, one more button
            // holding DeviceIcons.L2 is enough to reach 2.
            var count = 0;
            if (ButtonMapUp == DeviceIcons.L2) count++;
            if (ButtonMapLeft == DeviceIcons.L2) count++;
            if (ButtonMapDown == DeviceIcons.L2) count++;
            if (ButtonMapRight == DeviceIcons.L2) count++;
            if (ButtonMapCircle == DeviceIcons.L2) count++;
            if (ButtonMapCross == DeviceIcons.L2) count++;
            if (ButtonMapSquare == DeviceIcons.L2) count++;
            if (ButtonMapTriangle == DeviceIcons.L2) count++;
            if (ButtonMapL1 == DeviceIcons.L2) count++;
            if (ButtonMapL2 == DeviceIcons.L2) count++;
            if (ButtonMapL3 == DeviceIcons.L2) count++;
            if (ButtonMapR1 == DeviceIcons.L2) count++;
            if (ButtonMapR2 == DeviceIcons.L2) count++;
            if (ButtonMapR3 == DeviceIcons.L2) count++;
            if (ButtonMapRearLeft == DeviceIcons.L2) count++;
            if (ButtonMapRearRight == DeviceIcons.L2) count++;

            // A threshold of 2 means a single assignment anywhere is fine. Zero, meaning L2 was
            // moved away entirely, is not reported here and is handled by the disabled-assigned
            // check instead.
            return count >= 2;
        }
    }

    /// <summary>
    /// Gets a value indicating whether is multiple assigned r2.
    /// </summary>
    public bool IsMultipleAssignedR2
    {
        get
        {
            // Same counting rule as L2, using DeviceIcons.R2, the R2 default.
            var count = 0;
            if (ButtonMapUp == DeviceIcons.R2) count++;
            if (ButtonMapLeft == DeviceIcons.R2) count++;
            if (ButtonMapDown == DeviceIcons.R2) count++;
            if (ButtonMapRight == DeviceIcons.R2) count++;
            if (ButtonMapCircle == DeviceIcons.R2) count++;
            if (ButtonMapCross == DeviceIcons.R2) count++;
            if (ButtonMapSquare == DeviceIcons.R2) count++;
            if (ButtonMapTriangle == DeviceIcons.R2) count++;
            if (ButtonMapL1 == DeviceIcons.R2) count++;
            if (ButtonMapL2 == DeviceIcons.R2) count++;
            if (ButtonMapL3 == DeviceIcons.R2) count++;
            if (ButtonMapR1 == DeviceIcons.R2) count++;
            if (ButtonMapR2 == DeviceIcons.R2) count++;
            if (ButtonMapR3 == DeviceIcons.R2) count++;
            if (ButtonMapRearLeft == DeviceIcons.R2) count++;
            if (ButtonMapRearRight == DeviceIcons.R2) count++;

            return count >= 2;
        }
    }

    #region Trigger: Visibility

    /// <summary>
    /// Gets a value indicating whether is multiple assigned.
    /// </summary>
    public Visibility VisibilityInfoTriggerOffMultipleAssigned
    {
        get
        {
            // The banner shows when either trigger is duplicated. The text below picks the
            // matching message.
            if (IsMultipleAssignedL2) return Visibility.Visible;
            if (IsMultipleAssignedR2) return Visibility.Visible;
            return Visibility.Collapsed;
        }
    }
    /// <summary>
    /// Gets the text of info trigger off multiple assigned.
    /// </summary>
    public string InfoTriggerOffMultipleAssigned
    {
        get
        {
            // The combined case must be tested first. Otherwise the L2-only or R2-only message
            // would win when both are duplicated.
            if (IsMultipleAssignedL2
                && IsMultipleAssignedR2)
                return LocalizedStrings.GetString("PS5_BTN_Assign_-_The_shortcut");
            if (IsMultipleAssignedL2)
                return LocalizedStrings.GetString("PS5_BTN_Assign_-_The_shortcut_L2");
            if (IsMultipleAssignedR2)
                return LocalizedStrings.GetString("PS5_BTN_Assign_-_The_shortcut_R2");
            // Only reached when neither trigger is duplicated, which is also when the banner above
            // is collapsed.
            return string.Empty;
        }
    }

    /// <summary>
    /// Gets a value indicating whether is disabled assigned.
    /// </summary>
    public Visibility VisibilityInfoTriggerOffDisabledAssigned
    {
        get
        {
            // The banner is hidden only when both triggers keep their default icons. Moving either
            // one shows it.
            if (ButtonMapL2 == DeviceIcons.L2
                && ButtonMapR2 == DeviceIcons.R2)
                return Visibility.Collapsed;
            return Visibility.Visible;
        }
    }

    /// <summary>
    /// Gets the text of info visibility is disabled assigned.
    /// </summary>
    public string InfoTriggerOffDisabledAssigned
    {
        get
        {
            // As with the multiple-assigned text, the both-moved case comes first so the
            // single-trigger messages do not hide it.
            if (ButtonMapL2 != DeviceIcons.L2
                && ButtonMapR2 != DeviceIcons.R2)
                return LocalizedStrings.GetString("PS5_BTN_Assign_NG_-_shortcut_REST");
            if (ButtonMapL2 != DeviceIcons.L2)
                return LocalizedStrings.GetString("PS5_BTN_Assign_NG_-_shortcut_REST_L2");
            if (ButtonMapR2 != DeviceIcons.R2)
                return LocalizedStrings.GetString("PS5_BTN_Assign_NG_-_shortcut_REST_R2");
            // Reached only when both triggers are at default, the same condition that collapses
            // this banner.
            return string.Empty;
        }
    }

    /// <summary>
    /// Gets the text of info visibility shortcut button customized
    /// </summary>
    public Visibility VisibilityInfoShortcutButtonCustomized
    {
        get
        {
            // Only the four face buttons are checked here. Changes to the D-pad, shoulders or rear
            // buttons do not show this notice.
            if (ButtonMapCircle != DeviceIcons.Circle) return Visibility.Visible;
            if (ButtonMapCross != DeviceIcons.Cross) return Visibility.Visible;
            if (ButtonMapSquare != DeviceIcons.Square) return Visibility.Visible;
            if (ButtonMapTriangle != DeviceIcons.Triangle) return Visibility.Visible;
            return Visibility.Collapsed;
        }
    }
    #endregion Trigger: Visibility

    #region FlyoutControl

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open l2.
    /// </summary>
    public bool IsFlyoutOpenL2
    {
        get => flyoutOpenL2;
        set
        {
            // Besides the notification SetField raises, a second property name is always raised
            // here, even when the value did not change. This refreshes bindings that depend on
            // this flag, such as the dimmer. Every flyout setter below follows the same two-step
            // pattern.
            SetField(ref flyoutOpenL2, value, StringResources.LookupString(59612));
            OnPropertyChanged(StringResources.LookupString(59645));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open l1.
    /// </summary>
    public bool IsFlyoutOpenL1
    {
        get => flyoutOpenL1;
        set
        {
            SetField(ref flyoutOpenL1, value, StringResources.LookupString(45953));
            OnPropertyChanged(StringResources.LookupString(69484));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open create.
    /// </summary>
    public bool IsFlyoutOpenCreate
    {
        get => flyoutOpenCreate;
        set
        {
            SetField(ref flyoutOpenCreate, value, StringResources.LookupString(69499));
            OnPropertyChanged(StringResources.LookupString(69424));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open up.
    /// </summary>
    public bool IsFlyoutOpenUp
    {
        get => flyoutOpenUp;
        set
        {
            SetField(ref flyoutOpenUp, value, StringResources.LookupString(69608));
            OnPropertyChanged(StringResources.LookupString(68898));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open left.
    /// </summary>
    public bool IsFlyoutOpenLeft
    {
        get => flyoutOpenLeft;
        set
        {
            SetField(ref flyoutOpenLeft, value, StringResources.LookupString(68913));
            OnPropertyChanged(StringResources.LookupString(69056));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open down.
    /// </summary>
    public bool IsFlyoutOpenDown
    {
        get => flyoutOpenDown;
        set
        {
            SetField(ref flyoutOpenDown, value, StringResources.LookupString(69087));
            OnPropertyChanged(StringResources.LookupString(69102));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open right.
    /// </summary>
    public bool IsFlyoutOpenRight
    {
        get => flyoutOpenRight;
        set
        {
            SetField(ref flyoutOpenRight, value, StringResources.LookupString(69117));
            OnPropertyChanged(StringResources.LookupString(69003));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open l3 stick.
    /// </summary>
    public bool IsFlyoutOpenL3Stick
    {
        get => flyoutOpenL3Stick;
        set
        {
            SetField(ref flyoutOpenL3Stick, value, StringResources.LookupString(69018));
            OnPropertyChanged(StringResources.LookupString(69046));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open touch pad.
    /// </summary>
    public bool IsFlyoutOpenTouchPad
    {
        get => flyoutOpenTouchPad;
        set
        {
            SetField(ref flyoutOpenTouchPad, value, StringResources.LookupString(70213));
            OnPropertyChanged(StringResources.LookupString(70224));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open ps.
    /// </summary>
    public bool IsFlyoutOpenPs
    {
        get => flyoutOpenPs;
        set
        {
            SetField(ref flyoutOpenPs, value, StringResources.LookupString(70255));
            OnPropertyChanged(StringResources.LookupString(70256));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open r2.
    /// </summary>
    public bool IsFlyoutOpenR2
    {
        get => flyoutOpenR2;
        set
        {
            SetField(ref flyoutOpenR2, value, StringResources.LookupString(70159));
            OnPropertyChanged(StringResources.LookupString(70160));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open r1.
    /// </summary>
    public bool IsFlyoutOpenR1
    {
        get => flyoutOpenR1;
        set
        {
            SetField(ref flyoutOpenR1, value, StringResources.LookupString(70191));
            OnPropertyChanged(StringResources.LookupString(70192));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open options.
    /// </summary>
    public bool IsFlyoutOpenOptions
    {
        get => flyoutOpenOptions;
        set
        {
            SetField(ref flyoutOpenOptions, value, StringResources.LookupString(70351));
            OnPropertyChanged(StringResources.LookupString(70363));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open triangle.
    /// </summary>
    public bool IsFlyoutOpenTriangle
    {
        get => flyoutOpenTriangle;
        set
        {
            SetField(ref flyoutOpenTriangle, value, StringResources.LookupString(70378));
            OnPropertyChanged(StringResources.LookupString(70277));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open circle.
    /// </summary>
    public bool IsFlyoutOpenCircle
    {
        get => flyoutOpenCircle;
        set
        {
            SetField(ref flyoutOpenCircle, value, StringResources.LookupString(70292));
            OnPropertyChanged(StringResources.LookupString(70305));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open cross.
    /// </summary>
    public bool IsFlyoutOpenCross
    {
        get => flyoutOpenCross;
        set
        {
            SetField(ref flyoutOpenCross, value, StringResources.LookupString(70320));
            OnPropertyChanged(StringResources.LookupString(70478));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open square.
    /// </summary>
    public bool IsFlyoutOpenSquare
    {
        get => flyoutOpenSquare;
        set
        {
            SetField(ref flyoutOpenSquare, value, StringResources.LookupString(70493));
            OnPropertyChanged(StringResources.LookupString(70506));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open r3 stick.
    /// </summary>
    public bool IsFlyoutOpenR3Stick
    {
        get => flyoutOpenR3Stick;
        set
        {
            SetField(ref flyoutOpenR3Stick, value, StringResources.LookupString(70521));
            OnPropertyChanged(StringResources.LookupString(70421));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open rear left.
    /// </summary>
    public bool IsFlyoutOpenRearLeft
    {
        get => flyoutOpenRearLeft;
        set
        {
            SetField(ref flyoutOpenRearLeft, value, StringResources.LookupString(70436));
            OnPropertyChanged(StringResources.LookupString(70463));
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether is flyout open rear right.
    /// </summary>
    public bool IsFlyoutOpenRearRight
    {
        get => flyoutOpenRearRight;
        set
        {
            SetField(ref flyoutOpenRearRight, value, StringResources.LookupString(70633));
            OnPropertyChanged(StringResources.LookupString(70552));
        }
    }

    #endregion FlyoutControl

    #region TooltipControl

    /// <summary>
    /// The tooltip shown when Cross or Circle is missing. It is paired with
    /// IsOpenTooltipNeedAssign.
    /// </summary>
    public string TooltipNeedToAssignCircleCross => LocalizedStrings.GetString("PS5_BTN_Assign_Alert01_需要1");

    /// <summary>
    /// Gets the text of visibility dimmer
    /// </summary>
    public Visibility VisibilityDimmer
    {
        // The dimmer shows while any single picker flyout is open. Adding a new flyout means
        // adding it both here and to the setter notifications, or the dimmer will not update.
        get
        {
            if (IsFlyoutOpenL2) return Visibility.Visible;
            if (IsFlyoutOpenL1) return Visibility.Visible;
            if (IsFlyoutOpenCreate) return Visibility.Visible;
            if (IsFlyoutOpenUp) return Visibility.Visible;
            if (IsFlyoutOpenLeft) return Visibility.Visible;
            if (IsFlyoutOpenDown) return Visibility.Visible;
            if (IsFlyoutOpenRight) return Visibility.Visible;
            if (IsFlyoutOpenL3Stick) return Visibility.Visible;
            if (IsFlyoutOpenTouchPad) return Visibility.Visible;
            if (IsFlyoutOpenPs) return Visibility.Visible;
            if (IsFlyoutOpenR2) return Visibility.Visible;
            if (IsFlyoutOpenR1) return Visibility.Visible;
            if (IsFlyoutOpenOptions) return Visibility.Visible;
            if (IsFlyoutOpenTriangle) return Visibility.Visible;
            if (IsFlyoutOpenCircle) return Visibility.Visible;
            if (IsFlyoutOpenCross) return Visibility.Visible;
            if (IsFlyoutOpenSquare) return Visibility.Visible;
            if (IsFlyoutOpenR3Stick) return Visibility.Visible;
            if (IsFlyoutOpenRearLeft) return Visibility.Visible;
            if (IsFlyoutOpenRearRight) return Visibility.Visible;
            return Visibility.Collapsed;
        }
    }
    #endregion TooltipControl

    #region Reset
    /// <summary>
    /// The command instances are held in fields, so a binding always gets the same object on every
    /// read.
    /// </summary>
    public RelayCommand Reset => resetCommand;
    #endregion Reset

    #region SetL2
    public RelayCommand SetL2 => setL2Command;
    #endregion SetL2
    #region SetL1
    public RelayCommand SetL1 => setL1Command;
    #endregion SetL1
    #region SetUp
    public RelayCommand SetUp => setUpCommand;
    #endregion SetUp
    #region SetLeft
    public RelayCommand SetLeft => setLeftCommand;
    #endregion SetLeft
    #region SetDown
    public RelayCommand SetDown => setDownCommand;
    #endregion SetDown
}
