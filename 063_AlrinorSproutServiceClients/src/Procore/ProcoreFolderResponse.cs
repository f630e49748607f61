/*
 * Holds one folder record deserialized from JSON by Json.NET, mapping snake_case keys onto
 * properties backed by private fields. Its Folders list holds the same type, so nested JSON is
 * read into a tree of folders, and each level can carry its own ProcoreFileResponse entries in
 * Files. HasChildren and ProjectId override members of ProcoreBaseResponse.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Alrinor.Sprout.Service.Clients.Procore
{
    internal sealed partial class ProcoreFolderResponse : ProcoreBaseResponse
    {
        /// <summary>
        /// Null, not empty, when the files key is absent, so code walking the tree needs a null
        /// check before enumerating.
        /// </summary>
        private List<ProcoreFileResponse> _files;
        /// <summary>
        /// Each child folder may itself carry Folders and Files, so deserialization recurses as
        /// deep as the JSON nests.
        /// </summary>
        private List<ProcoreFolderResponse> _folders;
        /// <summary>
        /// The three child flags are read independently from JSON; nothing here keeps HasChildren
        /// consistent with HasChildrenFiles, HasChildrenFolders or what the lists actually contain.
        /// </summary>
        private bool _hasChildren;
        private bool _hasChildrenFiles;
        private bool _hasChildrenFolders;
        private bool _isDeleted;
        private bool _isRecycleBin;
        private bool _isTracked;
        private string _nameWithPath;
        private string _parentId;
        private bool _private;
        private string _projectId;
        private bool _readOnly;

        [JsonProperty(PropertyName = "files")]
        public List<ProcoreFileResponse> Files
        {
            get => _files;
            set => _files = value;
        }

        [JsonProperty(PropertyName = "folders")]
        public List<ProcoreFolderResponse> Folders
        {
            get => _folders;
            set => _folders = value;
        }

        [JsonProperty(PropertyName = "has_children")]
        public override bool HasChildren
        {
            get => _hasChildren;
            set => _hasChildren = value;
        }

        [JsonProperty(PropertyName = "has_children_files")]
        public bool HasChildrenFiles
        {
            get => _hasChildrenFiles;
            set => _hasChildrenFiles = value;
        }

        [JsonProperty(PropertyName = "has_children_folders")]
        public bool HasChildrenFolders
        {
            get => _hasChildrenFolders;
            set => _hasChildrenFolders = value;
        }

        [JsonProperty(PropertyName = "is_deleted")]
        public bool IsDeleted
        {
            get => _isDeleted;
            set => _isDeleted = value;
        }

        [JsonProperty(PropertyName = "is_recycle_bin")]
        public bool IsRecycleBin
        {
            get => _isRecycleBin;
            set => _isRecycleBin = value;
        }

        [JsonProperty(PropertyName = "is_tracked")]
        public bool IsTracked
        {
            get => _isTracked;
            set => _isTracked = value;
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
        /// Lacks a JsonProperty attribute, so Json.NET matches it by its member name rather than by
        /// a project_id key.
        /// </summary>
        public override string ProjectId
        {
            get => _projectId;
            set => _projectId = value;
        }

        [JsonProperty(PropertyName = "read_only")]
        public bool ReadOnly
        {
            get => _readOnly;
            set => _readOnly = value;
        }
    }
}
