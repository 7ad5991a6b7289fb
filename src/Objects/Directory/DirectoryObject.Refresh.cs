namespace Melretro.Newsfeed.Plugins.Objects.Directory
{
	abstract partial class DirectoryObject
	{
		/// <summary>
		/// Replaces the held object with the model's copy and fetches the image again. Every
		/// object is a user, a server or an application, and each reloads through its own model
		/// call.
		/// </summary>
		public abstract void RefreshDirectoryObject();
	}
}
