using System.Windows.Controls;


namespace Theming.OnboardingSplashPage
{
    /// <summary>
    /// Interaction logic for OnboardingSplashPage.xaml
    /// </summary>
    public partial class OnboardingSplashPage : Grid
    {
        /// <summary>
        /// Loads the onboarding text and the button that hides the page.
        /// </summary>
        public OnboardingSplashPage()
        {
            InitializeComponent();
        }
    }
}
