// ReSharper disable HeapView.ObjectAllocation.Possible
namespace Alrinor.Spider.BusinessCenter.Core.Model.Log
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Logging of user group  
    /// </summary>
    public class LogUserGroup
    {
        // ReSharper disable HeapView.ObjectAllocation.Possible
        public int LogId { get; set; }

        // ReSharper restore HeapView.ObjectAllocation.Possible
        /// <summary>
        /// Gets or sets the user group name
        /// </summary>
        [StringLength(256)]
        public string Name { get; set; }

        /// <summary>
        /// Nullable, so an unchanged value can be left unrecorded.
        /// </summary>
        public int? Status { get; set; }

        public string Text { get; set; }

        public bool? ShowGroupInLiveView { get; set; }

        public int? UserGroupId { get; set; }

        /// <summary>
        /// Gets or sets the Log
        /// </summary>

        // ReSharper disable HeapView.ObjectAllocation.Possible
        [Required(AllowEmptyStrings = false)]

        // ReSharper restore HeapView.ObjectAllocation.Possible
        public Log Log { get; set; }

        /// <summary>
        /// Navigation to the logged user group, tied to UserGroupId.
        /// </summary>
        public UserGroup UserGroup { get; set; }
    }
}
