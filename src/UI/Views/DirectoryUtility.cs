/*
 * Builds JSON text by hand for directory listings and for favorite, follower and following lists.
 * DirectoriesToJson wraps paging fields around an array whose items come from DirectoryToJson,
 * which first looks each entry's Id up in the caller's followings and favorites and then writes
 * the entry according to its runtime type. Follower and Following lists are first turned into
 * Favorite objects by the two converter delegates, so one pair of FavoritesToJson/FavoriteToJson
 * methods writes all three kinds. Strings go through StoryUtility.EscapeJson and booleans through
 * StoryUtility.BoolToJson. Every member is static and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Melretro.Newsfeed.Shared.DataModel;
using Melretro.Newsfeed.Shared.Services;
using Melretro.Newsfeed.Plugins.Objects;

namespace Melretro.Newsfeed.Plugins.UI.Views
{
    public static class DirectoryUtility
    {
        /// <summary>
        /// Writes {"HasMore":..,"TotalPages":..,"List":[..]}. Items appear in the order of objects,
        /// and each item's Index is its position in that list.
        /// </summary>
        public static string DirectoriesToJson(List<IDirectoryObject> objects, List<Following> followings, List<Favorite> favorites, bool hasMore, int totalPages)
        {
            StringBuilder response = new StringBuilder();
            response.Append("{");
            response.Append(string.Format("\"HasMore\": {0},", StoryUtility.BoolToJson(hasMore)));
            // TotalPages is clamped to at least 1. A caller passing 0 or -2 gets 1, so an empty
            // result still reports one page.
            response.Append(string.Format("\"TotalPages\": {0},", Math.Max(totalPages, 1)));
            response.Append("\"List\":[");
            
            for (int i = 0; i < objects.Count; i++)
            {
                response.Append(DirectoryToJson(i, objects[i], followings, favorites));
                // A comma follows every item but the last. For three objects, commas are written
                // after indices 0 and 1 only, which keeps the array valid JSON.
                if (i < objects.Count - 1)
                {
                    response.Append(",");
                }
            }

            response.Append("]}");
            return response.ToString();
        }

        /// <summary>
        /// Both flags are worked out from the Id before dispatching. The type tests run in the
        /// order User, Application, Asset, and an object of none of these types gives an empty
        /// string.
        /// </summary>
        public static string DirectoryToJson(int idx, IDirectoryObject dirObject, List<Following> followings, List<Favorite> favorites)
        {
            bool isFollowing = IsFollowing(followings, dirObject.Id);
            bool isFavorite = IsFavorite(favorites, dirObject.Id);

            if (dirObject is User)
            {
                return DirectoryUserToJson(idx, dirObject as User, isFollowing, isFavorite);
            }
            else if (dirObject is Application)
            {
                return DirectoryApplicationToJson(idx, dirObject as Application, isFollowing, isFavorite);
            }
            else if (dirObject is Asset)
            {
                return DirectoryAssetToJson(idx, dirObject as Asset, isFollowing, isFavorite);
            }

            return "";
        }

        /// <summary>
        /// Starts with the same Index/IsFollowing/IsFavorite fields as the application and asset
        /// writers, then adds the user's own properties. The last field has no trailing comma, so
        /// the closing brace follows it directly.
        /// </summary>
        public static string DirectoryUserToJson(int idx, User user, bool IsFollowing, bool IsFavorite)
        {
            StringBuilder response = new StringBuilder();
            response.Append("{");
            response.Append(string.Format("\"Index\":{0},", idx));
            response.Append(string.Format("\"IsFollowing\":{0},", StoryUtility.BoolToJson(IsFollowing)));
            response.Append(string.Format("\"IsFavorite\":{0},", StoryUtility.BoolToJson(IsFavorite)));
            response.Append(string.Format("\"Alias\":\"{0}\",", StoryUtility.EscapeJson(user.Alias)));
            // AliasUI is the alias after StoryUtility.ProcessLongWord and is escaped after that
            // call, so whatever that call inserts is escaped too. Alias keeps the unprocessed
            // value.
            response.Append(string.Format("\"AliasUI\":\"{0}\",", StoryUtility.EscapeJson(StoryUtility.ProcessLongWord(user.Alias))));
            response.Append(string.Format("\"FirstName\":\"{0}\",", StoryUtility.EscapeJson(user.FirstName)));
            response.Append(string.Format("\"FullName\":\"{0}\",", StoryUtility.EscapeJson(user.FullName)));
            response.Append(string.Format("\"Id\":{0},", user.Id));
            response.Append(string.Format("\"ImageId\":{0},", user.ImageId));
            response.Append(string.Format("\"IsDeleted\":{0},", StoryUtility.BoolToJson(user.IsDeleted)));
            response.Append(string.Format("\"IsDisabled\":{0},", StoryUtility.BoolToJson(user.IsDisabled)));
            response.Append(string.Format("\"LastName\":\"{0}\",", StoryUtility.EscapeJson(user.LastName)));
            response.Append(string.Format("\"MobilePhone\":\"{0}\",", StoryUtility.EscapeJson(user.MobilePhone)));
            response.Append(string.Format("\"Name\":\"{0}\",", StoryUtility.EscapeJson(user.Name)));
            // A missing OwnerId is written as -1 rather than JSON null, so OwnerId is always a
            // number.
            response.Append(string.Format("\"OwnerId\":{0},", user.OwnerId.HasValue ? user.OwnerId.Value : -1));
            response.Append(string.Format("\"ShortName\":\"{0}\",", StoryUtility.EscapeJson(user.ShortName)));
            response.Append(string.Format("\"Title\":\"{0}\",", StoryUtility.EscapeJson(user.Title)));
            response.Append(string.Format("\"WorkPhone\":\"{0}\"", StoryUtility.EscapeJson(user.WorkPhone)));
            response.Append("}");

            return response.ToString();
        }

        /// <summary>
        /// Uses the user layout without the first, last and full name or the phone fields. It adds
        /// ApplicationType and EndPoint, and writes ShortName under both Title and ShortName.
        /// </summary>
        public static string DirectoryApplicationToJson(int idx, Application application, bool IsFollowing, bool IsFavorite)
        {
            StringBuilder response = new StringBuilder();
            response.Append("{");
            response.Append(string.Format("\"Index\":{0},", idx));
            response.Append(string.Format("\"IsFollowing\":{0},", StoryUtility.BoolToJson(IsFollowing)));
            response.Append(string.Format("\"IsFavorite\":{0},", StoryUtility.BoolToJson(IsFavorite)));
            response.Append(string.Format("\"Alias\":\"{0}\",", StoryUtility.EscapeJson(application.Alias)));
            response.Append(string.Format("\"AliasUI\":\"{0}\",", StoryUtility.EscapeJson(StoryUtility.ProcessLongWord(application.Alias))));
            response.Append(string.Format("\"ApplicationType\":\"{0}\",", application.ApplicationType));
            response.Append(string.Format("\"EndPoint\":\"{0}\",", application.EndPoint));
            response.Append(string.Format("\"Id\":{0},", application.Id));
            response.Append(string.Format("\"ImageId\":{0},", application.ImageId));
            response.Append(string.Format("\"IsDeleted\":{0},", StoryUtility.BoolToJson(application.IsDeleted)));
            response.Append(string.Format("\"IsDisabled\":{0},", StoryUtility.BoolToJson(application.IsDisabled)));
            response.Append(string.Format("\"Name\":\"{0}\",", StoryUtility.EscapeJson(application.Name)));
            response.Append(string.Format("\"OwnerId\":{0},", application.OwnerId.HasValue ? application.OwnerId.Value : -1));
            response.Append(string.Format("\"Title\":\"{0}\",", StoryUtility.EscapeJson(application.ShortName)));
            response.Append(string.Format("\"ShortName\":\"{0}\"", StoryUtility.EscapeJson(application.ShortName)));
            response.Append("}");

            return response.ToString();
        }

        /// <summary>
        /// Uses the same layout as the application writer, with AssetType in place of
        /// ApplicationType and EndPoint.
        /// </summary>
        public static string DirectoryAssetToJson(int idx, Asset asset, bool IsFollowing, bool IsFavorite)
        {
            StringBuilder response = new StringBuilder();
            response.Append("{");
            response.Append(string.Format("\"Index\":{0},", idx));
            response.Append(string.Format("\"IsFollowing\":{0},", StoryUtility.BoolToJson(IsFollowing)));
            response.Append(string.Format("\"IsFavorite\":{0},", StoryUtility.BoolToJson(IsFavorite)));
            response.Append(string.Format("\"Alias\":\"{0}\",", StoryUtility.EscapeJson(asset.Alias)));
            response.Append(string.Format("\"AliasUI\":\"{0}\",", StoryUtility.EscapeJson(StoryUtility.ProcessLongWord(asset.Alias))));
            response.Append(string.Format("\"AssetType\":\"{0}\",", asset.AssetType));
            response.Append(string.Format("\"Id\":{0},", asset.Id));
            response.Append(string.Format("\"ImageId\":{0},", asset.ImageId));
            response.Append(string.Format("\"IsDeleted\":{0},", StoryUtility.BoolToJson(asset.IsDeleted)));
            response.Append(string.Format("\"IsDisabled\":{0},", StoryUtility.BoolToJson(asset.IsDisabled)));
            response.Append(string.Format("\"Name\":\"{0}\",", StoryUtility.EscapeJson(asset.Name)));
            response.Append(string.Format("\"OwnerId\":{0},", asset.OwnerId.HasValue ? asset.OwnerId.Value : -1));
            response.Append(string.Format("\"Title\":\"{0}\",", StoryUtility.EscapeJson(asset.ShortName)));
            response.Append(string.Format("\"ShortName\":\"{0}\"", StoryUtility.EscapeJson(asset.ShortName)));
            response.Append("}");

            return response.ToString();
        }

        /// <summary>
        /// A null or empty list means nothing is followed. Otherwise a linear scan matches on
        /// ObjectId, so the cost of each lookup grows with the list size, and duplicate entries
        /// change nothing.
        /// </summary>
        private static bool IsFollowing(List<Following> followings, int id)
        {
            if(followings == null || followings.Count == 0)
            {
                return false;
            }

            return followings.Exists(a => a.ObjectId == id);
        }

        /// <summary>
        /// Array overload for callers that hold only the followed ids; it compares the ids directly
        /// instead of going through ObjectId.
        /// </summary>
        public static bool IsFollowing(int[] followings, int id)
        {
            if (followings == null || followings.Length == 0)
            {
                return false;
            }

            return Array.Exists(followings, a => a == id);
        }

        /// <summary>
        /// Same rule as IsFollowing: null or empty gives false, and otherwise any entry with a
        /// matching ObjectId gives true.
        /// </summary>
        private static bool IsFavorite(List<Favorite> favorites, int id)
        {
            if (favorites == null || favorites.Count == 0)
            {
                return false;
            }

            return favorites.Exists(a => a.ObjectId == id);
        }

        /// <summary>
        /// Recasts a Follower from the followed side. The following user becomes the object, so
        /// ObjectId, image, alias and name come from the User* fields. The follower's ObjectId
        /// becomes UserId, which FavoriteToJson writes as FromUserId.
        /// </summary>
        static Converter<Follower, Favorite> _converterFollowerToFavorite = delegate(Follower a)
        {
            return new Favorite()
            {
                ObjectId = a.UserId,
                ObjectImageId = a.UserImageId,
                ObjectAlias = a.UserAlias,
                UserId = a.ObjectId,
                ObjectName = a.UserName
            };
        };

        /// <summary>
        /// Returns the Following itself, relying on Following converting to Favorite. No fields are
        /// remapped.
        /// </summary>
        static Converter<Following, Favorite> _converterFollowingToFavorite = delegate(Following a)
        {
            return a;
        };

        /// <summary>
        /// With no followings list, every item is written with IsFollowing false.
        /// </summary>
        public static string FollowersToJson(List<Follower> followers)
        {
            List<Favorite> data = followers.ConvertAll(_converterFollowerToFavorite);
            return FavoritesToJson(data);
        }

        /// <summary>
        /// Each follower's IsFollowing is found by looking up the follower's user id (its ObjectId
        /// after conversion) in followings.
        /// </summary>
        public static string FollowersToJson(List<Follower> followers, List<Following> followings)
        {
            List<Favorite> data = followers.ConvertAll(_converterFollowerToFavorite);
            return FavoritesToJson(data, followings);
        }

        public static string FollowingsToJson(List<Following> followings)
        {
            List<Favorite> data = followings.ConvertAll(_converterFollowingToFavorite);
            return FavoritesToJson(data);
        }

        /// <summary>
        /// otherfollowings supplies the items; currentuserfollowings only sets each item's
        /// IsFollowing flag.
        /// </summary>
        public static string FollowingsToJson(List<Following> otherfollowings, List<Following> currentuserfollowings)
        {
            List<Favorite> data = otherfollowings.ConvertAll(_converterFollowingToFavorite);
            return FavoritesToJson(data, currentuserfollowings);
        }

        /// <summary>
        /// Produces a bare JSON array with no wrapper object, unlike DirectoriesToJson. Every item
        /// has IsFollowing false.
        /// </summary>
        public static string FavoritesToJson(List<Favorite> favorites)
        {
            StringBuilder response = new StringBuilder();

            response.Append("[");

            for (int i = 0; i < favorites.Count; i++)
            {
                response.Append(FavoriteToJson(i, favorites[i]));
                if (i < favorites.Count - 1)
                {
                    response.Append(",");
                }
            }

            response.Append("]");

            return response.ToString();
        }

        /// <summary>
        /// Produces the same array, but each item's IsFollowing comes from followings. A null or
        /// empty followings list makes every flag false.
        /// </summary>
        public static string FavoritesToJson(List<Favorite> favorites, List<Following> followings )
        {
            StringBuilder response = new StringBuilder();
            bool isFollowing = false;
            response.Append("[");

            for (int i = 0; i < favorites.Count; i++)
            {
                isFollowing = IsFollowing(followings, favorites[i].ObjectId);
                response.Append(FavoriteToJson(i, favorites[i], isFollowing));
                if (i < favorites.Count - 1)
                {
                    response.Append(",");
                }
            }

            response.Append("]");

            return response.ToString();
        }

        public static string FavoriteToJson(int idx, Favorite favorite)
        {
            return FavoriteToJson(idx, favorite, false);
        }

        public static string FavoriteToJson(int idx, Favorite favorite, bool isFollowing)
        {
            StringBuilder response = new StringBuilder();
            string image = "";
            // ObjectType is matched case-sensitively against "User", "Asset" and "Application".
            // Any other value, including a different casing, leaves ObjectImage empty.
            switch (favorite.ObjectType)
            {
                case "User":
                    image = "user16";
                    break;
                case "Asset":
                    image = "asset16";
                    break;
                case "Application":
                    image = "app16";
                    break;
                default:
                    image = "";
                    break;
            }

            response.Append("{");
            response.Append(string.Format("\"Index\":{0},", idx));
            response.Append(string.Format("\"Alias\":\"{0}\",", StoryUtility.EscapeJson(favorite.ObjectAlias)));
            response.Append(string.Format("\"AliasUI\":\"{0}\",", StoryUtility.EscapeJson(StoryUtility.ProcessLongWord(favorite.ObjectAlias))));
            // CanView calls PulseModel.Default.IsUserAuthorizedForAsset with the ObjectId for
            // every item, whatever its ObjectType, so writing a list makes one such call per item.
            response.Append(string.Format("\"CanView\":{0},", StoryUtility.BoolToJson(PulseModel.Default.IsUserAuthorizedForAsset(favorite.ObjectId))));
            response.Append(string.Format("\"IsFollowing\":{0},", StoryUtility.BoolToJson(isFollowing)));
            response.Append(string.Format("\"Id\":{0},", favorite.ObjectId));
            response.Append(string.Format("\"ImageId\":{0},", favorite.ObjectImageId));
            response.Append(string.Format("\"FromUserId\":{0},", favorite.UserId));
            // FullName is filled from ObjectAlias, the same value that Alias carries.
            response.Append(string.Format("\"FullName\":\"{0}\",", StoryUtility.EscapeJson(favorite.ObjectAlias)));
            response.Append(string.Format("\"ObjectImage\":\"{0}\",", image));
            response.Append(string.Format("\"ObjectType\":\"{0}\"", favorite.ObjectType));
            response.Append("}");

            return response.ToString();
        }        
    }    
}
