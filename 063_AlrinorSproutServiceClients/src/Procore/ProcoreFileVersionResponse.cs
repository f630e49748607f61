/*
 * Holds one revision of a file deserialized from JSON by Json.NET, each property bound to a
 * snake_case key and backed by a private field. ProcoreFileResponse keeps these in its
 * FileVersions list and picks the highest Number to produce its Version string; Size overrides the
 * base class member.
 */
using Newtonsoft.Json;

namespace Alrinor.Sprout.Service.Clients.Procore
{
    internal sealed class ProcoreFileVersionResponse : ProcoreBaseResponse
    {
        private ProcoreUserResponse _createdBy;
        private string _fileId;
        private string _notes;
        /// <summary>
        /// Used as the sort key in ProcoreFileResponse.GetLastFileVersion; when the number key is
        /// absent it stays 0, which sorts before any positive number.
        /// </summary>
        private int _number;
        private ProcoreProstoreFileResponse _prostoreFile;
        private long _size;
        private string _url;

        [JsonProperty(PropertyName = "created_by")]
        public ProcoreUserResponse CreatedBy
        {
            get => _createdBy;
            set => _createdBy = value;
        }

        [JsonProperty(PropertyName = "file_id")]
        public string FileId
        {
            get => _fileId;
            set => _fileId = value;
        }

        [JsonProperty(PropertyName = "notes")]
        public string Notes
        {
            get => _notes;
            set => _notes = value;
        }

        [JsonProperty(PropertyName = "number")]
        public int Number
        {
            get => _number;
            set => _number = value;
        }

        [JsonProperty(PropertyName = "prostore_file")]
        public ProcoreProstoreFileResponse ProstoreFile
        {
            get => _prostoreFile;
            set => _prostoreFile = value;
        }

        [JsonProperty(PropertyName = "size")]
        public override long Size
        {
            get => _size;
            set => _size = value;
        }

        [JsonProperty(PropertyName = "url")]
        public string Url
        {
            get => _url;
            set => _url = value;
        }
    }
}
