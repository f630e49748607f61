/*
 * Serves as the base for tool entries: a Caliburn.Micro Screen whose subclasses must supply an
 * image key and a name.
 */
namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    using Caliburn.Micro;

    public abstract class ToolsItem : Screen
    {
        protected ToolsItem()
        {
        }

        #region Properties

        public abstract string ImageKey { get; }
        public abstract string Name { get; }

        #endregion
    }
}
