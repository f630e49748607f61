/*
 * One key/value entry of a Theme, linked to it by ThemeId; the key is limited to 400 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public class ThemeValues
    {
        public Guid ThemeId { get; set; }

        [StringLength(400)]
        public string Key { get; set; }

        public string Value { get; set; }

        public Theme Theme { get; set; }
    }
}
