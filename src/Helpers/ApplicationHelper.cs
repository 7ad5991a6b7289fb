/*
 * Returns an enum value's Description attribute text, falling back to ToString, and treats any
 * text containing an angle bracket as HTML.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Melretro.Newsfeed.Plugins.Helpers
{
	class ApplicationHelper
	{
		internal static string GetEnumDescription(object o)
		{
			Type type = o.GetType();
			if (type.IsEnum)
			{
				FieldInfo fi = type.GetField(Enum.GetName(type, o));
				if (fi != null)
				{
					object[] attributes = fi.GetCustomAttributes(typeof(DescriptionAttribute), true);
					if (attributes.Length > 0)
					{ 
						return ((DescriptionAttribute) attributes[0]).Description;
					}
				}
			}
			return o.ToString();
		}

		internal static bool HasHtml(string text)
		{
			return text.Contains(">") || text.Contains("<");
		}
	}
}
