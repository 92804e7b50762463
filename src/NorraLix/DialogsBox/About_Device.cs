// The namespace of the data-collection dialogs, which the data-collection page imports; it holds
// no types of its own.
namespace NorraLix.DialogsBox.About_Device
{
}
