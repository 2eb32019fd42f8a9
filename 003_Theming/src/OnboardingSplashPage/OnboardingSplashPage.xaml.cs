using System.CodeDom.Compiler;
using System.Windows.Controls;
using System.Windows.Markup;
using ObsaDex.ExtensibilityFramework.Camtasia.AppContexts;


namespace Theming.OnboardingSplashPage
{
    /// <summary>
    /// Interaction logic for OnboardingSplashPage.xaml
    /// </summary>
    public partial class OnboardingSplashPage : Grid
    {
        /// <summary>
        /// Loads the empty grid markup; any content comes from elsewhere.
        /// </summary>
        public OnboardingSplashPage()
        {
            InitializeComponent();
        }
    }
}
