using System;
using System.IO;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using Melretro.Newsfeed.Shared.DataModel;
using Melretro.Newsfeed.Shared.Interface;

namespace Melretro.Newsfeed.Plugins.Objects.Directory
{
	partial class DirectoryObject
	{
		static TracerX.Logger Log = TracerX.Logger.GetLogger("DirectoryObject");
		/// <summary>
		/// Images older than this are fetched again on the next read of Image.
		/// </summary>
		static TimeSpan _timeToLive = new TimeSpan(0, 15, 0);

		Directory.ObjectType _objectType;
		IDirectoryObject _object;

		bool _defaultImage = true;
		bool _followed;

		// object type member variables
		DateTime _objectLoaded = DateTime.MinValue;

		// image type member variables
		DateTime _imageLoaded = DateTime.MinValue;
		ImageType _imageType;
		Image _image;

		/// <summary>
		/// Loads the image at once; a service failure is logged, not thrown.
		/// </summary>
		public DirectoryObject(Directory.ObjectType baseType, IDirectoryObject baseObject)
		{
			_objectType = baseType;
			_object = baseObject;
			_objectLoaded = DateTime.Now;

			loadImage();
		}

		private DirectoryObject()
		{
		}

		public Directory.ObjectType ObjectType { get { return _objectType; } }
		public IDirectoryObject Object { get { return _object; } }

		public int Id { get { return _object.Id; } }
		public string Alias { get { return _object.Alias; } }
		public string Name { get { return _object.Name; } }
		public string ShortName { get { return _object.ShortName; } }
		public Image Image
		{
			get
			{
				// When the service has no image data _image stays null, so every read calls the
				// service again.
				if (_image == null || DateTime.Now.Subtract(_imageLoaded) > _timeToLive)
				{
					loadImage();
				}
				return _image;
			}
		}
		public bool Followed
		{
			get { return _followed; }
			set { _followed = value; }
		}

		public void UpdateAlias(string alias)
		{
			try
			{
				// The field is changed locally before saving; on failure the refresh reloads the
				// server's values.
				_object.Alias = alias;
				PulseModel.Default.UpdatePulseObject(_object);
			}
			catch
			{
				// don't overwrite the exception,
				// just try to refresh the data and re-throw the original exception
				try { RefreshDirectoryObject(); }
				catch { }
				throw;
			}
		}

		public void UpdateShortName(string shortName)
		{
			try
			{
				_object.ShortName = shortName;
				PulseModel.Default.UpdatePulseObject(_object);
			}
			catch
			{
				// don't overwrite the exception,
				// just try to refresh the data and re-throw the original exception
				try { RefreshDirectoryObject(); }
				catch { }
				throw;
			}
		}

		public void SetImage(ImageData imageData)
		{
			try
			{
				IPulseRemotingService pulseService = PulseModel.Default.GetPulseService();
				pulseService.SetImage(_object.Id, imageData);
			}
			catch (Exception exc)
			{
				Log.Error(String.Format("Error setting image for {0}.", _object.Name), exc);
				// The caller hears that the image was not saved.
				throw;
			}
			finally
			{
				// Runs even after a failed save so the cached object and image match the server.
				RefreshDirectoryObject();
			}
		}

		protected void loadImage()
		{
			try
			{
				IPulseRemotingService pulseService = PulseModel.Default.GetPulseService();
				// Passed by ref so the service can update the flag kept between calls.
				ImageData imageData = pulseService.GetImage(_object.Id, ref _defaultImage);

				// Cleared only after GetImage returns, so a failed call keeps the old image; a
				// decode failure leaves null and a retry on the next read.
				_image = null;
				_imageLoaded = DateTime.MinValue;

				if (imageData.Data.Length > 0)
				{
					// The image reads from its stream for as long as it lives, so the stream starts at
					// the data's beginning and is not disposed.
					MemoryStream stream = new MemoryStream(imageData.Data);
					if (stream.Length > 0)
					{
						_image = Image.FromStream(stream);
						_imageType = imageData.ImageType;
						_imageLoaded = DateTime.Now;
					}
					else
					{
						Log.InfoFormat("The requested image stream for {0} was empty.", _object.Name);
					}
				}
			}
			catch (Exception exc)
			{
				Log.Error(String.Format("Error getting image for {0}.", _object.Name), exc);
			}
		}

		protected void refreshDirectoryObject(IDirectoryObject newObject)
		{
			_object = newObject;
			_objectLoaded = DateTime.Now;
			loadImage();
		}
	}
}
