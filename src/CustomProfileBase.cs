/*
 * Abstract base for custom profile pages. Subclasses supply the selection flag, the
 * device-customised flag, Reload and the Apply command, while this class holds the controller and
 * profile. It also owns the saved info bar state, which the constructor's timer sets back to false
 * three seconds after it was last opened.
 */
using CommunityToolkit.WinUI;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media.Imaging;
using Windows.Storage.Streams;
using Timer = System.Timers.Timer;

abstract internal partial class CustomProfileBase : ProfileTopViewModelBase
{
    /// <summary>
    /// タブ切り替え時のチェックを通すかどうか
    /// 保存以外でTrueになることが無い限りは自由
    /// </summary>
    public abstract bool IsSelected { set; get; }

    public abstract bool IsCustomedFromDevice { get; }

    public abstract void Reload();

    /// <summary>
    /// コントローラのコントロール
    /// </summary>
    public BluetoothController Controller { get; } = null!;

    /// <summary>
    /// このページが所有するプロファイル情報
    /// </summary>
    public ControllerProfile Profile { get; set; } = null!;

    /// <summary>
    /// This timer is started only from the IsSavedInfoBarOpen setter.
    /// </summary>
    private readonly Timer closer;
    /// <summary>
    /// This queue is assigned once in the constructor.
    /// </summary>
    private DispatcherQueue dispatcher;
    private bool isSavedInfoBarOpen = false;

    /// <summary>
    /// 保存確認インフォバーを開いているか
    /// </summary>
    public bool IsSavedInfoBarOpen
    {
        get => isSavedInfoBarOpen;
        set
        {
            // Stopping and then starting resets the countdown, so each new save keeps the bar open
            // for the full three seconds. Closing the bar leaves the timer running.
            if (value)
            {
                closer.Stop();
                closer.Start();
            }
            SetField(ref isSavedInfoBarOpen, value);
        }
    }

    /// <summary>
    /// 戻るボタンの状態
    /// </summary>
    public RelayCommand Back { get; }

    /// <summary>
    /// 適用ボタンの状態
    /// </summary>
    public RelayCommand Apply { get; protected set; } = null!;
}
