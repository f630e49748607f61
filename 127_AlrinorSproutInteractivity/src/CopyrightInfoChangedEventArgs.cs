namespace Alrinor.Sprout.Interactivity
{
    using System;

    public sealed class CopyrightInfoChangedEventArgs : EventArgs
    {
        readonly string copyrightInfo;
        readonly bool isRequired;

        /// <summary>
        /// info is stored as given, so null or empty reaches handlers unchanged.
        /// </summary>
        public CopyrightInfoChangedEventArgs(string info, bool isRequired)
        {
            this.copyrightInfo = info;
            this.isRequired = isRequired;
        }

        public string CopyrightInfo
        {
            get { return this.copyrightInfo; }
        }

        public bool IsRequired
        {
            get { return this.isRequired; }
        }
    }
}
