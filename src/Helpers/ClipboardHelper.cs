/*
 * Passes Newsfeed requests between processes through the Windows clipboard. SetClipboardData wraps
 * a string in a timestamped PulseClipboardDataObject under a named clipboard format. StartListener
 * adds a window to the clipboard viewer chain, and that window's messages go to
 * ProcessClipboardMessage. On each clipboard change it reads and clears that format, and
 * ParseClipboardData checks the request against the configured server before opening the story.
 * All methods share _clipboardNextPtr, so StartListener must run before messages arrive, and
 * StopListener should be called with the same handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Melretro.Newsfeed.Shared.Helpers;
using Melretro.Newsfeed.Plugins.UI;
using Melretro.Newsfeed.Plugins.UI.Views;

namespace Melretro.Newsfeed.Plugins.Helpers
{
    public class ClipboardHelper
    {
        private static readonly TracerX.Logger Log = TracerX.Logger.GetLogger(typeof(ClipboardHelper));

        /// <summary>
        /// GetFormat registers the name if needed, so every process using the same name gets the
        /// same format id and can read data placed by another instance.
        /// </summary>
        private static DataFormats.Format _clipboardDataFormat = DataFormats.GetFormat("Melretro.Newsfeed.ClipboardFormat");

        // clipboard next viewer pointer
        static IntPtr _clipboardNextPtr;

        #region native methods

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern System.IntPtr SetClipboardViewer(System.IntPtr hWndNewViewer);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        internal static extern bool ChangeClipboardChain(System.IntPtr hWndRemove, System.IntPtr hWndNewNext);

        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        internal static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);
        #endregion

        #region constants
        public enum Messages
        {
            WM_DRAWCLIPBOARD = 0x308,
            WM_CHANGECBCHAIN = 0x30D
        }
        #endregion

        /// <summary>
        /// SetClipboardViewer returns the window that was first in the chain before this one, or
        /// zero when there was none, and that window becomes the forwarding target.
        /// </summary>
        internal static void StartListener(IntPtr handle)
        {
            _clipboardNextPtr = SetClipboardViewer(handle);
        }

        /// <summary>
        /// Removes the window from the chain and links its successor in its place; pass the handle
        /// that was given to StartListener.
        /// </summary>
        internal static void StopListener(IntPtr handle)
        {
            ChangeClipboardChain(handle, _clipboardNextPtr);
        }

        /// <summary>
        /// Returns true only when a clipboard change carried a Newsfeed request that
        /// ParseClipboardData acted on; every other message, including chain maintenance, returns
        /// false.
        /// </summary>
        internal static bool ProcessClipboardMessage(Message msg)
        {
            switch (msg.Msg)
            {
                case (int)Messages.WM_DRAWCLIPBOARD:
                    string data;
                    // When this format is present the message is not forwarded to the next viewer,
                    // whatever ParseClipboardData returns; other clipboard changes go on down the
                    // chain below.
                    if (GetClipboardData(out data))
                    {
                        // data was set by NewsFeed app
                        return ParseClipboardData(data);
                    }

                    // pass on this message to other Applications (in case there are some other Applications listening to Clipboard changes)
                    SendMessage(_clipboardNextPtr, msg.Msg, msg.WParam, msg.LParam);
                    break;

                //Implement Change Clipboard Chain message as described in PInvoke.net
                case (int)Messages.WM_CHANGECBCHAIN:
                    // WParam is the window leaving the chain and LParam is its successor: if the
                    // leaving window is our next one we relink to its successor, otherwise the
                    // message is passed along.
                    if (msg.WParam == _clipboardNextPtr)
                    {
                        _clipboardNextPtr = msg.LParam;
                    }
                    else
                    {
                        SendMessage(_clipboardNextPtr, msg.Msg, msg.WParam, msg.LParam);
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// copy=true keeps the data on the clipboard after this process exits; any exception is
        /// logged and turned into a false result.
        /// </summary>
        internal static bool SetClipboardData(string data)
        {
            try
            {
                var dataObj = new DataObject(_clipboardDataFormat.Name, new PulseClipboardDataObject(DataType.String, data));
                Clipboard.SetDataObject(dataObj, true);

                return true;
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("Error setting clipboard data. {0}", ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Returns true whenever this format is on the clipboard, even if the payload is too old or
        /// not a string, and in that case data stays empty. The clipboard is cleared on each hit,
        /// so a request is consumed once. Example: an object created 2 minutes ago yields its
        /// string, while one created 5 minutes ago yields string.Empty but still returns true.
        /// </summary>
        private static bool GetClipboardData(out string data)
        {
            data = string.Empty;
            var iData = Clipboard.GetDataObject();
            if (iData.GetDataPresent(_clipboardDataFormat.Name))
            {
                var pulseDataObject = (PulseClipboardDataObject)iData.GetData(_clipboardDataFormat.Name, true);

                if (DateTime.Now.Subtract(pulseDataObject.Created).TotalMinutes < 3 && pulseDataObject.DataType == DataType.String)
                {
                    data = pulseDataObject.Data.ToString();
                }
                Clipboard.Clear();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks run in order: the text is a Newsfeed link, it is valid, a server connection
        /// exists, and the link's server matches by culture-aware, case-insensitive comparison. The
        /// first failing check logs and returns false. Only ViewStory with an ActionId above zero
        /// opens the story and returns true; an id of 0 or less, or any other action, is rejected.
        /// </summary>
        private static bool ParseClipboardData(string data)
        {
            if (LinkHelper.IsPulseUrl(data))
            {
                var link = new LinkHelper.PulseLink(data);

                if (!link.IsValid)
                {
                    Log.WarnFormat("Invalid Newsfeed request {0}", data);
                    return false;
                }

                if (!PulseModel.Default.PulsePlatformConnectionInfoExists)
                {
                    Log.WarnFormat("No Newsfeed server is configured to receive the News Feed request {0}", data);
                    return false;
                }

                if (!link.Server.Equals(PulseModel.Default.PulsePlatformConnectionInfo.ServerName, StringComparison.CurrentCultureIgnoreCase))
                {
                    Log.WarnFormat("The clipboard request is for the Newsfeed server {0}, but the application is using the Newsfeed server {1} in Newsfeed request {2}",
                        link.Server, PulseModel.Default.PulsePlatformConnectionInfo.ServerName, data);
                    return false;
                }

                switch (link.ActionType)
                {
                    case LinkHelper.ActionType.ViewStory:
                        if (link.ActionId > 0)
                        {
                            Log.WarnFormat("Newsfeed request received to View Story {0}", link.ActionId);

                            PulseController.Default.ShowStoryDetailsView(PulseSubViews.NF_Story, link.ActionId);
                            return true;
                        }

                        Log.WarnFormat("No story id passed for View Story action in the Newsfeed request {0}", data);
                        return false;

                    default:
                        Log.WarnFormat("Action request {0} not handled in the Newsfeed request {1}", link.ActionType, data);
                        return false;
                }
            }

            Log.WarnFormat("Clipboard action is not a valid Newsfeed request {0}", data);
            return false;
        }

        /// <summary>
        /// Serializable so the object can be placed on the clipboard and read back. Created records
        /// local time at construction and drives the three-minute limit in GetClipboardData.
        /// </summary>
        [Serializable]
        internal class PulseClipboardDataObject
        {
            public PulseClipboardDataObject(DataType dataType, object data)
            {
                _created = DateTime.Now;
                _dataType = dataType;
                _data = data;
            }

            private DateTime _created;
            public DateTime Created
            {
                get { return _created; }
            }

            private DataType _dataType;
            public DataType DataType
            {
                get { return _dataType; }
            }

            private object _data;
            public object Data
            {
                get { return _data; }
            }
        }

        internal enum DataType
        {
            String = 1
        }
    }
}
