/// <summary>
/// The four firmware images, numbered as the slots of FirmwareLoader.Slots. The update check names
/// each image by the file it downloads to; those names stand for the same four slots.
/// </summary>
internal enum ControllerKind
{
    Slot1,
    Slot2,
    Slot3,
    Slot4,
    Profiles = Slot1,
    Settings = Slot2,
    Defaults = Slot3,
    Led = Slot4,
}
