/*
 * Defines a custom menu entry with required label, URL, status, display type and privileges, plus
 * a flat CustomMenuInfo copy listed in CustomMenus alongside a total count.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Class contains information about menu.
    /// </summary>
    public class CustomMenu
    {
        /// <summary>
        /// Constant whose value is its own name, usable as an error code string.
        /// </summary>
        public const string LabelAlreadyExistsException = "LabelAlreadyExistsException";
        public int Id { get; set; }

        /// <remarks>
        /// Not modifiable by the front end UI.
        /// </remarks>
        [NotForWcf] public byte SortId { get; set; }

        [Required] public string Label { get; set; }

        [Required] public string Url { get; set; }

        [Required] public CustomMenuStatus Status { get; set; }

        [Required] public CustomMenuDisplayTypeEnum DisplayType { get; set; }

        /// <summary>
        /// MenuPrivileges, SortId and SideNavigationDisplayType are single bytes, so each holds a
        /// value from 0 to 255.
        /// </summary>
        [Required] public byte MenuPrivileges { get; set; }

        public string IconClass { get; set; }

        /// <summary>
        /// Defines how a custom menu is to be displayed within a side navigation.
        /// </summary>
        public byte SideNavigationDisplayType { get; set; }
    }

    /// <summary>
    /// TotalCount is stored apart from CustomMenuList, so the two need not match; for example a
    /// list of 10 entries can sit next to a count of 42.
    /// </summary>
    public sealed class CustomMenus
    {
        public IList<CustomMenuInfo> CustomMenuList { get; set; }
        public int TotalCount { get; set; }
    }

    /// <summary>
    /// Repeats CustomMenu's fields as plain properties with no validation attributes.
    /// </summary>
    public sealed class CustomMenuInfo
    {
        public string Label { get; set; }
        public string Url { get; set; }
        public int Id { get; set; }
        public byte SortId { get; set; }
        public CustomMenuStatus Status { get; set; }
        public CustomMenuDisplayTypeEnum DisplayType { get; set; }
        public byte MenuPrivileges { get; set; }
        public string IconClass { get; set; }
        public byte SideNavigationDisplayType { get; set; }
    }
}
