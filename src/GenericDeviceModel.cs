#nullable enable
using System.Collections.Generic;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media.Imaging;

/// <summary>
/// カスタムプロファイルの振動とトリガーの設定を保持するモデル
/// </summary>
internal class GenericDeviceModel : CustomProfileBase
{
    public ProfileApplier? Applier;
    public SwitchProfileHandler? SwitchHandler;

    public GenericDeviceModel(ProfileSlotEditor editor) : base(editor)
    {
        VibrationIntensitySettings = IntensityLabels.AllVibrationLabels;
        TriggerIntensitySettings = IntensityLabels.AllTriggerLabels;
        Applier = new ProfileApplier();
        SwitchHandler = new SwitchProfileHandler();
        Apply = new RelayCommand(ApplyIntensity);
    }

    // 選んだ強度をプロファイルに反映してコントローラーに書き込む
    private void ApplyIntensity()
    {
        // As on the stick and trigger pages: the profile takes the values before its Data is
        // written, and a result other than 0 is an error code.
        Profile.VibrationIntensity = VibrationIntensity!;
        Profile.TriggerEffectIntensity = TriggerIntensity!;
        int result = Controller.WriteProfile(Profile.Data);
        if (result == 0)
        {
            IsSavedInfoBarOpen = true;
            if (!Editor.IsDefault)
            {
                Applier!.ApplyProfile(ProfileApplier.ProfileSource.Device, Controller.Profiles[(int)Editor.Slot - 1].Data, Editor.Slot);
            }
            return;
        }

        // On failure the slot's stored profile replaces the edited one.
        Profile = Controller.Profiles[(int)Editor.Slot - 1];
        SwitchProfileHandler.SwitchProfileTexts texts = default;
        texts.ProfileNameFrom = result.ToString();
        texts.ProfileNameTo = LocalizedStrings.GetString("Error_CTAEdgeProfileWriteFailed");
        texts.DialogTitle = nameof(NorraLix.View.CommonErrorDialog);
        texts.DialogMessage = "";
        SwitchHandler!.Report(texts);
        var dialog = new NorraLix.View.CommonErrorDialog(NorraLix.Model.Error.ErrorDictionary[result], texts.ProfileNameTo);
        dialog.XamlRoot = App.MainWindow.Content.XamlRoot;
        dialog.CloseButtonText = StringTable.Close;
        _ = dialog.ShowAsync();
    }

    // バイブレーション強度を取得、設定
    private ValueLabelPair? vibrationIntensity;
    public ValueLabelPair? VibrationIntensity
    {
        get => vibrationIntensity; 
        set 
        {
            SetField(ref vibrationIntensity, value, nameof(VibrationIntensity));

            // 関連するプロパティの変更を通知
            OnPropertyChanged(nameof(ImageVibration));
            // Changing vibration can flip IsCustomedFromDevice, so bindings on it must be told
            // here as well as the image.
            OnPropertyChanged(nameof(IsCustomedFromDevice));
        }
    }

    // トリガー強度を取得、設定
    private ValueLabelEntry? triggerIntensity;
    public ValueLabelEntry? TriggerIntensity
    {
        get => triggerIntensity; 
        set 
        {
            SetField(ref triggerIntensity, value, nameof(TriggerIntensity)); 

            // 関連するプロパティの変更を通知
            OnPropertyChanged(nameof(ImageTrigger));
            // Trigger changes also affect the customised check, so notify it alongside the trigger
            // image.
            OnPropertyChanged(nameof(IsCustomedFromDevice));
        }
    }

    // コントローラーの振動強度イメージを取得
    public BitmapImage ImageVibration
    {
        get
        {
            // Labels are compared with ==, so a pair not taken from IntensityLabels falls through to
            // the default image.
            if (VibrationIntensity == IntensityLabels.PrimaryLabel)
            {
                return (BitmapImage)Application.Current.Resources["VibrationOff"];
            }
            else if (VibrationIntensity == IntensityLabels.SecondaryLabel)
            {
                return (BitmapImage)Application.Current.Resources["VibrationMiddle"];
            }
            else if (VibrationIntensity == IntensityLabels.TertiaryLabel)
            {
                return (BitmapImage)Application.Current.Resources["VibrationOn"];
            }
            // Default
            else 
            {
                // Null or any unknown label shows the full-strength vibration image, the same as
                // TertiaryLabel.
                return (BitmapImage)Application.Current.Resources["VibrationOn"];
            }
        }
    }

    // トリガーイメージを取得
    public BitmapImage ImageTrigger
    {
        get
        {
            if (TriggerIntensity == IntensityLabels.FirstTriggerLabel)
            {
                return (BitmapImage)Application.Current.Resources["TriggerWeak"];
            }
            else if (TriggerIntensity == IntensityLabels.SecondTriggerLabel)
            {
                return (BitmapImage)Application.Current.Resources["TriggerWeek"];
            }
            else if (TriggerIntensity == IntensityLabels.ThirdTriggerLabel)
            {
                return (BitmapImage)Application.Current.Resources["TriggerHard"];
            }
            // Default
            else
            {
                // Null or any unknown label shows the hard trigger image, the same as
                // ThirdTriggerLabel.
                return (BitmapImage)Application.Current.Resources["TriggerHard"];
            }
        }
    }

    // デバイスの設定と内容が違うのか否か判定
    public override bool IsCustomedFromDevice 
    { 
        // Values are compared by reference, so an equal-looking but different instance counts as
        // customised.
        get 
        {
            // バイブレーション設定が違う場合はカスタマイズされていると判定
            if (vibrationIntensity != Profile?.VibrationIntensity)
            {
                return true;
            }

            // トリガー設定が違う場合はカスタマイズされていると判定
            if (triggerIntensity != Profile?.TriggerEffectIntensity)
            {
                return true;
            }

            // その他の値は比較対象がないので、カスタマイズされていると判定しない
            return false;
        } 
    }
    
    // コレクションビューで選択したアイテムかどうか判定
    private bool isSelected;  
    public override bool IsSelected
    {
        get => isSelected; 
        set { SetField(ref isSelected, value, nameof(IsSelected)); } 
    }

    public List<ValueLabelPair> VibrationIntensitySettings { get; }
    public List<ValueLabelEntry> TriggerIntensitySettings { get; }

    // デバイスから取得したコントローラーの振動とトリガーの値を反映
    public override void Reload()
    {
        // Setting both properties through their setters raises the image and customised
        // notifications.
        VibrationIntensity = Profile?.VibrationIntensity;
        TriggerIntensity = Profile?.TriggerEffectIntensity;
        // As on the stick and trigger pages, the saved notice of an earlier write is closed once
        // the values are read again.
        IsSavedInfoBarOpen = false;
    }
}
