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
            // Labels are compared with ==, so a pair not taken from ButtonLabels falls through to
            // the default image.
            if (VibrationIntensity == ButtonLabels.PrimaryLabel)
            {
                return (BitmapImage)Application.Current.Resources["VibrationOff"];
            }
            else if (VibrationIntensity == ButtonLabels.SecondaryLabel)
            {
                return (BitmapImage)Application.Current.Resources["VibrationMiddle"];
            }
            else if (VibrationIntensity == ButtonLabels.TertiaryLabel)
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
            if (TriggerIntensity == ButtonLabels.FirstShortLabel)
            {
                return (BitmapImage)Application.Current.Resources["TriggerWeak"];
            }
            else if (TriggerIntensity == ButtonLabels.SecondShortLabel)
            {
                return (BitmapImage)Application.Current.Resources["TriggerWeek"];
            }
            else if (TriggerIntensity == ButtonLabels.ThirdShortLabel)
            {
                return (BitmapImage)Application.Current.Resources["TriggerHard"];
            }
            // Default
            else
            {
                // Null or any unknown label shows the hard trigger image, the same as
                // ThirdShortLabel.
                return (BitmapImage)Application.Current.Resources["TriggerHard"];
            }
        }
    }

    // デバイスの設定と内容が違うのか否か判定
    public override bool IsCustomedFromDevice 
    { 
        // Values are compared by reference through the object casts, so an equal-looking but
        // different instance counts as customised.
        get 
        {
            // バイブレーション設定が違う場合はカスタマイズされていると判定
            if ((object?)vibrationIntensity != (object?)FromDevice?.VibrationIntensity)
            {
                return true;
            }

            // トリガー設定が違う場合はカスタマイズされていると判定
            if ((object?)triggerIntensity != (object?)FromDevice?.TriggerIntensity)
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
        VibrationIntensity = FromDevice?.VibrationIntensity;
        TriggerIntensity = FromDevice?.TriggerIntensity;
        // The base setter is assigned after both values are copied, so it ends at false once the
        // values match the device.
        IsCustomedFromDevice = false;
    }
}
