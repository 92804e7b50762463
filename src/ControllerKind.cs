/// <summary>
/// The four firmware images, numbered as the slots of FirmwareLoader.Slots.
/// </summary>
internal enum ControllerKind
{
    Slot1,
    Slot2,
    Slot3,
    Slot4,
}
