/*
 * Presents a server asset as a directory entry of the Server type, keeping its own reference to
 * the asset. Refreshing re-reads the asset from the shared model by id and hands it to the base
 * class. Profile edits are applied to that reference, saved through the model, then refreshed.
 */
using System;
using System.Drawing;
using Melretro.Newsfeed.Shared.DataModel;

namespace Melretro.Newsfeed.Plugins.Objects.Directory
{
    internal class PulseServer : DirectoryObject
    {
        public PulseServer(Asset asset)
            : base(Directory.ObjectType.Server, asset)
        {
            _asset = asset;
        }

        /// <summary>
        /// Reads the base class's stored object, so after a refresh this reflects whatever the base
        /// was given, not necessarily _asset.
        /// </summary>
        public Asset Server { get { return Object as Asset; } }

        public static Image DefaultImage{ get { return Properties.Resources.Server48; } }

        public override string ToString()
        {
            return _asset.Name;
        }

        public override void RefreshDirectoryObject()
        {
            // Replaces the local reference, dropping any unsaved changes made to the previous
            // asset object.
            _asset = PulseModel.Default.GetPulseAsset(_asset.Id);
            refreshDirectoryObject(_asset);
        }

        public void UpdateProfileInfo(string alias, string shortName, int? ownerId,  ImageData originalImage, ImageData scaledImage)
        {
            try
            {
                _asset.Alias = alias;
                _asset.ShortName = shortName;
                _asset.OwnerId = ownerId;
                PulseModel.Default.UpdatePulseObject(_asset, originalImage, scaledImage);
                RefreshDirectoryObject();
            }
            catch
            {
                // On a failed save the edited fields are still on _asset, so re-reading restores
                // the model's values before the error is rethrown.
                RefreshDirectoryObject();
                throw;
            }
        }

        private Asset		_asset;
    }
}
