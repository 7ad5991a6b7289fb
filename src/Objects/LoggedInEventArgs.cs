using System;
using Melretro.Newsfeed.Shared.DataModel;

namespace Melretro.Newsfeed.Plugins.Objects
{
	public sealed class LoggedInEventArgs : EventArgs
	{
		/// <summary>
		/// The user who has just signed in.
		/// </summary>
		public readonly User User;

		public LoggedInEventArgs(User user)
		{
			User = user;
		}
	}
}
