namespace NorraLix.View.EdgeCustomProfiles.Editor
{
    public sealed partial class ButtonAssignments : 
        global::Microsoft.UI.Xaml.Controls.Page
    {
        public ButtonAssignments()
        {
            // The AssignButton fields stay null until this loads the XAML.
            this.InitializeComponent();
        }
    }
}
