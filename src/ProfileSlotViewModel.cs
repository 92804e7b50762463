/*
 * Backs a page where the user picks one of three profile slots (circle, cross, square) and writes
 * the editor's profile into it. SelectedIndex drives the per-slot opacities and the complete
 * button. Indexes 0, 1 and 2 map to the controller's Profiles[3], [2] and [1] and to Slot.Circle,
 * Cross and Square. The Create command runs CompletionContext.RunCompletionAsync, which asks
 * before overwriting an occupied slot and then calls ActivateSlot. On success it reloads the
 * editor and shows a completion dialog; on failure it reports telemetry and shows an error dialog.
 * A subscription on the controller's ActiveSlot clears the selection when the chosen slot becomes
 * the active one.
 */
using System;
using System.Collections.Generic;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using NorraLix;
using NorraLix.View;
using NorraLix.View.EdgeCustomProfiles.Dialog;

internal class ProfileSlotViewModel : ProfileTopViewModelBase
{
	/// <summary>
	/// -1 means no slot is chosen; 0, 1 and 2 pick circle, cross and square.
	/// </summary>
	private int _selectedIndex;

	public SwitchProfileHandler ErrorDialogTelemetry;

	/// <summary>
	/// Full only for index 0; the cross and square properties follow the same pattern for indexes 1
	/// and 2.
	/// </summary>
	public double OpacityCircle => ((SelectedIndex != 0) ? OpacityUI.Low : OpacityUI.Full);

	public double OpacityCross => ((SelectedIndex == 1) ? OpacityUI.Full : OpacityUI.Low);

	public double OpacitySquare => ((SelectedIndex == 2) ? OpacityUI.Full : OpacityUI.Low);

	/// <summary>
	/// Full whenever the index is outside 0 to 2, for example -1 after ResetSelection, so exactly
	/// one of the four opacities is full at any index.
	/// </summary>
	public double OpacityNone => ((SelectedIndex == 0 || SelectedIndex == 1 || SelectedIndex == 2) ? OpacityUI.Low : OpacityUI.Full);

	public string ProfileNameTarget => Editor.CreatedProfileName;

	public int SelectedIndex
	{
		get
		{
			return _selectedIndex;
		}
		set
		{
			// The five notifications after SetField are raised on every set, even when the value
			// is unchanged, so properties derived from the index can be re-read by bindings.
			SetField(ref _selectedIndex, value, "SelectedIndex");
			OnPropertyChanged(StringResources.LookupString(27690));
			OnPropertyChanged(StringResources.LookupString(27851));
			OnPropertyChanged(StringResources.LookupString(27869));
			OnPropertyChanged(StringResources.LookupString(27887));
			OnPropertyChanged(StringResources.LookupString(27890));
		}
	}

	public string ProfileNameCircle
	{
		get
		{
			// Profiles is indexed in reverse of SelectedIndex, so the circle slot is entry 3. A
			// null entry means the slot is empty, and a localized placeholder is shown instead of
			// a name.
			if (Editor.Controller.Profiles[3] == null)
			{
				return LocalizedStrings.GetString("CreateProfileChoiceDialog_Slot_Empty");
			}
			return Editor.Controller.Profiles[3].ProfileName;
		}
	}

	public string ProfileNameCross
	{
		get
		{
			if (Editor.Controller.Profiles[2] == null)
			{
				return LocalizedStrings.GetString(StringResources.LookupString(30059));
			}
			return Editor.Controller.Profiles[2].ProfileName;
		}
	}

	public string ProfileNameSquare
	{
		get
		{
			if (Editor.Controller.Profiles[1] == null)
			{
				return LocalizedStrings.GetString(StringResources.LookupString(30072));
			}
			return Editor.Controller.Profiles[1].ProfileName;
		}
	}

	public string DisabledMessage => LocalizedStrings.GetString("CreateProfileChoiceDialog_Disabled.Message");

	public bool IsCompleteButtonEnabled
	{
		get
		{
			// Disabled when nothing is selected or when the chosen slot is already active, for
			// example index 1 while ActiveSlot is Cross.
			if (SelectedIndex == -1)
			{
				return false;
			}
			if (SelectedIndex == 0 && Editor.Controller.ActiveSlot == Slot.Circle)
			{
				return false;
			}
			if (SelectedIndex == 1 && Editor.Controller.ActiveSlot == Slot.Cross)
			{
				return false;
			}
			if (SelectedIndex == 2 && Editor.Controller.ActiveSlot == Slot.Square)
			{
				return false;
			}
			return true;
		}
	}

	public RelayCommand Back { get; }

	public RelayCommand Create { get; }

	public ProfileSlotViewModel(ProfileSlotEditor editor)
		: base(editor)
	{
		// The context holds both the view model and the editor, so the Create command and the
		// ActiveSlot callback share them.
		CompletionContext completion = new CompletionContext { owner = this, editor = editor };
		Back = new RelayCommand(editor.ShowCreatePage);
		Create = new RelayCommand(completion.RunCompletionAsync);
		ErrorDialogTelemetry = new SwitchProfileHandler();
		// Re-checks the selection every time the controller's ActiveSlot changes.
		BindingHelpers.WhenChanged(editor.Controller, c => c.ActiveSlot, new Action<BluetoothController>(completion.ResetSelection));
	}

	internal sealed class CompletionContext
	{
		public ProfileSlotViewModel owner;

		public ProfileSlotEditor editor;

		/// <summary>
		/// async void, so exceptions from ActivateSlot, Load or the dialogs are not observed by any
		/// caller; a declined overwrite simply returns without writing.
		/// </summary>
		internal async void RunCompletionAsync()
		{
			int result;
			// Any index other than 0 or 1, including -1, falls through to the square branch below.
			if (owner.SelectedIndex == 0)
			{
				if (editor.Controller.Profiles[3] != null)
				{
					ConfirmOverwriteProfile confirmOverwriteProfile = new ConfirmOverwriteProfile
					{
						XamlRoot = App.MainWindow.Content.XamlRoot,
						DataContext = editor.Controller.Profiles[3],
						PrimaryButtonText = LocalizedStrings.GetString("HubDialog_PrimaryButton"),
						SecondaryButtonText = LocalizedStrings.GetString("HubDialog_SecondaryButton")
					};
					// Closing the dialog or choosing the secondary button returns without
					// activating the slot.
					if (await confirmOverwriteProfile.ShowAsync() != ContentDialogResult.Primary)
					{
						return;
					}
				}
				result = editor.ActivateSlot(Slot.Circle);
			}
			else if (owner.SelectedIndex == 1)
			{
				if (editor.Controller.Profiles[2] != null)
				{
					ConfirmOverwriteProfile confirmOverwriteProfile2 = new ConfirmOverwriteProfile
					{
						XamlRoot = App.MainWindow.Content.XamlRoot,
						DataContext = editor.Controller.Profiles[2],
						PrimaryButtonText = LocalizedStrings.GetString("HubDialog_PrimaryButton"),
						SecondaryButtonText = LocalizedStrings.GetString("HubDialog_SecondaryButton")
					};
					if (await confirmOverwriteProfile2.ShowAsync() != ContentDialogResult.Primary)
					{
						return;
					}
				}
				result = editor.ActivateSlot(Slot.Cross);
			}
			else
			{
				if (editor.Controller.Profiles[1] != null)
				{
					ConfirmOverwriteProfile confirmOverwriteProfile3 = new ConfirmOverwriteProfile
					{
						XamlRoot = App.MainWindow.Content.XamlRoot,
						DataContext = editor.Controller.Profiles[1],
						PrimaryButtonText = LocalizedStrings.GetString("HubDialog_PrimaryButton"),
						SecondaryButtonText = LocalizedStrings.GetString("HubDialog_SecondaryButton")
					};
					if (await confirmOverwriteProfile3.ShowAsync() != ContentDialogResult.Primary)
					{
						return;
					}
				}
				result = editor.ActivateSlot(Slot.Square);
			}
			// An ActivateSlot result of zero means success; any other value is treated as an error code.
			if (result == 0)
			{
				// Reloads the editor's state after the slot is written. The completion dialog is
				// not awaited, so the method finishes while the dialog is still open.
				editor.Load();
				_ = new ContentDialog
				{
					XamlRoot = App.MainWindow.Content.XamlRoot,
					Title = LocalizedStrings.GetString("EdgeCustomProfilesDialog_Complete_Title"),
					CloseButtonText = LocalizedStrings.GetString("EdgeCustomProfilesDialog_Complete_CloseButton"),
					PrimaryButtonText = LocalizedStrings.GetString(StringResources.LookupString(18250)),
					PrimaryButtonStyle = (Style)Application.Current.Resources["AccentButtonStyle"]
				}.ShowAsync();
				return;
			}
			SwitchProfileHandler.SwitchProfileTexts texts = default(SwitchProfileHandler.SwitchProfileTexts);
			// The numeric error code is formatted into the text that goes to the error telemetry.
			texts.ProfileNameFrom = result.ToString(StringResources.LookupString(18193));
			texts.ProfileNameTo = LocalizedStrings.GetString(StringResources.LookupString(18341));
			texts.DialogTitle = StringResources.LookupString(18207);
			texts.DialogMessage = "";
			owner.ErrorDialogTelemetry.Report(texts);
			// The dialog content is looked up by error code; a code with no entry yields the
			// dictionary's default value.
			CommonErrorDialog commonErrorDialog = new CommonErrorDialog(NorraLix.Model.Error.ErrorDictionary.GetValueOrDefault(result), texts.ProfileNameTo)
			{
				XamlRoot = App.MainWindow.Content.XamlRoot,
				PrimaryButtonText = LocalizedStrings.GetString(StringResources.LookupString(18250))
			};
			_ = commonErrorDialog.ShowAsync();
		}

		internal void ResetSelection(BluetoothController controller)
		{
			// The checks run in order. Once one of them sets -1, the later ones cannot match, and
			// the setter's notifications refresh the bindings.
			if (owner.SelectedIndex == 0 && controller.ActiveSlot == Slot.Circle)
			{
				owner.SelectedIndex = -1;
			}
			if (owner.SelectedIndex == 1 && controller.ActiveSlot == Slot.Cross)
			{
				owner.SelectedIndex = -1;
			}
			if (owner.SelectedIndex == 2 && controller.ActiveSlot == Slot.Square)
			{
				owner.SelectedIndex = -1;
			}
		}
	}
}
