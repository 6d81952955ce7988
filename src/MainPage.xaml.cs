/*
 * Root control that App shows at startup; it only loads its XAML.
 */
using System.Windows.Controls;

namespace BMv7.SilverlightStreetsideModule
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
