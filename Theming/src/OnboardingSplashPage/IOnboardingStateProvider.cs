namespace Theming.OnboardingSplashPage
{
    /// <summary>
    /// Interface defining how we persist and retreive a BoardingShown boolean value
    /// </summary>
    public interface IOnboardingStateProvider
    {
        /// <summary>
        /// Have we shown the onboarding for the current theme.
        /// </summary>
        bool OnboardingWasShown { get; set; }
    }    
}
