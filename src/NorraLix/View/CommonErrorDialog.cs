namespace NorraLix.View;

public sealed partial class CommonErrorDialog
{
    /// <summary>
    /// Builds the error dialog; the caller sets its root and buttons and shows it.
    /// </summary>
    public static CommonErrorDialog ShowErrorDialog(string errorCode, string errorMessage) => new(errorCode, errorMessage);
}
