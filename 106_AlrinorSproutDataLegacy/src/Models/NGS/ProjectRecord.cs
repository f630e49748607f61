/*
 * Holds a project's job code, start and end dates and title, and checks each value as it is
 * assigned. ToString renders them, together with a fixed identifier and reserved tail, through a
 * format string from StringTable. It reads the stored values as they are, whether or not their
 * setters were ever called.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
    using System;
    using System.Runtime.CompilerServices;
    using StringTable = global::l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto;

    internal sealed class ProjectRecord
    {
        public DateTime EndOfProject
        {
            get
            {
                return this.endOfProject;
            }
            set
            {
                // DateTime.MinValue is also the field's default value, so an explicit unset date
                // is refused. The message formats the rejected value.
                if (value == DateTime.MinValue)
                {
                    throw new NotSupportedException(string.Format(StringTable.qZdWvqGMnV(12852), value));
                }
                this.endOfProject = value;
            }
        }

        private DateTime endOfProject;
        public string Identifier
        {
            get
            {
                return StringTable.qZdWvqGMnV(6312);
            }
        }

        public string JobCode
        {
            get
            {
                return this.jobCode;
            }
            set
            {
                // The code must be exactly two characters with a letter first, and the second may
                // be any character. So "A1" and "AB" pass, while "1A" or "ABC" throw.
                if (string.IsNullOrEmpty(value) || value.Length != 2 || !char.IsLetter(value[0]))
                {
                    throw new NotSupportedException(StringTable.qZdWvqGMnV(12922) + value + StringTable.qZdWvqGMnV(11736));
                }
                this.jobCode = value;
            }
        }

        private string jobCode;
        public DateTime StartOfProject
        {
            get
            {
                return this.startOfProject;
            }
            set
            {
                if (value == DateTime.MinValue)
                {
                    throw new NotSupportedException(string.Format(StringTable.qZdWvqGMnV(12958), value));
                }
                this.startOfProject = value;
            }
        }

        private DateTime startOfProject;
        public string TitleOfProject
        {
            get
            {
                return this.titleOfProject;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new NotSupportedException(StringTable.qZdWvqGMnV(13032) + value + StringTable.qZdWvqGMnV(11736));
                }
                // Titles longer than 59 characters are cut to their first 59, so a 70-character
                // title keeps 59. Shorter titles are stored unchanged.
                this.titleOfProject = (value.Length < 59) ? value : value.Substring(0, 59);
            }
        }

        private string titleOfProject;
        private static string Reserved
        {
            get
            {
                return StringTable.qZdWvqGMnV(13086);
            }
        }

        public override string ToString()
        {
            // Each date is supplied three times in a row, so any difference between those three
            // placeholders comes only from their format specifiers. jobCode is read straight from
            // the field, which is null when the setter was never called.
            return FormattableString.Invariant(FormattableStringFactory.Create(StringTable.qZdWvqGMnV(13094), this.Identifier, this.jobCode, this.StartOfProject, this.StartOfProject, this.StartOfProject, this.EndOfProject, this.EndOfProject, this.EndOfProject, this.TitleOfProject, ProjectRecord.Reserved));
        }
    }
}
