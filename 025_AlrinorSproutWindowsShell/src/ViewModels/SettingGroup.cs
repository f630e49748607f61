/*
 * Supplies a settings group whose header text is the string passed to its constructor, returned
 * unchanged through the GroupHeaderText override of the base group class.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;

using Alrinor.Sprout;

using ImageSource = System.Windows.Media.ImageSource;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    internal sealed class SettingGroup : SettingGroupBase
    {
        #region Fields

        private readonly string m_Header;

        #endregion


        #region Construction

        public SettingGroup(string header)
        {
            m_Header = header;
        }

        #endregion


        #region IGroupView

        /// <summary>
        /// Returns the constructor's string as stored, null included.
        /// </summary>
        public override string GroupHeaderText
        {
            get { return m_Header; }
        }

        #endregion
    }
}
