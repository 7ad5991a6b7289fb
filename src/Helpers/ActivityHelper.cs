/*
 * Parses activity text in which each link is written as "@[id:text]", replacing the markup with
 * its text and recording where that text lands. It also runs story actions through the pulse
 * service for the current user. ProcessText returns an ActivityTextData holding the raw text, the
 * display text and ActivityLinkValue entries whose Begin and Length index into the display text,
 * and GetLinkText reads those spans back. The other helpers map an importance to an icon and
 * format a post time.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;
using Melretro.Newsfeed.Shared.DataModel;

namespace Melretro.Newsfeed.Plugins.Helpers
{
	class ActivityHelper
	{
		const string _const_linkBegin = "@[";
		const string _const_linkEnd = "]";
		const char _const_linkSep = ':';

		/// <summary>
		/// Builds "@[{id}:{name}] {text}", so ProcessText(12, "Bob", "hi") gives the display text
		/// "Bob hi" with one link at 0, length 3 and object id 12.
		/// </summary>
		static string _const_commentFormat = _const_linkBegin + "{0}" + _const_linkSep + "{1}" + _const_linkEnd + " {2}";

		public static ActivityTextData ProcessText(int id, string name, string text)
		{
			return ProcessText(String.Format(_const_commentFormat, id, name, text));
		}

		public static ActivityTextData ProcessText(string text)
		{
			// Process text structure:
			//		"@[<ID>:<DISPLAYTEXT>]"
			// Example:
			//		"@[1234:Some Link]"
			// Notes:
			//		escape processing not supported
			//		special instruction support not supported
			
			string displayText = text;
			List<ActivityLinkValue> linkValues = new List<ActivityLinkValue>();

			// A null text, markup without ':' or without a closing ']' stops parsing; links handled
			// so far are kept and the rest stays as raw markup.
			try
			{
				int nextstart = displayText.IndexOf(_const_linkBegin);
				while (nextstart >= 0)
				{
					string intermediate = displayText.Substring(nextstart + _const_linkBegin.Length);
					int nested = intermediate.IndexOf(_const_linkBegin);
					// Only the part up to the first "]" counts, so neither the id nor the link
					// text can hold "]"; with no "]" the whole rest is kept.
					intermediate = intermediate.Split(new string[] { _const_linkEnd }, 2, StringSplitOptions.None)[0];

					// Trace "@[1:a @[2:b] c]": the outer text "1:a @[2:b" holds "@[" at 4, so the
					// search moves on; "@[2:b]" becomes "b" at 6, then the outer markup becomes "a
					// b c" and the inner link shifts back by 4 to begin at 2.
					if (nested < 0 || nested > intermediate.Length)
					{
						string[] link_id_text = intermediate.Split(new char[] { _const_linkSep }, 2);
						// Only this markup is replaced; the same markup later in the text is a link of
						// its own. Markup with no closing "]" throws here and ends the parsing.
						displayText = displayText.Remove(nextstart, _const_linkBegin.Length + intermediate.Length + _const_linkEnd.Length).Insert(nextstart, link_id_text[1]);
						// Links already found inside this markup's text move back by the "@[id:" removed.
						for (int i = 0; i < linkValues.Count; i++)
						{
							if (linkValues[i].Begin > nextstart)
								linkValues[i] = new ActivityLinkValue(linkValues[i].Begin - (_const_linkBegin.Length + link_id_text[0].Length + 1), linkValues[i].Length, Convert.ToString(linkValues[i].LinkObject));
						}
						// Begin is where the link text now starts in the display text; the id
						// string decides between object and metric kind.
						linkValues.Add(new ActivityLinkValue(nextstart, link_id_text[1].Length, link_id_text[0]));
						// Restarting is needed because the replacement shortened the text and shifted
						// every later offset.
						nextstart = displayText.IndexOf(_const_linkBegin); // start again at the beginning
					}
					else
					{
						nextstart = displayText.IndexOf(_const_linkBegin, nextstart + _const_linkBegin.Length); // to proceed nested link markdown
					}
				}
			}
			catch (Exception)
			{
				;	// parse errors don't malform display text or linkvalue collection
			}

			return new ActivityTextData(text, displayText, linkValues);
		}

		public static string GetDisplayTime(DateTime postTime, DateTime currentTime)
		{
			return Shared.Utility.DisplayTime(postTime, currentTime);
		}

		public static System.Drawing.Image GetSeverityImage(Importance importance)
		{
			// Critical, Warning and Informational each map to a resource image; any other
			// importance gives null.
			switch (importance)
			{
				case Importance.Critical:
					return Melretro.Newsfeed.Plugins.Properties.Resources.RemainedCritical2;
				case Importance.Warning:
					return Melretro.Newsfeed.Plugins.Properties.Resources.RemainedWarning;
				case Importance.Informational:
					return Melretro.Newsfeed.Plugins.Properties.Resources.OK;
				default:
					return null;
			}
		}

		/// <summary>
		/// Returns true only when the chosen service call returns without throwing; Refresh makes
		/// no call and returns true, and an action with no case returns false. newIds is set only
		/// for Follow, Like, Unfollow and Unlike, from the service reply, and stays null otherwise
		/// or on failure.
		/// </summary>
		internal static bool UpdateStory(StoryAction action, int id, out int[] newIds)
		{
			bool rval = false;
			newIds = null;

			try
			{
				var service = PulseModel.Default.GetPulseService();

				switch (action)
				{
					case StoryAction.Bookmark:
						service.AddBookmark(PulseModel.Default.CurrentUser.Id, id);
						rval = true;
						break;

					case StoryAction.DeleteComment:
						service.DeleteComment(id);
						rval = true;
						break;

					case StoryAction.Follow:
						newIds = service.FollowStory(PulseModel.Default.CurrentUser.Id, id);
						rval = true;
						break;

					case StoryAction.Like:
						newIds = service.LikeComment(PulseModel.Default.CurrentUser.Id, id);
						rval = true;
						break;

					case StoryAction.Refresh:
						rval = true;
						break;

					case StoryAction.Unbookmark:
						service.DeleteBookmark(PulseModel.Default.CurrentUser.Id, id);
						rval = true;
						break;

					case StoryAction.Unfollow:
						newIds = service.UnfollowStory(PulseModel.Default.CurrentUser.Id, id);
						rval = true;
						break;

					case StoryAction.Unlike:
						newIds = service.ResetLikeComment(PulseModel.Default.CurrentUser.Id, id);
						rval = true;
						break;
				}
			}
			catch (Exception)
			{
			}

			return rval;
		}
	}

	public class ActivityTextData
	{
		string _originalText;
		string _displayText;
		List<ActivityLinkValue> _linkValues;
		
		public ActivityTextData(string originalText, string displayText, List<ActivityLinkValue> linkValues)
		{
			_originalText = originalText;
			_displayText = displayText;
			_linkValues = linkValues;
		}

		public string OriginalText { get { return _originalText; } }
		public string DisplayText { get { return _displayText; } }
		public List<ActivityLinkValue> LinkValues { get { return _linkValues; } }

		// get links

		public string GetLinkText(ActivityLinkValue link)
		{
			string rval = string.Empty;

			// Contains compares references because ActivityLinkValue does not override Equals, so
			// only an entry taken from LinkValues matches; any other link gives an empty string.
			if (_linkValues.Contains(link))
			{
				rval = _displayText.Substring(link.Begin, link.Length);
			}

			return rval;
		}

		public string GetLinkText(int index)
		{
			string rval = string.Empty;

			if (index > -1 && index < _linkValues.Count)
			{
				ActivityLinkValue linkValue = _linkValues[index];
				rval = _displayText.Substring(linkValue.Begin, linkValue.Length);
			}

			return rval;
		}
	}

	public class ActivityLinkValue
	{
		ActivityLinkType _linkType;
		int _begin;
		int _length;
		int _objectId;
		string _value;

		public ActivityLinkValue(int begin, int length, string value)
		{
			_begin = begin;
			_length = length;

			// An id such as "1234" gives an object link with ObjectId 1234 and a null Value; an id
			// such as "cpu" gives a metric link with Value "cpu" and a null ObjectId.
			if (Int32.TryParse(value, out _objectId))
			{
				_linkType = ActivityLinkType.Object;
			}
			else
			{
				_value = value;
				_linkType = ActivityLinkType.Metric;
			}
		}
		public int Begin { get { return _begin; } }
		public int Length { get { return _length; } }
		public int? ObjectId { get { return (_linkType == ActivityLinkType.Object ? (int?)_objectId : null); } }
		public string Value { get { return _value; } }
		public ActivityLinkType Type { get { return _linkType; } }

		public object LinkObject
		{
			get
			{
				return _linkType == ActivityLinkType.Object ? (object)_objectId : (object)_value;
			}
		}
	}
}
