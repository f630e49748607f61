using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Interface for help browsing
    /// </summary>
    public interface IHelpBrowser
    {
        /// <summary>
        /// Opens the help file.
        /// </summary>
        void Open();

        /// <summary>
        /// Opens a defined toppic inside the search filter.
        /// </summary>
        /// <param name="topicId">The topic id.</param>
        void OpenTopic(string topicId);
    }
}
