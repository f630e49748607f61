namespace Alrinor.Sprout.Persistence
{
    /// <summary>
    /// Defines a session as a profile together with a user name.
    /// </summary>
    public sealed class SessionDefinition
    {
        /// <summary>
        /// Profile and UserName are independent settable fields. Nothing here requires either to be
        /// set or ties them together.
        /// </summary>
        private ProfileDefinition profile;
        /// <summary>
        /// Gets or sets the profile.
        /// </summary>
        public ProfileDefinition Profile
        {
            get { return profile; }
            set { profile = value; }
        }

        private string userName;
        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
    }
}
