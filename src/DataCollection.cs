/*
 * Holds the page the data-collection view shows and swaps it between the consent model and its
 * detail model. Each model receives a callback from this class that sets TargetPage through
 * SetField.
 */
#nullable enable
using NorraLix.Common;

/// <summary>
/// データ収集画面用ViewModelクラス
/// </summary>
internal class DataCollection : ContentViewModel
{
    private BaseTransitionModel? targetPage;
    public BaseTransitionModel TargetPage
    {
        get => targetPage!;
        private set => SetField(ref targetPage, value, nameof(TargetPage));
    }

    private AboutDeviceDataDisplayModel? aboutDeviceDataModel;
    private AboutDeviceDataDisplayOKModel? aboutDeviceDataOKModel;
    private AppSettings appSettings;

    public DataCollection(AppSettings appSettings)
    { 
        this.appSettings = appSettings;
        // The first page's about-device-data action switches to the OK page.
        aboutDeviceDataModel = new AboutDeviceDataDisplayModel(this.appSettings, GoAboutDeviceDataOK);
        // The OK model is built after the first page is set, because GoAboutDeviceDataOK reads its
        // field only when the command runs, after construction.
        TargetPage = aboutDeviceDataModel;
        aboutDeviceDataOKModel = new AboutDeviceDataDisplayOKModel(GoAboutDeviceData);
    }

    /// <summary>
    /// データ収集のviewModel画面へ遷移する処理
    /// </summary>
    private void GoAboutDeviceData()
    {   
        TargetPage = aboutDeviceDataModel!;
    }

    /// <summary>
    /// データ収集のviewModel画面から他の画面へ遷移する処理
    /// </summary>
    private void GoAboutDeviceDataOK()
    {
        TargetPage = aboutDeviceDataOKModel!;
    }
}
