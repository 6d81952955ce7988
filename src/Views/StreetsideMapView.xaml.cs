/*
 * Builds the Streetside view, creates its view model with the configured key, and registers that
 * model for page script under the name SLMap.
 */
using System.Windows.Controls;
using BMv7.SilverlightStreetsideModule.ViewModels;
using System.Windows.Browser;

namespace BMv7.SilverlightStreetsideModule.Views
{
    public partial class StreetsideMapView : UserControl
    {
        public StreetsideMapView()
        {
            this.InitializeComponent();
            var viewModel = new StreetsideMapViewModel(this, Config.BingMapsKey);
            HtmlPage.RegisterScriptableObject("SLMap", viewModel);
        }
    }
}
