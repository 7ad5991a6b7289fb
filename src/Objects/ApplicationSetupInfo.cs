/*
 * Holds an application's setup details: its name, its configuration text, whether the user
 * administers it, optional configuration and notification controls, and a configure handler. Each
 * of the five constructors fills a different subset. Name and configuration text become empty
 * strings when null or not given, so their getters never return null. The controls and the handler
 * stay null unless a constructor sets them.
 */
using System;
using Melretro.Newsfeed.Plugins.UI.Controls;

namespace Melretro.Newsfeed.Plugins.Objects
{
	class ApplicationSetupInfo
	{
		string _applicationName;
		string _configurationText;
		bool _userIsApplicationAdmin;
		PulseConfigurationControlBase _configurationControl;
		PulseConfigurationControlBase _notificationControl;

		/// <summary>
		/// Set only by the four-argument constructor and exposed through ConfigurePulseHandler.
		/// </summary>
		private event EventHandler<ConfigurePulseEventArgs> _configurePulseHandler;

		public ApplicationSetupInfo(string applicationName)
		{
			_applicationName = applicationName == null ? string.Empty : applicationName;
			_configurationText = string.Empty;
			_userIsApplicationAdmin = false;
		}

		public ApplicationSetupInfo(string applicationName, string configurationText, bool userIsApplicationAdmin)
		{
			_applicationName = applicationName == null ? string.Empty : applicationName;
			_configurationText = configurationText == null ? string.Empty : configurationText;
			_userIsApplicationAdmin = userIsApplicationAdmin;
		}

		public ApplicationSetupInfo(string applicationName, string configurationText, bool userIsApplicationAdmin, EventHandler<ConfigurePulseEventArgs> configurePulseHandler)
		{
			_applicationName = applicationName == null ? string.Empty : applicationName;
			_configurationText = configurationText == null ? string.Empty : configurationText;
			_userIsApplicationAdmin = userIsApplicationAdmin;
			_configurePulseHandler = configurePulseHandler;
		}

		public ApplicationSetupInfo(string applicationName, bool userIsApplicationAdmin, PulseConfigurationControlBase configurationControl)
		{
			_applicationName = applicationName == null ? string.Empty : applicationName;
			_configurationText = string.Empty;
			_userIsApplicationAdmin = userIsApplicationAdmin;
			_configurationControl = configurationControl;
		}

		public ApplicationSetupInfo(string applicationName, bool userIsApplicationAdmin, PulseConfigurationControlBase configurationControl, PulseConfigurationControlBase notificationControl)
		{
			_applicationName = applicationName == null ? string.Empty : applicationName;
			_configurationText = string.Empty;
			_userIsApplicationAdmin = userIsApplicationAdmin;
			_configurationControl = configurationControl;
			_notificationControl = notificationControl;
		}

		public string ApplicationName { get { return _applicationName; } }
		public string ConfigurationText { get { return _configurationText; } }
		public PulseConfigurationControlBase ConfigurationControl { get { return _configurationControl; } }
		public PulseConfigurationControlBase NotificationControl { get { return _notificationControl; } }
		public EventHandler<ConfigurePulseEventArgs> ConfigurePulseHandler { get { return _configurePulseHandler; } }
		public bool UserIsApplicationAdmin { get { return _userIsApplicationAdmin; } }
		
		/// <summary>
		/// A public field rather than a property, so any holder can change it after construction.
		/// </summary>
		public bool PulseIsAvailable = false;
	}
}
