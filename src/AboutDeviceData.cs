/*
 * View models for a data-collection consent page and its detail page. The first model preloads its
 * choice from the saved settings. Its confirm command stores that choice, saves, and calls
 * ShowPostAnswer on the MainViewModel application resource. Its other command, like the detail
 * model's only command, just runs a callback supplied by the owner, which switches pages.
 */
#nullable enable
using System;
using Microsoft.UI.Xaml;
using NorraLix.Common;

/// <summary>
/// データ収集画面のViewModel
/// </summary>
internal class AboutDeviceDataDisplayModel : BaseTransitionModel
{
    private int selectedIndex;
    /// <summary>
    /// This is a plain setter with no change notification, and the constructor sets it before any
    /// command reads it.
    /// </summary>
    public int SelectedIndex
    {
        get => selectedIndex;
        set => selectedIndex = value;
    }

    private readonly RelayCommand confirmAndContinue;   
    public RelayCommand ConfirmAndContinue => confirmAndContinue;

    private readonly RelayCommand aboutDeviceData;
    public RelayCommand AboutDeviceData => aboutDeviceData;

    public AboutDeviceDataDisplayModel(AppSettings appSettings, Action actionOnClickAboutDeviceData)
    {
        // ラジオボタンの状態を設定
        if (appSettings.IsAnsweredDataCollection)
        {
            // An unanswered question leaves SelectedIndex at its default 0, so the full-collection
            // choice starts selected.
            if (appSettings.IsAgreedFullDataCollection)
            {
                SelectedIndex = 0;
            }
            else
            {
                SelectedIndex = 1;
            }
        }

        // 回答を保存して前の画面へ戻る
        confirmAndContinue = new RelayCommand(() =>
        {
            appSettings.IsAnsweredDataCollection = true;
            // Index 0 stores full agreement, and any other index, such as 1, stores a refusal.
            appSettings.IsAgreedFullDataCollection = SelectedIndex == 0;

            appSettings.Save();

            // ページバックする
            (Application.Current.Resources["MainViewModel"] as MainViewModel)!.ShowPostAnswer();
        });

        // データ収集の詳細画面へ遷移
        aboutDeviceData = new RelayCommand(() =>
        {
            actionOnClickAboutDeviceData();
        });
    }
}

/// <summary>
/// AboutDeviceDataDisplayのViewModelのbindを示すクラス
/// </summary>
internal class AboutDeviceDataDisplayOKModel : BaseTransitionModel
{
    private readonly RelayCommand aboutDeviceDataOK;
    public RelayCommand AboutDeviceDataOK => aboutDeviceDataOK;

    public AboutDeviceDataDisplayOKModel(Action actionOnClickAboutDeviceDataOK)
    {
        // データ収集の詳細画面からデータ収集onの画面へ遷移
        aboutDeviceDataOK = new RelayCommand(() =>
        {
            actionOnClickAboutDeviceDataOK();
        });
    }
}
