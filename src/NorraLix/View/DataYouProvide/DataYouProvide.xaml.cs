/*
 * Code-behind for a page that only loads its XAML layout through InitializeComponent, with no
 * handlers or state of its own.
 */
using System.Runtime.InteropServices.WindowsRuntime;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.UI.Xaml.Navigation;

namespace NorraLix.View.DataYouProvide
{
    public sealed partial class DataYouProvide : Page
    {
        public DataYouProvide()
        {
            this.InitializeComponent();
            
        }
    }
}
