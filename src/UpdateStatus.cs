/// <summary>
/// State of the app-update download.
/// </summary>
internal enum UpdateStatus
{
    Idle,
    Updating,
    Cancel,
    Error
}
