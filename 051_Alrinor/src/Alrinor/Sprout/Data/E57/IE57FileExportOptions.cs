using System;

namespace Alrinor.Sprout.Data.E57
{
    /// <summary>
    /// The E57 export options; the options and their view model compare equal member by member.
    /// </summary>
    public interface IE57FileExportOptions : IEquatable<IE57FileExportOptions>
    {
    }
}
