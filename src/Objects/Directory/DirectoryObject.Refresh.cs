namespace Melretro.Newsfeed.Plugins.Objects.Directory
{
	partial class DirectoryObject
	{
		/// <summary>
		/// Replaces the held object with the model's copy and fetches the image again. Users,
		/// servers and applications override this to reload through their own model call.
		/// </summary>
		public virtual void RefreshDirectoryObject()
		{
			refreshDirectoryObject(PulseModel.Default.GetPulseObject(Id));
		}
	}
}
