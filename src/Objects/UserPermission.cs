/*
 * Describes one user permission: rights granted for an application and asset, with an optional
 * application-asset id. All values are publicly settable after construction.
 */
using Melretro.Newsfeed.Shared.DataModel;

namespace Melretro.Newsfeed.Plugins.Objects
{
    internal class UserPermission
    {
        public int AppId { get; set; }
        public int AssetId { get; set; }
        public int? AppAssetId { get; set; }
        public Permission Rights { get; set; }

        public UserPermission(int appId, int assetId, int? appAssetId, Permission rights)
        {
            AppId = appId;
            AssetId = assetId;
            AppAssetId = appAssetId;
            Rights = rights;
        }
    }
}
