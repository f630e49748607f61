/*
 * Holds one file record deserialized from JSON by Json.NET, mapping each snake_case key onto a
 * property backed by a private field. The file's revisions arrive as a list of
 * ProcoreFileVersionResponse objects. Version has no stored field and derives its value from that
 * list through GetLastFileVersion. Several properties override members of ProcoreBaseResponse, so
 * code working against the base type sees the file's description, type, size, project and version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Utility;
using Newtonsoft.Json;

namespace Alrinor.Sprout.Service.Clients.Procore
{
    internal sealed class ProcoreFileResponse : ProcoreBaseResponse
    {
        private ProcoreUserResponse _checkedOutBy;
        /// <summary>
        /// Because the type is not nullable, this stays at default(DateTime), that is
        /// DateTime.MinValue, when the checked_out_until key is absent.
        /// </summary>
        private DateTime _checkedOutUntil;
        private string _description;
        private string _fileType;
        /// <summary>
        /// Null when the file_versions key is absent; GetLastFileVersion and Version treat that the
        /// same as an empty list.
        /// </summary>
        private List<ProcoreFileVersionResponse> _fileVersions;
        private bool _isDeleted;
        private bool _isTracked;
        private string _legacyId;
        private string _nameWithPath;
        private string _parentId;
        private bool _private;
        private string _projectId;
        private long _size;

        [JsonProperty(PropertyName = "checked_out_by")]
        public ProcoreUserResponse CheckedOutBy
        {
            get => _checkedOutBy;
            set => _checkedOutBy = value;
        }

        [JsonProperty(PropertyName = "checked_out_until")]
        public DateTime CheckedOutUntil
        {
            get => _checkedOutUntil;
            set => _checkedOutUntil = value;
        }

        [JsonProperty(PropertyName = "description")]
        public override string Description
        {
            get => _description;
            set => _description = value;
        }

        [JsonProperty(PropertyName = "file_type")]
        public override string FileType
        {
            get => _fileType;
            set => _fileType = value;
        }

        [JsonProperty(PropertyName = "file_versions")]
        public List<ProcoreFileVersionResponse> FileVersions
        {
            get => _fileVersions;
            set => _fileVersions = value;
        }

        [JsonProperty(PropertyName = "is_deleted")]
        public bool IsDeleted
        {
            get => _isDeleted;
            set => _isDeleted = value;
        }

        [JsonProperty(PropertyName = "is_tracked")]
        public bool IsTracked
        {
            get => _isTracked;
            set => _isTracked = value;
        }

        [JsonProperty(PropertyName = "legacy_id")]
        public string LegacyId
        {
            get => _legacyId;
            set => _legacyId = value;
        }

        [JsonProperty(PropertyName = "name_with_path")]
        public string NameWithPath
        {
            get => _nameWithPath;
            set => _nameWithPath = value;
        }

        [JsonProperty(PropertyName = "parent_id")]
        public string ParentId
        {
            get => _parentId;
            set => _parentId = value;
        }

        [JsonProperty(PropertyName = "private")]
        public bool Private
        {
            get => _private;
            set => _private = value;
        }

        /// <summary>
        /// Has no JsonProperty attribute, so Json.NET binds it by its own member name instead of a
        /// snake_case key such as project_id.
        /// </summary>
        public override string ProjectId
        {
            get => _projectId;
            set => _projectId = value;
        }

        [JsonProperty(PropertyName = "size")]
        public override long Size
        {
            get => _size;
            set => _size = value;
        }

        public override string Version
        {
            get
            {
                // Reports the highest-numbered version, e.g. versions numbered 1, 3, 2 give "3";
                // with a null or empty list the result is null.
                ProcoreFileVersionResponse fileVersion = GetLastFileVersion();
                if (fileVersion != null)
                {
                    // Invariant culture keeps the integer's text independent of the current
                    // thread's culture.
                    return fileVersion.Number.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }

                return null;
            }
            // Version is derived only, so any assignment throws NotSupportedException.
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// Sorts by Number with OrderBy, which is stable, and takes the last item, so among equal
        /// numbers the one listed last wins, e.g. numbers 2, 5, 5 return the second 5.
        /// </summary>
        public ProcoreFileVersionResponse GetLastFileVersion()
        {
            // This guard keeps a null list from throwing inside OrderBy; an empty list would
            // already give null from LastOrDefault.
            if (FileVersions != null && FileVersions.Count > 0)
            {
                return FileVersions.OrderBy(fv => fv.Number).LastOrDefault();
            }

            return null;
        }
    }
}
