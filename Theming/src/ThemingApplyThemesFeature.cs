/*
 * Base for the apply-theme features: Initialize registers the subclass's Name with its default
 * value in the feature-switch context, GetModules builds the subclass's modules once on first
 * call, and IsEnabled asks the same context for the current state.
 */
using System;
using System.Collections.Generic;
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Camtasia;
using Theming.PickerControl;

namespace Theming
{
    /// <summary>Applies themes containing quick properties and callouts</summary>
    public abstract class ThemingApplyThemesFeature : IFeature
    {
        private IFeatureSwitchAppContext _featureSwitchAppContext;
        private readonly Lazy<IFeatureModule[]> _modules;
        protected readonly IThemePickerViewModel _themePickerViewModel;

        public abstract string Name { get;}
        public abstract bool FeatureDefaultRegistrationValue { get; }

        protected abstract IFeatureModule[] InitializeModules();

        public ThemingApplyThemesFeature(IThemePickerViewModel themePickerViewModel)
        {
            if (themePickerViewModel == null) { throw new ArgumentNullException(nameof(themePickerViewModel)); }
            _themePickerViewModel = themePickerViewModel;
            // Lazy keeps the virtual InitializeModules call out of the constructor and creates the
            // modules only once, with later calls returning the same array.
            _modules = new Lazy<IFeatureModule[]>(InitializeModules);
        }

        public virtual void Initialize(IAppContextProvider appContextProvider)
        {
            _featureSwitchAppContext = appContextProvider.GetContext<IFeatureSwitchAppContext>();
            _featureSwitchAppContext.RegisterFeature(Name, FeatureDefaultRegistrationValue);
        }

        public IEnumerable<IFeatureModule> GetModules() => _modules.Value;

        /// <summary>
        /// Initialize must run first; until then the context field is null and reading IsEnabled
        /// throws.
        /// </summary>
        public bool IsEnabled => _featureSwitchAppContext.IsFeatureEnabled(Name);
    }
}
