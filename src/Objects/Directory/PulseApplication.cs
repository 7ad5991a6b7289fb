/*
 * Wraps a directory Application and keeps a typed reference beside the base object, so refreshes
 * and profile updates can use its id and fields. A refresh fetches the application again by id and
 * hands it to the base class, which replaces the stored object and reloads its image.
 */
using System;
using System.IO;
using System.Drawing;
using Melretro.Newsfeed.Shared.DataModel;
using Melretro.Newsfeed.Shared.Interface;

namespace Melretro.Newsfeed.Plugins.Objects.Directory
{
	class PulseApplication : DirectoryObject
	{
		Shared.DataModel.Application _application;

		public PulseApplication(Shared.DataModel.Application application)
			: base(Directory.ObjectType.Application, application)
		{
			_application = application;
		}

		public Shared.DataModel.Application Application { get { return Object as Shared.DataModel.Application; } }

		public static Image DefaultImage { get { return Properties.Resources.Server48; } }

		public override void RefreshDirectoryObject()
		{
			_application = PulseModel.Default.GetPulseApplication(_application.Id);
			refreshDirectoryObject(_application);
		}

		public void UpdateProfileInfo(string alias, string shortName, int? ownerId, ImageData originalImage, ImageData scaledImage)
		{
			try
			{
				_application.Alias = alias;
				_application.ShortName = shortName;
				_application.OwnerId = ownerId;
				
				// Alias, short name and owner are already set on the held object, so after a
				// failure it differs from the server until the catch block refreshes it.
				PulseModel.Default.UpdatePulseObject(_application, originalImage, scaledImage);
				RefreshDirectoryObject();
			}

			catch
			{
				// don't overwrite the exception,
				// just refresh the data and re-throw the original exception
				RefreshDirectoryObject();
				// If the refresh itself throws, that exception leaves instead of the original.
				throw;
			}
		}
	}
}
