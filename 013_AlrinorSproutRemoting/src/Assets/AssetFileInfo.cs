/*
 * Holds the serializable record for one asset file: the owning asset, creation time, size, id,
 * name and URL. Records are made either by the parameterless constructor, which gives them a fresh
 * random id, or by Create, which fills in the remaining fields. Only FileSize can be changed after
 * creation, so callers can add the byte counts of uploads as the file grows.
 */
using System;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Remoting.Assets
{
    [global::System.Serializable]
    public sealed class AssetFileInfo
    {
        [DataMember(Name = "a")]
        private Guid asset;

        [DataMember(Name = "dtc")]
        private DateTime created;

        [DataMember(Name = "fs")]
        private long fileSize;

        [DataMember(Name = "id")]
        private Guid id;

        [DataMember(Name = "n")]
        private string name;

        [DataMember(Name = "u")]
        private Uri url;

        public Guid Asset
        {
            get { return asset; }
        }

        public DateTime Created
        {
            get { return created; }
        }

        public long FileSize
        {
            get { return fileSize; }
            // Public setter so upload code can add the bytes it sent to the recorded size.
            set { fileSize = value; }
        }

        public Guid Id
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }

        public Uri Url
        {
            get { return url; }
        }

        /// <summary>
        /// Requires a non-empty asset and name, while the URL may be null, and stamps the local
        /// current time. An empty id keeps the random id the constructor assigned, so Create(a,
        /// Guid.Empty, "x", u) still yields a distinct non-empty id.
        /// </summary>
        public static AssetFileInfo Create(Guid asset, Guid id, string name, Uri url)
        {
            if (Guid.Empty == asset) throw new ArgumentNullException(nameof(asset));
            if (string.IsNullOrEmpty(name)) throw new ArgumentNullException(nameof(name));

            AssetFileInfo assetFileInfo = new AssetFileInfo()
            {
                asset = asset,
                name = name,
                url = url,

                created = DateTime.Now
            };

            if (Guid.Empty != id)
            {
                assetFileInfo.id = id;
            }

            return assetFileInfo;
        }

        public AssetFileInfo()
        {
            this.id = Guid.NewGuid();
        }
    }
}
