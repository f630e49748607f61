/*
 * Adds a parameterless constructor and one that passes its message to the base exception.
 */
using System;

namespace Alrinor.Sprout.Licensing
{
    public partial class LicenseException
    {
        public LicenseException()
        {
        }

        public LicenseException(string message)
            : base(message)
        {
        }
    }
}
