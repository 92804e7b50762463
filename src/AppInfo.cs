using System;
using System.Diagnostics;
using System.Reflection;

/// <summary>
/// Each property reads assembly metadata or localized strings on every access, so bound screens
/// always show current values; nothing is cached.
/// </summary>
internal class AppInfo
{
    /// <summary>
    /// Created once in the constructor and never replaced, so bindings to UserAgreement keep the
    /// same command instance.
    /// </summary>
    private readonly RelayCommand userAgreementCommand;

    /// <summary>获取应用名称。</summary>
    public string AppName => LocalizedStrings.GetString("NorraLix");

    /// <summary>获取应用版本字符串。</summary>
    public string AppVersion
        => string.Concat(
            FileVersionInfo.GetVersionInfo(
                Assembly.GetExecutingAssembly().Location).FileMajorPart.ToString(),
            ".",
            FileVersionInfo.GetVersionInfo(
                Assembly.GetExecutingAssembly().Location).FileMinorPart.ToString(),
            ".",
            FileVersionInfo.GetVersionInfo(
                Assembly.GetExecutingAssembly().Location).FileBuildPart.ToString());

    /// <summary>获取版权信息。</summary>
    public string AppCopyright
        => ((AssemblyCopyrightAttribute)
            Attribute.GetCustomAttribute(
                Assembly.GetExecutingAssembly(),
                typeof(AssemblyCopyrightAttribute))).Copyright;

    /// <summary>获取打开用户协议的命令。</summary>
    public RelayCommand UserAgreement
    {
        get
        {
            return userAgreementCommand;
        }
    }

    /// <summary>获取 IP 刷新提示文本。</summary>
    public string String_IPNotice => LocalizedStrings.GetString("LEGACY_UPDATE_IP_NOTICE");

    /// <summary>
    /// 初始化打开用户协议的命令。
    /// </summary>
    public AppInfo()
    {
        // The lambda is async and awaited, so a failed launch or invalid URI surfaces inside the
        // command rather than in this constructor; the URI is built from AppPaths.UserAgreementUrl
        // each time the command runs.
        userAgreementCommand = new RelayCommand(async () =>
            await Windows.System.Launcher.LaunchUriAsync(
                new Uri(AppPaths.UserAgreementUrl)));
    }
}
