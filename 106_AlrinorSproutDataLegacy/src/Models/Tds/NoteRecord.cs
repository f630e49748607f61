/*
 * Wraps a note's text without header parsing, trimming spaces and commas at both ends, so ", check
 * rod ," becomes "check rod"; null or empty input gives null.
 */
using System;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    internal sealed class NoteRecord
    {
        private string text;

        public string Value
        {
            get => text;
            private set => text = value;
        }

        public static NoteRecord Parse(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            var note = new NoteRecord();
            note.Value = value.Trim(' ', ',');

            return note;
        }
    }
}
