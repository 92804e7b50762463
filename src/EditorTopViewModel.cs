/*
 * Backs the profile editor's top menu. Localized texts are read once at construction, and each
 * command forwards to a navigation method on the ProfileSlotEditor. The Done command builds an
 * ApplyProfileActions with this view model as owner. That object clears the editor preview and
 * applies the saved profile of the editor's slot through the shared Applier. It opens a
 * profile-switching dialog when the editor reports that a switch is needed, and the editor is then
 * reloaded.
 */
using Microsoft.UI.Xaml;
using NorraLix.View.EdgeCustomProfiles.Dialog;

/// <summary>
/// プロファイルの編集項目を選択するダイアログのViewModelです。
/// </summary>
internal class EditorTopViewModel : ProfileTopViewModelBase
{
    /// <summary>
    /// トリガーのデッドゾーンの説明を取得します。
    /// </summary>
    public string TextBlock_TriggerDeadzoneDesc { get { return strTriggerDeadzoneDesc; } }

    /// <summary>
    /// プロファイルを編集する説明を取得します。
    /// </summary>
    public string TextBlock_EditYourProfile { get { return strEditYourProfile; } }

    /// <summary>
    /// ボタンの割り当てを定めるコマンドを取得します。
    /// </summary>
    public RelayCommand CustomizeButtonAssignment { get { return hbCustomizeButtonAssignment; } }

    /// <summary>
    /// ステック感度のデッドゾーンを定めるコマンドを取得します。
    /// </summary>
    public RelayCommand StrickSensitivityDeadzone { get { return hbStrickSensitivityDeadzone; } }

    /// <summary>
    ///  LTとRTトリガーのデッドゾーンを定めるコマンドを取得します。
    /// </summary>
    public RelayCommand TriggerDeadzone { get { return hbTriggerDeadzone; } }

    /// <summary>
    ///  振動とトリガーの効果の強さを定めるコマンドを取得します。
    /// </summary>
    public RelayCommand VibrationTriggerEffectIntensity { get { return hbVibrationTriggerEffectIntensity; } }

    /// <summary>
    /// 戻るボタンのコマンドを取得します。
    /// </summary>
    public RelayCommand Back { get { return hbBack; } }
    /// <summary>
    /// 完了ボタンのコマンドを取得します。
    /// </summary>
    public RelayCommand Done { get { return hbDone; } }

    /// <summary>
    /// プロファイルの適用先です。
    /// </summary>
    public ProfileApplier Applier;

    /// <summary>
    /// トリガーのデッドゾーンの説明です。
    /// </summary>
    private readonly string strTriggerDeadzoneDesc;

    /// <summary>
    /// プロファイルを編集する説明です。
    /// </summary>
    private readonly string strEditYourProfile;

    /// <summary>
    /// ボタンの割り当てを定めるコマンドです。
    /// </summary>
    private readonly RelayCommand hbCustomizeButtonAssignment;

    /// <summary>
    /// ステック感度のデッドゾーンを定めるコマンドです。
    /// </summary>
    private readonly RelayCommand hbStrickSensitivityDeadzone;

    /// <summary>
    /// LTとRTトリガーのデッドゾーンを定めるコマンドです。
    /// </summary>
    private readonly RelayCommand hbTriggerDeadzone;

    /// <summary>
    /// 振動とトリガーの効果の強さを定めるコマンドです。
    /// </summary>
    private readonly RelayCommand hbVibrationTriggerEffectIntensity;

    /// <summary>
    /// 戻るボタンのコマンドです。
    /// </summary>
    private readonly RelayCommand hbBack;

    /// <summary>
    /// 完了ボタンのコマンドです。
    /// </summary>
    private readonly RelayCommand hbDone;

    public EditorTopViewModel(ProfileSlotEditor editor)
        : base(editor)
    {
        // The lookup key is the property name, so renaming TextBlock_TriggerDeadzoneDesc or
        // TextBlock_EditYourProfile changes which localized string is read.
        strTriggerDeadzoneDesc = LocalizedStrings.GetString(nameof(TextBlock_TriggerDeadzoneDesc));
        strEditYourProfile = LocalizedStrings.GetString(nameof(TextBlock_EditYourProfile));
        // These commands only forward to editor methods and keep no state of their own.
        hbCustomizeButtonAssignment = new RelayCommand(editor.ShowButtonAssignments);
        hbStrickSensitivityDeadzone = new RelayCommand(editor.ShowStickSensitivityDeadzone);
        hbTriggerDeadzone = new RelayCommand(editor.ShowTriggerDeadzone);
        hbVibrationTriggerEffectIntensity = new RelayCommand(editor.ShowVibrationTriggerIntensity);
        hbBack = new RelayCommand(editor.ShowProfileMenu);
        // Done applies the profile as the controller holds it, then the profile's menu shows again.
        hbDone = new RelayCommand(() =>
        {
            // A new action object is built on each press. Owner supplies the Applier and the base
            // Editor, while Editor supplies the slot and the controller.
            new ApplyProfileActions { Owner = this, Editor = editor }.ApplyCopySource();
            editor.Load();
        });
        // This is assigned after the commands, which works because the Done lambda reads Applier
        // only when it runs, not when it is created.
        Applier = new ProfileApplier();
    }

    /// <summary>
    /// プロファイルの適用の操作です。
    /// </summary>
    internal sealed class ApplyProfileActions
    {
        /// <summary>
        /// 所有するViewModelです。
        /// </summary>
        public EditorTopViewModel Owner;

        /// <summary>
        /// 適用するプロファイルです。
        /// </summary>
        public ProfileSlotEditor Editor;

        /// <summary>
        /// コピー元のプロファイルを適用します。
        /// </summary>
        internal void ApplyCopySource()
        {
            // The preview profile held by the owner's editor is cleared before the saved data is
            // applied.
            Owner.Editor.Preview.Profile = null;
            // Slot values are one-based against the Profiles list, so a slot whose value is 2
            // reads Profiles[1]. The entry for the editor's slot must be non-null, since its Data
            // is read directly.
            Owner.Applier.ApplyProfile(ProfileApplier.ProfileSource.Saved, Editor.Controller.Profiles[(int)Editor.Slot - 1].Data, Editor.Slot);

            if (Editor.IsSwitchRequired)
            {
                // The dialog is attached to the main window's XamlRoot, which a ContentDialog
                // needs in WinUI. It takes the editor as data context and its style from the
                // resource keyed by the dialog's type name.
                SwitchingProfilesDialog SwitchingDialog = new(Editor.Slot)
                {
                    XamlRoot = App.MainWindow.Content.XamlRoot,
                    DataContext = Editor,
                    CloseButtonText = StringTable.Close,
                    Style = (Style)Application.Current.Resources[nameof(SwitchingProfilesDialog)],
                };

                // This is not awaited, so ApplyCopySource returns at once and the Done command's
                // editor.Load() runs while the dialog is still open.
                _ = SwitchingDialog.ShowAsync();
            }
        }
    }
}
