// Stand-in for the licence client's factory. There is no native licence client here: every
// client it creates refuses every check-out; it makes no key and nothing passes it.
using System;

namespace Bririvo.Licensing.Clm
{
    public sealed class ClmFactory
    {
        private readonly Action configure;
        private Conf conf;

        public ClmFactory(string licensePath, Action configure)
        {
            this.LicensePath = licensePath;
            this.configure = configure;
            this.State = ClmFactoryState.Created;
        }

        public event EventHandler<ClmEventArgs> CheckedOut;

        public event EventHandler<ClmEventArgs> CheckedIn;

        public event EventHandler<ClmEventArgs> CheckOutFailed;

        public event EventHandler StateChanged;

        public string LicensePath { get; private set; }

        public ClmFactoryState State { get; private set; }

        /// <summary>Built on first read by the configuration delegate given to the constructor.</summary>
        public Conf Conf
        {
            get
            {
                if (this.conf == null)
                {
                    this.conf = new Conf();
                    this.configure?.Invoke();
                }

                return this.conf;
            }

            set
            {
                this.conf = value;
            }
        }

        public IClm Create()
        {
            this.State = ClmFactoryState.Ready;
            this.StateChanged?.Invoke(this, EventArgs.Empty);
            return new RefusingClm(this);
        }

        public void EndHeartBeat()
        {
        }

        public void RestartHeartBeatIfNeeded()
        {
        }

        private void OnCheckOutFailed(string licenseName, string cause)
        {
            this.CheckOutFailed?.Invoke(this, new ClmEventArgs(licenseName, cause, "CheckOut"));
        }

        private sealed class RefusingClm : IClm
        {
            private readonly ClmFactory factory;

            public RefusingClm(ClmFactory factory)
            {
                this.factory = factory;
            }

            public IClmHandle CheckOut(string licenseName, int count, string versionDate)
            {
                const string error = "No licence available.";
                this.factory.OnCheckOutFailed(licenseName, error);
                return new RefusedHandle(error, "The licence client is not installed; licence '" + licenseName + "' was refused.");
            }

            public void Dispose()
            {
            }
        }

        private sealed class RefusedHandle : IClmHandle, IDisposable
        {
            public RefusedHandle(string error, string details)
            {
                this.Error = error;
                this.ErrorDetails = details;
            }

            public bool HasLicense
            {
                get { return false; }
            }

            public IDisposable Handle
            {
                get { return this; }
            }

            public string Error { get; private set; }

            public string ErrorDetails { get; private set; }

            public void Dispose()
            {
            }
        }
    }
}
