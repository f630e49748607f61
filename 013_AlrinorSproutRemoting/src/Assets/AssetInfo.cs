using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Remoting.Assets
{
    [Serializable]
    public sealed class AssetInfo
    {
        #region Fields and Properties

        [DataMember(Name = "id")]
        private Guid id;

        [DataMember(Name = "dtc")]
        private DateTime created;

        [DataMember(Name = "un")]
        private string userName;

        [DataMember(Name = "mn")]
        private string machineName;

        /// <summary>
        /// Gets or sets the created.
        /// </summary>
        /// <value>The created.</value>
        public DateTime Created
        {
            get { return created; }
            set { created = value; }
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public Guid Id
        {
            get { return id; }
        }
        /// <summary>
        /// Gets the name of the machine or null if unknown.
        /// </summary>
        /// <value>The name of the machine.</value>
        public string MachineName
        {
            get { return machineName; }
        }

        /// <summary>
        /// Gets the name of the user or null if unknown.
        /// </summary>
        /// <value>The name of the user.</value>
        public string UserName
        {
            get { return userName; }
        }

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Creates an instance of AssetInfo for the given asset-id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>An instance of <see cref="AssetInfo"/>.</returns>
        public static AssetInfo Create(Guid id)
        {
            // User, machine and time are captured on the calling process, so they describe where
            // the record was created, not where it is read. The time is local time, not UTC.
            AssetInfo assetInfo = new AssetInfo
            {
                userName = Environment.UserName,
                machineName = Environment.MachineName,
                created = DateTime.Now
            };
            // An empty Guid keeps the fresh id from the constructor, so Create(Guid.Empty) still
            // yields a unique id.
            if (id != Guid.Empty)
            {
                assetInfo.id = id;
            }
            return assetInfo;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="AssetInfo"/> class.
        /// </summary>
        public AssetInfo()
        {
            // Every instance starts with a new random id. Id has no setter, so only Create can
            // replace it.
            id = Guid.NewGuid();
        }

        #endregion
    }
}
