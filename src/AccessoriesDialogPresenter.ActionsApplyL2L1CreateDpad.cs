/*
 * Edits a controller profile's button mapping through dialog actions that all work on the Owner
 * presenter's state. Each per-button setter takes a selected DeviceIcon and stores it in the
 * matching ButtonMap property. It then sets or clears bits of the DisabledButtons mask, depending
 * on whether the icon is DeviceIcons.Disabled, raises change notifications and sets that button's
 * flyout flag. ApplyDialogState copies all of those Owner values into Owner.Profile and asks the
 * controller to write it. On success it shows the saved info bar and may record telemetry; on
 * failure it restores the stored profile and shows an error dialog.
 */
using System;

internal partial class AccessoriesDialogPresenter : CustomProfileBase
{
    internal sealed partial class DialogActions
    {
        /// <summary>
        /// Copies every button state into the profile, saves it and reports a failure.
        /// </summary>
        internal void ApplyDialogState()
        {
            // Each line re-reads the profile from Owner and writes one button's state into it. All
            // of these must run before WriteProfile below, which reads the same profile back for
            // saving.
            Owner.Profile.ButtonMapUp = Owner.ButtonMapUp;
            Owner.Profile.ButtonMapLeft = Owner.ButtonMapLeft;
            Owner.Profile.ButtonMapDown = Owner.ButtonMapDown;
            Owner.Profile.ButtonMapRight = Owner.ButtonMapRight;
            Owner.Profile.ButtonMapCircle = Owner.ButtonMapCircle;
            Owner.Profile.ButtonMapCross = Owner.ButtonMapCross;
            Owner.Profile.ButtonMapTriangle = Owner.ButtonMapTriangle;
            Owner.Profile.ButtonMapSquare = Owner.ButtonMapSquare;
            Owner.Profile.ButtonMapL1 = Owner.ButtonMapL1;
            Owner.Profile.ButtonMapL2 = Owner.ButtonMapL2;
            Owner.Profile.ButtonMapL3 = Owner.ButtonMapL3;
            Owner.Profile.ButtonMapR1 = Owner.ButtonMapR1;
            Owner.Profile.ButtonMapR2 = Owner.ButtonMapR2;
            Owner.Profile.ButtonMapR3 = Owner.ButtonMapR3;
            Owner.Profile.ButtonMapRearLeft = Owner.ButtonMapRearLeft;
            Owner.Profile.ButtonMapRearRight = Owner.ButtonMapRearRight;
            Owner.Profile.DisabledButtons = Owner.DisabledButtons;
            Owner.Profile.IsEnabledStickLeftRightSwapping = Owner.IsEnabledStickLeftRightSwapping;

            // WriteProfile receives the profile's Data only after every assignment above. Only an
            // exact zero result counts as success, and any other value is used as an error code
            // below.
            int result = Owner.Controller.WriteProfile(Owner.Profile.Data);
            if (result == 0)
            {
                // On success, the saved info bar's visibility comes from whether
                // ArrayStore.GetInt(1) is nonzero.
                Owner.IsSavedInfoBarOpen = ArrayStore.GetInt(1) != 0;
                // Telemetry is skipped for the default editor. Otherwise it receives a source cast
                // from ArrayStore.GetInt(0), the Data of the controller's stored profile at index
                // Slot minus ArrayStore.GetInt(1), and the slot itself.
                if (!Editor.IsDefault)
                {
                    Owner.ProfileTelemetry.ApplyProfile(
                        (ProfileApplier.ProfileSource)ArrayStore.GetInt(0),
                        Editor.Controller.Profiles[(int)Editor.Slot - ArrayStore.GetInt(1)].Data,
                        Editor.Slot);
                }
            }
            else
            {
                // On failure, Owner.Profile is replaced by the controller's stored profile at the
                // same slot-derived index. The values copied at the top are no longer in
                // Owner.Profile, although the Owner button properties still hold them.
                Owner.Profile = Owner.Controller.Profiles[(int)Owner.Editor.Slot - ArrayStore.GetInt(1)];

                var texts = default(SwitchProfileHandler.SwitchProfileTexts);
                // The error code is formatted into ProfileNameFrom with a format string from the
                // resources. ProfileNameTo gets a localized string that is reported and then
                // passed to the error dialog as well.
                texts.ProfileNameFrom = result.ToString(StringResources.LookupString(28703));
                texts.ProfileNameTo = LocalizedStrings.GetString(StringResources.LookupString(29689));
                texts.DialogTitle = StringResources.LookupString(29501);
                texts.DialogMessage = "";
                Owner.ErrorDialogTelemetry.Report(texts);

                // This assumes ErrorDictionary has an entry for every nonzero code WriteProfile
                // can return.
                NorraLix.View.CommonErrorDialog dialog = new(NorraLix.Model.Error.ErrorDictionary[result], texts.ProfileNameTo);
                dialog.XamlRoot = App.MainWindow.Content.XamlRoot;
                dialog.CloseButtonText = LocalizedStrings.GetString(StringResources.LookupString(28701));
                // The dialog task is discarded rather than awaited, so the method reaches the
                // notification below while the dialog is still open. Any exception from showing it
                // is not observed here.
                _ = dialog.ShowAsync().AsTask();
            }

            // Runs on both paths. By the common change-notification convention, an empty property
            // name asks bindings to refresh all properties, including the info bar and a possibly
            // replaced profile.
            Owner.OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Values that are not a DeviceIcon are ignored, and nothing changes. DeviceIcons.Disabled is matched by
        /// reference, so a different instance with the same content takes the clearing branch.
        /// </summary>
        internal void SetL2(object value)
        {
            if (value is DeviceIcon icon)
            {
                if (ReferenceEquals(icon, DeviceIcons.Disabled))
                {
                    // Choosing Disabled ORs this mask into DisabledButtons, which sets its bits
                    // and keeps every other bit as it was.
                    Owner.DisabledButtons = Owner.DisabledButtons | (ButtonMask)ArrayStore.GetInt(165);
                }
                else
                {
                    // Any other icon ANDs DisabledButtons with a second mask, which clears only
                    // the bits that are 0 in that mask; for example, 0110 AND 1011 gives 0010.
                    Owner.DisabledButtons = Owner.DisabledButtons & (ButtonMask)ArrayStore.GetInt(184);
                }
                // The mask is updated before the icon and the notifications, so anything reacting
                // to them sees both changes already in place.
                Owner.ButtonMapL2 = icon;
                // A named notification comes first, then the empty name refreshes everything,
                // including anything bound to DisabledButtons.
                Owner.OnPropertyChanged(StringResources.LookupString(28921));
                Owner.OnPropertyChanged(string.Empty);
                // The flyout flag is set last, from whether ArrayStore.GetInt(0) is nonzero, after
                // the new selection has been published.
                Owner.IsFlyoutOpenL2 = ArrayStore.GetInt(0) != 0;
            }
        }

        /// <summary>
        /// Same pattern as SetL2, with its own pair of masks and its own button.
        /// </summary>
        internal void SetL1(object value)
        {
            if (value is DeviceIcon icon)
            {
                if (ReferenceEquals(icon, DeviceIcons.Disabled))
                {
                    Owner.DisabledButtons = Owner.DisabledButtons | (ButtonMask)ArrayStore.GetInt(164);
                }
                else
                {
                    Owner.DisabledButtons = Owner.DisabledButtons & (ButtonMask)ArrayStore.GetInt(185);
                }
                Owner.ButtonMapL1 = icon;
                // Notifies a different resource-named property than SetL2, so each setter
                // refreshes its own binding before the global refresh.
                Owner.OnPropertyChanged(StringResources.LookupString(28846));
                Owner.OnPropertyChanged(string.Empty);
                Owner.IsFlyoutOpenL1 = ArrayStore.GetInt(0) != 0;
            }
        }

        /// <summary>
        /// Clears bits with one AND mask. The Disabled command sets bits with OR instead, and both
        /// then run the same follow-up through RaiseCreateOpacityChanged and IsFlyoutOpenCreate.
        /// </summary>
        internal void SetCreateEnabled()
        {
            // Unlike the icon setters, this takes no argument and makes no Disabled check; the AND
            // mask clears its zero bits in DisabledButtons and leaves the rest.
            Owner.DisabledButtons = Owner.DisabledButtons & (ButtonMask)ArrayStore.GetInt(186);
            Owner.OnPropertyChanged(StringResources.LookupString(29065));
            Owner.OnPropertyChanged(StringResources.LookupString(30299));
            // Runs after the two named notifications and before the global refresh, which is the
            // same order SetCreateDisabled uses.
            Owner.RaiseCreateOpacityChanged();
            Owner.OnPropertyChanged(string.Empty);
            Owner.IsFlyoutOpenCreate = ArrayStore.GetInt(0) != 0;
        }

        /// <summary>
        /// Counterpart of SetCreateEnabled: it ORs a mask into DisabledButtons to set bits instead
        /// of clearing them, and notifies two different property names before the shared opacity
        /// and flyout steps.
        /// </summary>
        internal void SetCreateDisabled()
        {
            Owner.DisabledButtons = Owner.DisabledButtons | (ButtonMask)ArrayStore.GetInt(52);
            Owner.OnPropertyChanged(StringResources.LookupString(30330));
            Owner.OnPropertyChanged(StringResources.LookupString(30430));
            Owner.RaiseCreateOpacityChanged();
            Owner.OnPropertyChanged(string.Empty);
            Owner.IsFlyoutOpenCreate = ArrayStore.GetInt(0) != 0;
        }

        /// <summary>
        /// Follows the SetL2 pattern for the Up button, with its own set and clear masks, its own
        /// notified property name and its own flyout flag.
        /// </summary>
        internal void SetUp(object value)
        {
            if (value is DeviceIcon icon)
            {
                if (ReferenceEquals(icon, DeviceIcons.Disabled))
                {
                    Owner.DisabledButtons = Owner.DisabledButtons | (ButtonMask)ArrayStore.GetInt(1);
                }
                else
                {
                    Owner.DisabledButtons = Owner.DisabledButtons & (ButtonMask)ArrayStore.GetInt(5);
                }
                Owner.ButtonMapUp = icon;
                Owner.OnPropertyChanged(StringResources.LookupString(30560));
                Owner.OnPropertyChanged(string.Empty);
                Owner.IsFlyoutOpenUp = ArrayStore.GetInt(0) != 0;
            }
        }

        /// <summary>
        /// Follows the SetL2 pattern for the Left button, with its own set and clear masks and its
        /// own flyout flag.
        /// </summary>
        internal void SetLeft(object value)
        {
            if (value is DeviceIcon icon)
            {
                if (ReferenceEquals(icon, DeviceIcons.Disabled))
                {
                    Owner.DisabledButtons = Owner.DisabledButtons | (ButtonMask)ArrayStore.GetInt(2);
                }
                else
                {
                    Owner.DisabledButtons = Owner.DisabledButtons & (ButtonMask)ArrayStore.GetInt(187);
                }
                Owner.ButtonMapLeft = icon;
                Owner.OnPropertyChanged(StringResources.LookupString(30624));
                Owner.OnPropertyChanged(string.Empty);
                Owner.IsFlyoutOpenLeft = ArrayStore.GetInt(0) != 0;
            }
        }

        /// <summary>
        /// Follows the SetL2 pattern for the Down button, with its own set and clear masks and its
        /// own flyout flag.
        /// </summary>
        internal void SetDown(object value)
        {
            if (value is DeviceIcon icon)
            {
                if (ReferenceEquals(icon, DeviceIcons.Disabled))
                {
                    Owner.DisabledButtons = Owner.DisabledButtons | (ButtonMask)ArrayStore.GetInt(4);
                }
                else
                {
                    Owner.DisabledButtons = Owner.DisabledButtons & (ButtonMask)ArrayStore.GetInt(188);
                }
                Owner.ButtonMapDown = icon;
                Owner.OnPropertyChanged(StringResources.LookupString(29814));
                Owner.OnPropertyChanged(string.Empty);
                Owner.IsFlyoutOpenDown = ArrayStore.GetInt(0) != 0;
            }
        }

        /// <summary>
        /// Follows the SetL2 pattern for the Right button, with its own set and clear masks and its
        /// own flyout flag.
        /// </summary>
        internal void SetRight(object value)
        {
            if (value is DeviceIcon icon)
            {
                if (ReferenceEquals(icon, DeviceIcons.Disabled))
                {
                    Owner.DisabledButtons = Owner.DisabledButtons | (ButtonMask)ArrayStore.GetInt(44);
                }
                else
                {
                    Owner.DisabledButtons = Owner.DisabledButtons & (ButtonMask)ArrayStore.GetInt(189);
                }
                Owner.ButtonMapRight = icon;
                Owner.OnPropertyChanged(StringResources.LookupString(29887));
                Owner.OnPropertyChanged(string.Empty);
                Owner.IsFlyoutOpenRight = ArrayStore.GetInt(0) != 0;
            }
        }
    }
}
