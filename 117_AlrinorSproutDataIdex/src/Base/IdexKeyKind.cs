/*
 * Names the key kinds, with values 0 to 7 but listed in alphabetical order.
 */
namespace Alrinor.Sprout.Data.Idex.Base
{
    internal enum IdexKeyKind
    {
        DataName = 7,
        Element = 4,
        Format = 5,
        Operation = 6,
        Section = 1,
        Setting = 3,
        Subsection = 2,
        /// <summary>
        /// Zero, so default(IdexKeyKind) and unset fields read as Unknown.
        /// </summary>
        Unknown = 0
    }
}
