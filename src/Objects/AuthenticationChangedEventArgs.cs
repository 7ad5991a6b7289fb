/*
 * Carries, in one readonly field, the user that an authentication-changed event reports.
 */
using System;
using Melretro.Newsfeed.Shared.DataModel;

namespace Melretro.Newsfeed.Plugins.Objects
{
	public sealed class AuthenticationChangedEventArgs : EventArgs
	{
		public readonly User User;

		public AuthenticationChangedEventArgs(User user)
		{
			User = user;
		}
	}
}
