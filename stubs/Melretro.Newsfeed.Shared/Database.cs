// Stand-in for the shared assembly Melretro.Newsfeed.Shared, written from the plug-in's callers.
// The error the server throws for a failed database statement, plus the two namespaces that the
// plug-in imports but takes nothing from.
using System;
using System.Runtime.Serialization;

namespace Melretro.Newsfeed.Shared.Database
{
    /// <summary>
    /// A database error; Number is the server's error number (547: the statement conflicts with a
    /// reference, e.g. the object was deleted). Number survives serialisation across remoting.
    /// </summary>
    [Serializable]
    public class DatabaseException : Exception
    {
        public DatabaseException(int number, string message) : base(message)
        {
            Number = number;
        }

        protected DatabaseException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Number = info.GetInt32("Number");
        }

        public int Number { get; private set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Number", Number);
        }
    }
}

namespace Melretro.Newsfeed.Shared.Services
{
    // The plug-in imports this namespace but uses nothing from it.
    internal static class NamespacePlaceholder
    {
    }
}

namespace Melretro.Newsfeed.Shared.Common
{
    // The plug-in imports this namespace but uses nothing from it.
    internal static class NamespacePlaceholder
    {
    }
}
