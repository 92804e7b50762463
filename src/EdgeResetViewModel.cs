/*
 * A settings page view model for one BluetoothController. Its player indicator, haptic and LED
 * brightness properties read live from the controller and write through the controller's setters;
 * a negative result is passed to switchProfileHandler. The ResetDualSenseEdge command opens a
 * confirmation dialog bound to this view model. Its Reset command calls ResetToDefaults, waits,
 * and hides the dialog, then either reports the error or refreshes the bindings, navigates back
 * and shows a success dialog. The resetDualSenseEdgeDialog field is shared so that reset and close
 * can both hide the dialog. A watch on IsConnected closes dialogs and navigates back when the
 * controller disconnects.
 */
using System;
using System.Threading.Tasks;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using NorraLix.View.ControllerSettings;
using SwitchProfileTexts = SwitchProfileHandler.SwitchProfileTexts;

#nullable disable warnings

internal class EdgeResetViewModel : ContentViewModel
{
  private bool isResetInProgress;
  private BluetoothController targetController;
  private readonly RelayCommand back;
  private readonly RelayCommand takeTheTour;
  private readonly RelayCommand resetDualSenseEdge;
  private readonly RelayCommand reset;
  private readonly RelayCommand closeDialog;
  private ResetDualSenseEdgeDialog resetDualSenseEdgeDialog;
  /// <summary>
  /// Receives a report for every failed controller call made in this class.
  /// </summary>
  public SwitchProfileHandler switchProfileHandler;

  public bool IsResetInProgress
  {
    get => this.isResetInProgress;
    private set => this.SetField<bool>(ref this.isResetInProgress, value, StringResources.LookupString(29773));
  }

  public BluetoothController TargetController
  {
    get => this.targetController;
    // Set only by the constructor, and it raises no change notification.
    private set => this.targetController = value;
  }

  public bool SwitchProfilePlayerIndicatorFB
  {
    get
    {
      // Nothing is cached here, so a binding shows a new controller value only when a change
      // notification for this property is raised.
      return this.TargetController.IsPlayerIndicatorFrontToBack;
    }
    set => this.SetPlayerIndicatorPosition(value);
  }

  public bool SwitchProfileHapticFB
  {
    get
    {
      return this.TargetController.IsHapticFrontToBack;
    }
    set => this.SetHapticPosition(value);
  }

  public BrightnessOption LedBrightness
  {
    get
    {
      // Converts the controller's raw brightness to an option object, and the setter passes that
      // option's LedBaseBrightness back, so the value makes a round trip.
      return BrightnessOptions.GetOption(this.TargetController.LedBrightness);
    }
    set => this.SetLedBrightness(value.LedBaseBrightness);
  }

  public RelayCommand Back => this.back;

  public RelayCommand TakeTheTour => this.takeTheTour;

  public RelayCommand ResetDualSenseEdge => this.resetDualSenseEdge;

  public RelayCommand Reset => this.reset;

  public RelayCommand CloseDialog => this.closeDialog;

  public EdgeResetViewModel(BluetoothController targetController)
  {
    this.switchProfileHandler = new SwitchProfileHandler();
    this.TargetController = targetController;
    // MainViewModel is looked up in application resources each time the command runs, not when the
    // command is built.
    this.back = new RelayCommand(() => (Application.Current.Resources[StringResources.LookupString(22006)] as MainViewModel).ShowPostAnswer());
    this.takeTheTour = new RelayCommand(() => (Application.Current.Resources[StringResources.LookupString(22009)] as MainViewModel).ShowWelcome());
    this.resetDualSenseEdge = new RelayCommand(this.ResetDualSenseEdge_Clicked);
    this.reset = new RelayCommand(this.Reset_Clicked);
    this.closeDialog = new RelayCommand(this.CloseDialog_Clicked);
    // Watches the IsConnected property of the controller passed in and calls HidController_Changed
    // with it on each change.
    BindingHelpers.WhenChanged<BluetoothController, bool>(targetController, controller => controller.IsConnected, this.HidController_Changed);
  }

  private async void Reset_Clicked()
  {
    // Set before the hardware call, so the dialog's bindings can show progress during the call and
    // the delay that follows.
    this.IsResetInProgress = true;
    int result = this.TargetController.ResetToDefaults();
    // Keeps the dialog and its progress state on screen for a configured time after the reset call
    // returns.
    await Task.Delay(ArrayStore.GetInt(204));
    // Null until ResetDualSenseEdge_Clicked has opened the dialog at least once.
    this.resetDualSenseEdgeDialog?.Hide();
    if (result < 0)
    {
      ContentDialog contentDialog = new ContentDialog();
      contentDialog.Title = LocalizedStrings.GetString(StringResources.LookupString(29751));
      contentDialog.CloseButtonText = LocalizedStrings.GetString(StringResources.LookupString(29827));
      contentDialog.XamlRoot = App.MainWindow.Content.XamlRoot;
      contentDialog.Style = (Style) Application.Current.Resources[StringResources.LookupString(21285)];
      // Not awaited, so the report below runs at once; the return then keeps the user on this
      // page.
      _ = contentDialog.ShowAsync().AsTask();
      SwitchProfileTexts texts = default;
      texts.ProfileNameFrom = result.ToString(StringResources.LookupString(11382));
      texts.DialogTitle = StringResources.LookupString(12631);
      texts.ProfileNameTo = LocalizedStrings.GetString(StringResources.LookupString(29751));
      texts.DialogMessage = "";
      this.switchProfileHandler.Report(texts);
      return;
    }
    ContentDialog successDialog = new ContentDialog();
    successDialog.Title = LocalizedStrings.GetString(StringResources.LookupString(12664));
    successDialog.CloseButtonText = LocalizedStrings.GetString(StringResources.LookupString(29827));
    successDialog.XamlRoot = App.MainWindow.Content.XamlRoot;
    successDialog.Style = (Style) Application.Current.Resources[StringResources.LookupString(21285)];
    // The settings getters read the controller directly, so these notifications are what make the
    // bindings fetch the reset values.
    this.OnPropertyChanged(StringResources.LookupString(12585));
    this.OnPropertyChanged(StringResources.LookupString(12746));
    this.OnPropertyChanged(StringResources.LookupString(12772));
    // Navigation happens before the success dialog is awaited, so the dialog appears after leaving
    // this page.
    this.Back.Execute(null);
    await successDialog.ShowAsync().AsTask();
  }

  /// <summary>
  /// Setter for SwitchProfilePlayerIndicatorFB. A negative result is reported through
  /// switchProfileHandler, but no property change is raised, so the bound view keeps the value
  /// the user chose.
  /// </summary>
  private void SetPlayerIndicatorPosition(bool frontToBack)
  {
    int result = this.TargetController.SetPlayerIndicatorPosition(frontToBack);
    // Zero and positive results count as success and are silent; only a negative result, such as
    // -1, is reported.
    if (result >= 0)
      return;
    SwitchProfileTexts texts = default;
    texts.ProfileNameFrom = result.ToString(StringResources.LookupString(31598));
    texts.DialogTitle = StringResources.LookupString(31613);
    texts.ProfileNameTo = LocalizedStrings.GetString(StringResources.LookupString(31528));
    texts.DialogMessage = "";
    this.switchProfileHandler.Report(texts);
  }

  private void SetHapticPosition(bool frontToBack)
  {
    int result = this.TargetController.SetHapticPosition(frontToBack);
    if (result >= 0)
      return;
    SwitchProfileTexts texts = default;
    texts.DialogTitle = StringResources.LookupString(31619);
    texts.DialogMessage = "";
    texts.ProfileNameTo = LocalizedStrings.GetString(StringResources.LookupString(16460));
    texts.ProfileNameFrom = result.ToString(StringResources.LookupString(16689));
    this.switchProfileHandler.Report(texts);
  }

  /// <summary>
  /// Setter for LedBrightness; reports only negative results, in the same way as the position
  /// setters.
  /// </summary>
  internal void SetLedBrightness(LedBrightness brightness)
  {
    int result = this.TargetController.SetLedBrightness(brightness);
    if (result >= 0)
      return;
    SwitchProfileTexts texts = default;
    texts.ProfileNameTo = LocalizedStrings.GetString(StringResources.LookupString(16775));
    texts.DialogTitle = StringResources.LookupString(21843);
    texts.DialogMessage = "";
    texts.ProfileNameFrom = result.ToString(StringResources.LookupString(21812));
    this.switchProfileHandler.Report(texts);
  }

  private void ResetDualSenseEdge_Clicked()
  {
    // Reset_Clicked sets this flag but never clears it, so it is cleared each time the
    // confirmation dialog opens.
    this.IsResetInProgress = false;
    ResetDualSenseEdgeDialog dialog = new ResetDualSenseEdgeDialog();
    dialog.XamlRoot = App.MainWindow.Content.XamlRoot;
    // Gives the dialog's bindings this view model's commands and reset state.
    dialog.DataContext = this;
    // Kept so that Reset_Clicked and CloseDialog_Clicked can hide it; opening it again replaces
    // the reference.
    this.resetDualSenseEdgeDialog = dialog;
    _ = this.resetDualSenseEdgeDialog.ShowAsync().AsTask();
  }

  private void CloseDialog_Clicked()
  {
    // Does nothing if the dialog has never been opened.
    this.resetDualSenseEdgeDialog?.Hide();
  }

  private void HidController_Changed(BluetoothController targetController)
  {
    // Only a disconnect triggers action; a reconnect is ignored.
    if (!targetController.IsConnected)
    {
      // Every open dialog is closed before navigating back.
      DialogManager.CloseAll();
      this.Back.Execute(null);
    }
  }
}
