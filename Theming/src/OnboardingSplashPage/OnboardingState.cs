/*
 * Reads and writes a registry flag that records whether onboarding has been shown. The constructor
 * rejects null arguments and fixes the key path once: the plugins key from the config context,
 * plus a subkey when one is given. The getter returns false when the value is absent.
 */
using System;
using SystemInterface.Microsoft.Win32;
using ObsaDex.ExtensibilityFramework.Camtasia.AppContexts;

namespace Theming.OnboardingSplashPage
{
	public class OnboardingState : IOnboardingStateProvider
	{
		public OnboardingState(IConfigAppContext configAppContext, string subkeyRelativePath, IRegistry registry)
		{
			if (configAppContext == null) { throw new ArgumentNullException("configAppContext"); }
			if (subkeyRelativePath == null) { throw new ArgumentNullException("subkeyRelativePath"); }
			if (registry == null) { throw new ArgumentNullException("registry"); }

			_pathToBaseKey = configAppContext.PathToPluginsKey;
			// An empty subkey leaves the plugins key itself as the base path.
			if (!string.IsNullOrEmpty(subkeyRelativePath))
			{
				_pathToBaseKey = _pathToBaseKey + regKeyPathSeparator + subkeyRelativePath;
			}
			_registry = registry;
		}

		public bool OnboardingWasShown
		{
			get
			{
				return Convert.ToBoolean(_registry.GetValue(_pathToBaseKey, onboardingShownName, false));
			}
			set { _registry.SetValue(_pathToBaseKey, onboardingShownName, value); }
		}

		private string _pathToBaseKey;
		private const string regKeyPathSeparator = "\\";
		private const string onboardingShownName = "OnboardingShown";
		private readonly IRegistry _registry;
	}
}
