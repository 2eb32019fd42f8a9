/*
 * Logos sub-feature that is switched off. It registers its name as disabled, reports IsEnabled as
 * false and yields no modules, so ThemingFeature.GetModules skips it.
 */
using System.Collections.Generic;
using System.Linq;

using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Camtasia;

namespace Theming
{
	public class ThemingLogosFeature : IFeature
	{
		public string Name
		{
			get { return FeatureNames.Logos; }
		}

		public bool IsEnabled
		{
			get { return false; }
		}

		public IEnumerable<IFeatureModule> GetModules()
		{
			return Enumerable.Empty<IFeatureModule>();
		}

		public void Initialize(IAppContextProvider appContextProvider)
		{
			_featureSwitchAppContext = appContextProvider.GetContext<IFeatureSwitchAppContext>();
			// Both the registration default and the override are false.
			_featureSwitchAppContext.RegisterFeature(Name, false);
			_featureSwitchAppContext.OverrideEnabledState(Name, false);
		}

		private IFeatureSwitchAppContext _featureSwitchAppContext;
	}
}
