// Stand-in for the licence client's configuration object.
using System;
using System.Collections.Generic;

namespace Bririvo.Licensing.Clm
{
    public sealed class Conf : IDisposable
    {
        public Conf()
        {
            this.Environment = new ConfEnvironment();
        }

        public ConfEnvironment Environment { get; private set; }

        public bool ForceReload { get; set; }

        public Func<string> UserName { get; private set; }

        /// <summary>Starts a new configuration for the user that the delegate names.</summary>
        public void New(Func<string> userName)
        {
            this.UserName = userName;
            this.Environment.ProductVersions.Clear();
        }

        public void Dispose()
        {
        }

        public sealed class ConfEnvironment
        {
            public ConfEnvironment()
            {
                this.ProductVersions = new List<Tuple<string, string>>();
            }

            /// <summary>Product name and version pairs the client asks licences for.</summary>
            public IList<Tuple<string, string>> ProductVersions { get; private set; }
        }
    }
}
