/*
 * Event data for a navigation change, pairing an action string with the id of the object it
 * applies to.
 */
using System;

namespace Melretro.Newsfeed.Plugins.Objects
{
    internal sealed class NavChanged: EventArgs
    {
        private int     objectId;
        private string  action;  

        public int          ObjectId  { get { return objectId; } }
        public string       Action    { get { return action; } }

        public NavChanged(string action, int objectId)
        {
            this.action     = action;
            this.objectId   = objectId;
        }
    }
}
