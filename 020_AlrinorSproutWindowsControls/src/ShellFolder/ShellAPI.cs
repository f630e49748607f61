using System;

namespace Alrinor.Sprout.Windows.Controls.ShellFolder
{
    /// <summary>
    /// The Windows shell flag sets that <see cref="IShellFolder"/> passes through. Nothing in this
    /// assembly reads or sets a single flag, so the sets carry no named values.
    /// </summary>
    internal static class ShellAPI
    {
        /// <summary>
        /// Attribute flags of a shell item (SFGAO_*).
        /// </summary>
        [Flags]
        public enum SFGAO : uint
        {
        }

        /// <summary>
        /// Which items a folder enumeration returns (SHCONTF_*).
        /// </summary>
        [Flags]
        public enum SHCONTF : uint
        {
        }

        /// <summary>
        /// The form of a display name (SHGDN_*).
        /// </summary>
        [Flags]
        public enum SHGNO : uint
        {
        }
    }
}
