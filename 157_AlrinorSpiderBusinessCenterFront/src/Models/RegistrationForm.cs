/*
 * An editable field definition for the user contact form, with static converters to and from the
 * service's UserContactFormEntry. Length is held as text here and as an integer in the entry, and
 * Type is held as an int here and as an enum there.
 */
using System;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public class RegistrationForm
    {
        public bool IsPublished { get; set; }

        public string Label { get; set; }

        public string OriginalLabel { get; set; }

        public string Length { get; set; }

        public bool IsMultiline { get; set; }

        public bool IsMandatory { get; set; }

        public string AssistanceText { get; set; }

        public int Type { get; set; }

        public string CurrentLanguage { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// Convert.ToInt32 turns "40" into 40 and a null Length into 0, but it throws
        /// FormatException for non-numeric text. Type is cast without a range check.
        /// CurrentLanguage is not carried over in either direction.
        /// </summary>
        public static UserContactFormEntry ToUserContactFormEntry(RegistrationForm entry)
        {
            return new UserContactFormEntry
            {
                Label = entry.Label,
                OriginalLabel = entry.OriginalLabel,
                Length = Convert.ToInt32(entry.Length),
                AssistanceText = entry.AssistanceText ?? string.Empty,
                Id = entry.Id,
                Type = (UserContactFormEntryType)entry.Type,
                IsMandatory = entry.IsMandatory,
                IsMultiline = entry.IsMultiline,
                IsPublished = entry.IsPublished
            };
        }

        /// <summary>
        /// A null AssistanceText becomes empty in both converters, so a round trip never yields
        /// null for that field.
        /// </summary>
        public static RegistrationForm ToRegistrationForm(UserContactFormEntry entry)
        {
            return new RegistrationForm
            {
                Label = entry.Label,
                OriginalLabel = entry.OriginalLabel,
                Length = Convert.ToString(entry.Length),
                AssistanceText = entry.AssistanceText ?? string.Empty,
                Id = entry.Id,
                Type = (int)entry.Type,
                IsMandatory = entry.IsMandatory,
                IsMultiline = entry.IsMultiline,
                IsPublished = entry.IsPublished
            };
        }
    }
}
