// Stand-in for the shared assembly Melretro.Newsfeed.Shared, written from the plug-in's callers.
// E-mail address checks and Newsfeed links.
using System;
using System.Text.RegularExpressions;

namespace Melretro.Newsfeed.Shared.Helpers
{
    public static class SmtpAddressHelper
    {
        private static readonly Regex AddressRegex = new Regex(
            @"^[^@\s<>,;""()\[\]\\]+@[A-Za-z0-9](?:[A-Za-z0-9-]*[A-Za-z0-9])?(?:\.[A-Za-z0-9](?:[A-Za-z0-9-]*[A-Za-z0-9])?)+$",
            RegexOptions.CultureInvariant);

        /// <summary>
        /// True when addresses is one valid address (singleAddress) or a list of valid addresses
        /// separated by ',' or ';' with at least one address (empty pieces are skipped).
        /// </summary>
        public static bool IsMailAddressValid(string addresses, bool singleAddress)
        {
            if (addresses == null)
                return false;
            if (singleAddress)
                return IsValid(addresses.Trim());

            int count = 0;
            foreach (string piece in addresses.Split(',', ';'))
            {
                string address = piece.Trim();
                if (address.Length == 0)
                    continue;
                if (!IsValid(address))
                    return false;
                count++;
            }
            return count > 0;
        }

        private static bool IsValid(string address)
        {
            string local = address.Split('@')[0];
            return AddressRegex.IsMatch(address) && !local.StartsWith(".") && !local.EndsWith(".") && !local.Contains("..");
        }
    }

    /// <summary>
    /// Newsfeed links, as copied between running consoles: newsfeed://server/action/id, e.g.
    /// newsfeed://SQLPROD01/ViewStory/42. The server part is URL-escaped (a '\' in an instance name
    /// is %5C); the action is an ActionType name (any case); the id may be left out.
    /// </summary>
    public static class LinkHelper
    {
        private const string Scheme = "newsfeed://";

        public enum ActionType
        {
            ViewStory
        }

        /// <summary>True when data has the shape of a Newsfeed link (starts with newsfeed://).</summary>
        public static bool IsPulseUrl(string data)
        {
            return data != null && data.Trim().StartsWith(Scheme, StringComparison.OrdinalIgnoreCase);
        }

        public class PulseLink
        {
            public PulseLink(string data)
            {
                if (!IsPulseUrl(data))
                    return;

                string[] parts = data.Trim().Substring(Scheme.Length).TrimEnd('/').Split('/');
                if (parts.Length < 2 || parts.Length > 3)
                    return;

                Server = Uri.UnescapeDataString(parts[0]);
                ActionType action;
                if (Server.Length == 0 || parts[1].Length == 0 || !char.IsLetter(parts[1][0]) || !Enum.TryParse(parts[1], true, out action) || !Enum.IsDefined(typeof(ActionType), action))
                    return;
                ActionType = action;

                int id = 0;
                if (parts.Length == 3 && !int.TryParse(parts[2], out id))
                    return;
                ActionId = id;
                IsValid = true;
            }

            public bool IsValid { get; private set; }
            public string Server { get; private set; }
            public ActionType ActionType { get; private set; }
            public int ActionId { get; private set; }
        }
    }
}
