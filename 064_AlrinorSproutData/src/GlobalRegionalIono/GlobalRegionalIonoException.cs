/*
 * An internal, serializable exception with no fields of its own; its constructors only pass a
 * message or serialization data on to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Data.GlobalRegionalIono
{
    [Serializable]
    internal sealed class GlobalRegionalIonoException : Exception
    {
        internal GlobalRegionalIonoException()
        {
        }

        internal GlobalRegionalIonoException(string msg) : base(msg)
        {
        }

        protected GlobalRegionalIonoException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
