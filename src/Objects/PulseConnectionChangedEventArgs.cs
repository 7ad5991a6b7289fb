/*
 * Reports a connection change: built with server info it means connected, while the parameterless
 * constructor or a null argument means disconnected.
 */
using System;

namespace Melretro.Newsfeed.Plugins.Objects
{
	public sealed class PulseConnectionChangedEventArgs : EventArgs
	{
		PulseServerInfo _pulseServerInfo;

		public PulseConnectionChangedEventArgs() { _pulseServerInfo = null; }
		public PulseConnectionChangedEventArgs(PulseServerInfo pulseServerInfo) { _pulseServerInfo = pulseServerInfo; }
		public bool Connected { get { return _pulseServerInfo != null; } }
	}
}
