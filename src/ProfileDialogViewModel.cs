/*
 * Drives the dialog that saves the edited profile into one of three slots, Circle, Cross or
 * Square, held at SelectedIndex 0, 1 and 2, with -1 meaning no slot is chosen. The name, the
 * name-supported flag and the selection decide whether saving is allowed, and their setters
 * re-raise the dependent properties so bound buttons refresh. OK runs SaveToSelectedSlotAsync on a
 * ProfileDialogActions, which asks before overwriting a filled slot and saves through the
 * controller. It then either shows the saved profile or reports and displays the error. The same
 * actions object watches the controller's ActiveSlot and clears a selection whose slot button has
 * become disabled.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using NorraLix;
using NorraLix.Model;
using NorraLix.View;
using NorraLix.View.EdgeCustomProfiles.Dialog;

/// <summary>
/// プロファイルの保存ダイアログのViewModelです。
/// </summary>
internal class ProfileDialogViewModel : ProfileTopViewModelBase
{
    /// <summary>
    /// プロファイル名を取得、設定します。
    /// </summary>
    public string ProfileName
    {
        get { return profileName; }
        set
        {
            SetField(ref profileName, value, nameof(ProfileName));
            // The save button's state is re-raised because it depends on the name being non-empty.
            OnPropertyChanged(nameof(IsOKButtonEnabled));
        }
    }

    /// <summary>
    /// ProfileNameに入力されたプロファイルがサポートされているかどうかを取得、設定します。
    /// </summary>
    public bool IsSupportedProfileName
    {
        get { return isSupportedProfileName; }
        set
        {
            SetField(ref isSupportedProfileName, value, nameof(IsSupportedProfileName));
            // The save button's state is re-raised because it depends on this flag.
            OnPropertyChanged(nameof(IsOKButtonEnabled));
        }
    }

    /// <summary>
    /// コピー元がCircleかどうかを取得します。
    /// </summary>
    public bool IsCopySourceCircle { get { return Editor.Slot == Slot.Circle; } }

    /// <summary>
    /// コピー元がCrossかどうかを取得します。
    /// </summary>
    public bool IsCopySourceCross { get { return Editor.Slot == Slot.Cross; } }

    /// <summary>
    /// コピー元がSquareかどうかを取得します。
    /// </summary>
    public bool IsCopySourceSquare { get { return Editor.Slot == Slot.Square; } }

    /// <summary>
    /// 画面のCircleのコピーボタンのCircleの有効状態を取得します。
    /// </summary>
    public bool IsEnabledCircle { get { return !Editor.Controller.IsCircleSlotLocked && !IsCopySourceCircle; } }

    /// <summary>
    /// 画面のCrossのコピーボタンの有効状態を取得します。
    /// </summary>
    public bool IsEnabledCross { get { return !Editor.Controller.IsCrossSlotLocked && !IsCopySourceCross; } }

    /// <summary>
    /// 画面のSquareのコピーボタンの有効状態を取得します。
    /// </summary>
    public bool IsEnabledSquare { get { return !Editor.Controller.IsSquareSlotLocked && !IsCopySourceSquare; } }

    /// <summary>
    /// 保存元プロファイルのCircle スロットに該当するプロファイル名を取得します。
    /// </summary>
    public string ProfileNameCircle { get { return (Editor.Controller.Profiles[(int)Slot.Circle - 1] != null) ? Editor.Controller.Profiles[(int)Slot.Circle - 1].ProfileName : StringTable.EmptyProfile; } }

    /// <summary>
    /// 保存元プロファイルのCross スロットに該当するプロファイル名を取得します。
    /// </summary>
    public string ProfileNameCross { get { return (Editor.Controller.Profiles[(int)Slot.Cross - 1] != null) ? Editor.Controller.Profiles[(int)Slot.Cross - 1].ProfileName : StringTable.EmptyProfile; } }

    /// <summary>
    /// 保存元プロファイルのSquare スロットに該当するプロファイル名を取得します。
    /// </summary>
    public string ProfileNameSquare { get { return (Editor.Controller.Profiles[(int)Slot.Square - 1] != null) ? Editor.Controller.Profiles[(int)Slot.Square - 1].ProfileName : StringTable.EmptyProfile; }}

    /// <summary>
    /// 保存先スロットの選択インデックスを取得、設定します。
    /// </summary>
    public int SelectedIndex
    {
        get { return selectedIndex; }
        set
        {
            // The save button's state and the opacity values for every slot button are re-raised,
            // since selecting one slot dims the others and NONE.
            SetField(ref selectedIndex, value, nameof(SelectedIndex));
            OnPropertyChanged(nameof(IsOKButtonEnabled));
            OnPropertyChanged(nameof(OpacityNone));
            OnPropertyChanged(nameof(OpacityCircle));
            OnPropertyChanged(nameof(OpacityCross));
            OnPropertyChanged(nameof(OpacitySquare));
        }
    }

    /// <summary>
    /// 無効時のメッセージを取得します。
    /// </summary>
    public string DisabledMessage { get { return StringTable.SetupSlotTurboNotSupported; } }

    /// <summary>
    /// 保存ボタンの有効状態を取得します。
    /// </summary>
    public bool IsOKButtonEnabled
    {
        get
        {
            // The value is computed from current state on each read and never stored, so every
            // input that changes it must raise IsOKButtonEnabled. The checks run in order: empty
            // name, unsupported name, no selection, then a target equal to the controller's active
            // slot. For example, the name "A" with a supported flag, SelectedIndex 1 and
            // ActiveSlot Cross gives false; the same inputs with ActiveSlot Circle give true.
            if (string.IsNullOrEmpty(ProfileName))
            {
                return false;
            }
            if (!IsSupportedProfileName)
            {
                return false;
            }
            // -1 is the initial value and the value ValidateSelection writes when the chosen slot
            // becomes unavailable.
            if (SelectedIndex == -1)
            {
                return false;
            }
            // Index 0, 1 and 2 map to Circle, Cross and Square, matching the mapping in
            // SaveToSelectedSlotAsync.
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

    /// <summary>
    /// Circleボタンの表示状態を取得します。
    /// </summary>
    public double OpacityCircle { get { return (SelectedIndex == 0) ? OpacityUI.Full : OpacityUI.Low; } }

    /// <summary>
    /// Crossボタンの表示状態を取得します。
    /// </summary>
    public double OpacityCross { get { return (SelectedIndex == 1) ? OpacityUI.Full : OpacityUI.Low; } }

    /// <summary>
    /// Squareボタンの表示状態を取得します。
    /// </summary>
    public double OpacitySquare { get { return (SelectedIndex == 2) ? OpacityUI.Full : OpacityUI.Low; } }

    /// <summary>
    /// NONEボタンの表示状態を取得します。
    /// </summary>
    public double OpacityNone { get { return (SelectedIndex == 0 || SelectedIndex == 1 || SelectedIndex == 2) ? OpacityUI.Low : OpacityUI.Full; }}

    /// <summary>
    /// 保存ボタンのコマンドを取得します。
    /// </summary>
    public RelayCommand OK { get { return ok; } }

    /// <summary>
    /// キャンセルボタンのコマンドを取得します。
    /// </summary>
    public RelayCommand Cancel { get { return cancel; } }

    /// <summary>
    /// プロファイル切り替えの通知先です。
    /// </summary>
    public SwitchProfileHandler ErrorDialogTelemetry;

    /// <summary>
    /// 保存ボタンのコマンドです。
    /// </summary>
    private readonly RelayCommand ok;

    /// <summary>
    /// キャンセルボタンのコマンドです。
    /// </summary>
    private readonly RelayCommand cancel;

    /// <summary>
    /// プロファイル名です。
    /// </summary>
    private string profileName = "";

    /// <summary>
    /// 入力されたプロファイル名がサポートされているかどうかです。
    /// </summary>
    private bool isSupportedProfileName = false;

    /// <summary>
    /// 保存先のプロファイル名の選択インデックスです。
    /// </summary>
    private int selectedIndex = -1;

    /// <summary>
    /// One actions object serves both the OK command and the ActiveSlot watcher, so both see the
    /// same Owner and Editor.
    /// </summary>
    public ProfileDialogViewModel(ProfileSlotEditor editor)
        : base(editor)
    {
        ProfileDialogActions actions = new ProfileDialogActions { Owner = this, Editor = editor };
        ok = new RelayCommand(actions.SaveToSelectedSlotAsync);
        // Cancel leaves without saving by returning to the editor's profile menu.
        cancel = new RelayCommand(editor.ShowProfileMenu);
        // This receives the error texts when a save fails.
        ErrorDialogTelemetry = new SwitchProfileHandler();
        // Whenever the controller's ActiveSlot changes, ValidateSelection re-checks the slot
        // buttons and the selection.
        BindingHelpers.WhenChanged(editor.Controller, c => c.ActiveSlot, new Action<BluetoothController>(actions.ValidateSelection));
    }

    /// <summary>
    /// プロファイルの保存ダイアログの操作です。
    /// </summary>
    internal sealed class ProfileDialogActions
    {
        /// <summary>
        /// 所有するViewModelです。
        /// </summary>
        public ProfileDialogViewModel Owner;

        /// <summary>
        /// 保存元のプロファイルです。
        /// </summary>
        public ProfileSlotEditor Editor;

        /// <summary>
        /// 選択されたスロットにプロファイルを保存し、結果のダイアログを表示します。
        /// </summary>
        internal async void SaveToSelectedSlotAsync()
        {
            // Index 1 maps to Cross and 2 to Square; any other value, including 0, maps to Circle.
            // The OK button is disabled while the index is -1.
            Slot slot = Slot.Circle;
            if (Owner.SelectedIndex == 1)
            {
                slot = Slot.Cross;
            }
            else if (Owner.SelectedIndex == 2)
            {
                slot = Slot.Square;
            }

            // Confirmation is asked only when the target slot already holds a profile, and
            // Profiles is indexed with the one-based slot value minus one. The dialog's data
            // context is the profile that would be replaced.
            if (Editor.Controller.Profiles[(int)slot - 1] != null)
            {
                ConfirmOverwriteProfile ConfirmOverwriteProfileDialog = new()
                {
                    XamlRoot = App.MainWindow.Content.XamlRoot,
                    DataContext = Editor.Controller.Profiles[(int)slot - 1],
                    PrimaryButtonText = StringTable.Save,
                    CloseButtonText = StringTable.Cancel
                };

                var result = await ConfirmOverwriteProfileDialog.ShowAsync();

                // Any result other than the primary Save button, including Cancel or dismissing
                // the dialog, ends the method with nothing saved.
                if (result != ContentDialogResult.Primary)
                {
                    return;
                }
            }

            // This copies from the editor's slot to the chosen slot under the entered name. A
            // return of 0 is treated as success and any other value as an error code.
            int saveResult = Editor.Controller.SaveProfile(Editor.Slot, slot, Owner.ProfileName);

            if (saveResult == 0)
            {
                // The main view model is fetched from application resources by its key so the
                // saved profile can be placed in the main content area.
                MainViewModel mainViewModel = Application.Current.Resources["MainViewModel"] as MainViewModel;
                // The profile now in the target slot is loaded and set as main content before the
                // saved dialog opens, so the view behind the dialog already shows it.
                ProfileSlotEditor savedProfile = Editor.Controller.GetProfile(slot);
                savedProfile.Load();
                mainViewModel.SetMainContent(savedProfile);

                ContentDialog SavedDialog = new()
                {
                    XamlRoot = App.MainWindow.Content.XamlRoot,
                    Title = StringTable.ProfileSaved,
                    Content = StringTable.DescriptionProfileSaved,
                    PrimaryButtonText = StringTable.OK,
                    Style = (Style)Application.Current.Resources["DefaultContentDialogStyle"]
                };

                // This is not awaited, so the method returns while the dialog stays open.
                _ = SavedDialog.ShowAsync();
                return;
            }

            // On failure, the numeric code goes into ProfileNameFrom as text, so 3 becomes "3",
            // and the failure message goes into ProfileNameTo.
            SwitchProfileHandler.SwitchProfileTexts texts = new()
            {
                ProfileNameFrom = saveResult.ToString(),
                DialogMessage = "",
                ProfileNameTo = StringTable.FailedToCreateProfile,
                DialogTitle = "ProfileEditor"
            };

            // The texts are reported before the dialog is shown, and ProfileNameTo is then reused
            // as the dialog's message.
            Owner.ErrorDialogTelemetry.Report(texts);

            // The error dictionary is keyed by the same code that SaveProfile returned.
            CommonErrorDialog ErrorDialog = new(Error.ErrorDictionary[saveResult], texts.ProfileNameTo)
            {
                XamlRoot = App.MainWindow.Content.XamlRoot,
                PrimaryButtonText = StringTable.OK
            };

            _ = ErrorDialog.ShowAsync();
        }

        /// <summary>
        /// コントローラーの状態に合わせて保存先の選択を検証します。
        /// </summary>
        /// <param name="controller">コントローラーです。</param>
        internal void ValidateSelection(BluetoothController controller)
        {
            // The three enabled flags read the controller's lock state, so they are re-raised for
            // the bindings before the selection is checked.
            Owner.OnPropertyChanged(nameof(ProfileDialogViewModel.IsEnabledCircle));
            Owner.OnPropertyChanged(nameof(ProfileDialogViewModel.IsEnabledCross));
            Owner.OnPropertyChanged(nameof(ProfileDialogViewModel.IsEnabledSquare));

            // A selection whose slot button is now disabled is reset to -1. The SelectedIndex
            // setter then re-raises the OK state and the opacities, so OK turns off and NONE shows
            // at full opacity. For example, with SelectedIndex 2 and the Square slot newly locked,
            // IsEnabledSquare is false and the selection becomes -1. At most one of these three
            // checks can match, because after a reset the index is -1.
            if (Owner.SelectedIndex == 0 && !Owner.IsEnabledCircle)
            {
                Owner.SelectedIndex = -1;
            }

            if (Owner.SelectedIndex == 1 && !Owner.IsEnabledCross)
            {
                Owner.SelectedIndex = -1;
            }

            if (Owner.SelectedIndex == 2 && !Owner.IsEnabledSquare)
            {
                Owner.SelectedIndex = -1;
            }
        }
    }
}
