using System;
using Melretro.Newsfeed.Shared.DataModel;

namespace Melretro.Newsfeed.Plugins.Objects.Directory
{
	class PulseUser : DirectoryObject
	{
		/// <summary>
		/// Typed copy of the base object; RefreshDirectoryObject replaces both together.
		/// </summary>
		User _user;

		public PulseUser(User user)
			: base(Directory.ObjectType.User, user)
		{
			_user = user;
		}

		public string FirstName { get { return _user.FirstName; } }
		public string LastName { get { return _user.LastName; } }

		/// <summary>
		/// Reloading the signed-in user also replaces the model's CurrentUser, which tells the
		/// account menu and the feed that the user's properties changed. A failed reload (logged
		/// by the model) keeps the copy held, so the object stays usable and an update that
		/// failed still rethrows its own exception.
		/// </summary>
		public override void RefreshDirectoryObject()
		{
			User user = PulseModel.Default.GetPulseUser(_user.Id);
			if (user == null)
				return;
			_user = user;
			refreshDirectoryObject(_user);
		}

		public void UpdateName(string firstName, string lastName)
		{
			try
			{
				_user.FirstName = firstName;
				_user.LastName = lastName;
				PulseModel.Default.UpdatePulseUser(_user);
				RefreshDirectoryObject();
			}
			catch
			{
				// don't overwrite the exception,
				// just refresh the data and re-throw the original exception
				RefreshDirectoryObject();
				throw;
			}
		}

		/// <summary>
		/// The e-mail address is the user's Name.
		/// </summary>
		public void UpdateEmail(string email)
		{
			try
			{
				_user.Name = email;
				PulseModel.Default.UpdatePulseUser(_user);
				RefreshDirectoryObject();
			}
			catch
			{
				RefreshDirectoryObject();
				throw;
			}
		}

		/// <summary>
		/// An original image needs its scaled copy too; with no original the picture is kept.
		/// </summary>
		public void UpdateProfileInfo(string title, string workPhone, string mobilePhone, ImageData originalImage, ImageData scaledImage)
		{
			try
			{
				_user.Title = title;
				_user.WorkPhone = workPhone;
				_user.MobilePhone = mobilePhone;
				PulseModel.Default.UpdatePulseUser(_user, originalImage, scaledImage);
				RefreshDirectoryObject();
			}
			catch
			{
				RefreshDirectoryObject();
				throw;
			}
		}
	}
}
