/*
 * Generates names of the form base name plus a number, starting at 1, and skips any that match a
 * used name case-insensitively. The counter persists across calls, so one instance never returns
 * the same name twice.
 */
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.XmlSerialization
{
    class UniqueNameProvider
    {
        private readonly string baseName;
        private readonly IEnumerable<string> usedNames;
        private int currentIndex;

        public UniqueNameProvider(string baseName, IEnumerable<string> usedNames)
        {
            this.baseName = baseName;
            this.usedNames = usedNames;
            this.currentIndex = 1;
        }

        public string GetName()
        {
            string name = GetNameCore();
            // Example: with base "dataSource" and "DataSource1" already used, the result is
            // "dataSource2", and the next call starts from 3.
            while (!IsValid(name))
            {
                name = GetNameCore();
            }

            return name;
        }

        private string GetNameCore()
        {
            return this.baseName + this.currentIndex++;
        }

        private bool IsValid(string name)
        {
            // The used names are enumerated again on every check, so changes to the source are
            // seen.
            foreach (var usedName in this.usedNames)
            {
                if (string.Compare(usedName, name, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
