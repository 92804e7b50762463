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

        /// <summary>
        /// A picked option runs the Set command of its button, held in the list's Tag, with the
        /// picked icon.
        /// </summary>
        private void OnOptionClick(object sender, global::Microsoft.UI.Xaml.Controls.ItemClickEventArgs e)
        {
            ((global::System.Windows.Input.ICommand)((global::Microsoft.UI.Xaml.FrameworkElement)sender).Tag).Execute(e.ClickedItem);
        }
    }
}
