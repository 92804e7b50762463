/// <summary>
/// Moves the main window between its screens through the one MainViewModel: going back and going
/// on from a finished flow both lead to the main screen.
/// </summary>
internal static class NavigationService
{
    public static void Navigate(MainViewModel mainViewModel) => mainViewModel.ShowPostAnswer();

    public static void GoBack(MainViewModel mainViewModel) => mainViewModel.GoBack();
}
