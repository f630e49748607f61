/*
 * Theme with id, default and active flags and an optional distribution channel; its values live in
 * the ThemeValue list and are also exposed as a dictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
	public class Theme
    {
        public Theme()
        {
            ThemeValue = new List<ThemeValues>();
        }
        
        public Guid Id { get; set; }
        public bool IsDefault { get; set; }
        public bool IsActive { get; set; }

        public int? DistributionChannelId { get; set; }
        [NotForWcf]
        public DistributionChannel DistributionChannel { get; set; }

        [NotForWcf]
        public IList<ThemeValues> ThemeValue { get; set; }

        //ignored in WCF - WCF ignores properties that returns IDictionary interface
        public IDictionary<string, string> ThemeValues 
        {
            // Each read builds the dictionary from ThemeValue; a write replaces the whole
            // ThemeValue list with one converted from the given dictionary.
            get => ThemeValue.ToDictionaryModel();
            set => ThemeValue = value.ToListModel();
        }
    }
}
