/// <summary>
/// Step reached in the DualSense Edge welcome flow, in page order.
/// </summary>
internal enum WelcomeStep
{
    Connected,
    Finish,
    Completed
}
