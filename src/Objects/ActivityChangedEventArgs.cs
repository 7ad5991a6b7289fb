/*
 * Carries, in readonly fields, a story action, the id it applied to and any ids the service
 * returned, which may be null.
 */
using System;
using System.Collections.Generic;
using Melretro.Newsfeed.Plugins.Helpers;

namespace Melretro.Newsfeed.Plugins.Objects
{
	public sealed class ActivityChangedEventArgs : EventArgs
	{
		readonly public StoryAction Action;
		readonly public int Id;
		readonly public IEnumerable<int> NewIds;

		public ActivityChangedEventArgs(StoryAction action, int id, IEnumerable<int> newIds)
		{
			Action = action;
			Id = id;
			NewIds = newIds;
		}
	}
}
