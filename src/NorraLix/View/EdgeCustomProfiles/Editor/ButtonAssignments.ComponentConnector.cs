using Microsoft.UI.Xaml.Controls;

namespace NorraLix.View.EdgeCustomProfiles.Editor;

public sealed partial class ButtonAssignments : Page, Microsoft.UI.Xaml.Markup.IComponentConnector {}
