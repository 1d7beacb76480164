/*
 * Exception derived from TypeLoadException that adds no state of its own, with constructors for no
 * message, a message, or a message plus inner exception.
 */
using System;

namespace ZaltaVan.Core.System
{
    [Serializable]
    public class DllInvalidVersion : TypeLoadException
    {
        public DllInvalidVersion()
        {
        }

        public DllInvalidVersion(string message)
            : base(message)
        {
        }

        public DllInvalidVersion(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
