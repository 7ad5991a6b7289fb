using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melretro.Newsfeed.Plugins.Objects.Directory
{
	class DirectoryObjectList : List<DirectoryObject>
	{
		/// <summary>
		/// Linear search with ordinal comparison; returns the first match or null. A null alias
		/// matches objects whose alias is null.
		/// </summary>
		public DirectoryObject FindByAlias(string alias)
		{
			// return the first instance of the object with the match alias
			foreach (DirectoryObject obj in this)
			{
				if (obj.Object.Alias == alias)
					return obj;
			}
			return null;
		}

		/// <summary>
		/// Same rules as FindByAlias, applied to Name.
		/// </summary>
		public DirectoryObject FindByName(string name)
		{
			// return the first instance of the object with the matching name
			foreach (DirectoryObject obj in this)
			{
				if (obj.Object.Name == name)
					return obj;
			}
			return null;
		}
	}

	class ServerList : DirectoryObjectList
	{
	}
}
