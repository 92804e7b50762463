// One-line helpers of the stick, trigger and intensity editors and of the Edge controller settings
// (EdgeResetViewModel): each reads, writes or calls one member of what it is given. The settings'
// StaticHolders stand at the end of EdgeResetViewModel.cs, whose types they need.
using System;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using NorraLix.View.ControllerSettings;

internal static class MathHelper
{
    public static double Map(double value, double fromMin, double fromMax, double toMin, double toMax) => value.Remap(fromMin, fromMax, toMin, toMax);
}

internal static class TriggerScale
{
    /// <summary>A raw trigger position (0-255) as a step of the 0-37 deadband scale.</summary>
    public static int ToStep(int position) => Misc_CommonLib.GetPS5Utility((byte)position);
}

internal static class TextIndexer
{
    public static int GetLength(string text) => text.Length;
}

internal static class CommandExecutor
{
    public static void Execute(RelayCommand command, object parameter) => command.Execute(parameter);
}

internal static class DelayTaskFactory
{
    public static Task Delay(int milliseconds) => Task.Delay(milliseconds);
}

internal static class ReferenceStringer
{
    public static string Format(ref int value, string format) => value.ToString(format);
}

internal static class ResetDialogProvider
{
    public static ResetDualSenseEdgeDialog Create() => new ResetDualSenseEdgeDialog();
}

// WinUI dialog calls, under the names their callers use.
internal static class DialogResultFactory
{
    public static UIElement GetContent(Window window) => window.Content;

    public static UIElement Create(Window window) => GetContent(window);
}

internal static class DialogResultText
{
    public static XamlRoot GetXamlRoot(UIElement element) => element.XamlRoot;

    public static XamlRoot GetText(UIElement element) => GetXamlRoot(element);
}

internal static class DialogTitleSetter
{
    public static void SetXamlRoot(ContentDialog dialog, XamlRoot xamlRoot) => dialog.XamlRoot = xamlRoot;

    public static void Set(ContentDialog dialog, XamlRoot xamlRoot) => SetXamlRoot(dialog, xamlRoot);
}

internal static class DialogPrimaryButtonSetter
{
    public static void SetTitle(ContentDialog dialog, object title) => dialog.Title = title;
}

internal static class DialogSecondaryButtonSetter
{
    public static void SetCloseButtonText(ContentDialog dialog, string text) => dialog.CloseButtonText = text;

    public static void Set(ContentDialog dialog, string text) => SetCloseButtonText(dialog, text);
}

internal static class DialogStyleSetter
{
    public static void SetStyle(ContentDialog dialog, Style style) => dialog.Style = style;
}

internal static class DialogContentBuilder
{
    public static Task<ContentDialogResult> Show(ContentDialog dialog) => dialog.ShowAsync().AsTask();

    public static Task<ContentDialogResult> Build(ContentDialog dialog) => Show(dialog);
}
