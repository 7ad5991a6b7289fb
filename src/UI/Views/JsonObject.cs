using System;
using System.Collections.Generic;

namespace Melretro.Newsfeed.Plugins.UI.Views
{
    /// <summary>
    /// A Json is essentially a boxed multi-purpose version of a Dictionary with a string property which can be of 
    /// any type but must be serializeable with ToString().
    /// 
    /// Use JSonObject instances for easily creating simple JSon structures in code.
    /// </summary>
    public class JsonObject
    {
        /// <summary>
        /// Internal Properties storage.
        /// </summary>
        private Dictionary<string, object> properties;
        /// <summary>
        /// Collection tracking which properties need to be handled as raw Json when calling ToJsonString of the parent object.
        /// </summary>
        private Dictionary<string, bool> jsonproperties;

        /// <summary>
        /// Default constructor
        /// </summary>
        public JsonObject()
        {
            properties = new Dictionary<string, object>();
            jsonproperties = new Dictionary<string, bool>();
        }

        /// <summary>
        /// Sets properties on this object using property syntax.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public object this[string name]
        {
            // A missing name and a stored null both read back as null.
            get
            {
                if (properties.ContainsKey(name))
                    return properties[name];

                return null;
            }
            // Setting through the indexer never clears the raw mark, so a name once added with
            // AddJsonStringProperty is still written unencoded after being reassigned here.
            set
            {
                if (!properties.ContainsKey(name))
                    properties.Add(name, value);
                else
                    properties[name] = value;
            }
        }

        /// <summary>
        /// Adds a raw Json string property to the object which are un-encoded when the
        /// top level object is serialized
        /// </summary>
        /// <param name="name">name of the property</param>
        /// <param name="jsonstringvalue">Json string to be output</param>
        public void AddJsonStringProperty(string name, string jsonstringvalue)
        {
            this[name] = jsonstringvalue;
            if (!jsonproperties.ContainsKey(name))
                jsonproperties.Add(name, true);
            else
                jsonproperties[name] = true;
        }

        /// <summary>
        /// Converts the object and all children to JSon.
        /// </summary>
        /// <returns></returns>
        public string ToJsonString()
        {
            List<string> items = new List<string>();
            
            foreach (string name in properties.Keys)
            {
                object val = properties[name];

                // The raw check comes before the type checks, so a string added through
                // AddJsonStringProperty is written without quotes or escaping.
                if (jsonproperties.ContainsKey(name))
                    // Raw json - write unencoded
                    items.Add(string.Format("\"{0}\":{1}", name, val));

                else if (val is string)
                    items.Add(string.Format("\"{0}\":\"{1}\"", name, EscapeJson(val as string)));
                
                else if (val is bool)
                    items.Add(string.Format("\"{0}\":{1}", name, BoolToJson((bool)val)));
                else if (val == null)
                    items.Add(string.Format("\"{0}\":null", name));
                else
                    // everything else too, numbers in the invariant culture (a decimal point, not a comma)
                    items.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "\"{0}\":{1}", name, val));
            }

            // Items are joined with commas between "{ " and " }", so an empty object gives "{  }".
            // Properties are written in the dictionary's enumeration order.
            return string.Format("{{ {0} }}", string.Join(",", items.ToArray()));
        }

        /// <summary>
        /// Escapse Json special characters into properly encoded format.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static string EscapeJson(string text)
        {
            // Null and empty both become an empty string.
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            // Backslashes must be doubled first. If this ran later, it would double the
            // backslashes that the other replacements add.
            text = text.Replace(@"\", @"\\");
            text = text.Replace("\b", @"\b");
            text = text.Replace("\t", @"\t");
            text = text.Replace("\n", @"\n");
            text = text.Replace("\f", @"\f");
            text = text.Replace("\r", @"\r");
            text = text.Replace("'", @"'");
            text = text.Replace("\"", @"\""");

            return text;
        }

        #region Serialization Routines

        /// <summary>
        /// Convert a bool value to a Json bool value
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static string BoolToJson(bool val)
        {
            // "True" and "False" become the JSON literals "true" and "false".
            return val.ToString().ToLower();
        }


        #endregion
    }
}
