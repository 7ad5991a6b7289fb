/*
 * Lets a handler supply server info; Configured turns true once ServerInfo is set.
 */
using System;

namespace Melretro.Newsfeed.Plugins.Objects
{
	public sealed class ConfigurePulseEventArgs : EventArgs
	{
		public PulseServerInfo ServerInfo;

		public ConfigurePulseEventArgs()
		{
		}

		public bool Configured { get { return ServerInfo != null; } }
	}
}
