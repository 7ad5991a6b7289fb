/*
 * Immutable event data naming an asset that changed, by id, name and asset type, all fixed in the
 * constructor and exposed read-only.
 */
using System;
using Melretro.Newsfeed.Shared.DataModel;

namespace Melretro.Newsfeed.Plugins.Objects
{
    public sealed class AssetChangedEventArgs:EventArgs
    {
        private int             _id;
        private string          _name;
        private AssetType       _assetType;

        public AssetChangedEventArgs(int id, string name, AssetType assetType)
        {
            _id         = id;
            _name       = name;
            _assetType  = assetType;
        }

        public int              AssetId{ get { return _id; } }
        public string           Name { get { return _name; } }
        public AssetType        AssetType { get { return _assetType; } }
    }
}
