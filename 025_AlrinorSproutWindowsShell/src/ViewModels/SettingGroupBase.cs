/*
 * Serves as the base for settings groups: a Caliburn.Micro Screen that adds a header text each
 * group must supply, plus an image key and a name.
 */
namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    using Caliburn.Micro;

    public abstract class SettingGroupBase : Screen
    {
        private string _imageKey;

        /// <summary>
        /// Protected, so only derived groups can construct it.
        /// </summary>
        protected SettingGroupBase()
        {
        }

        /// <summary>
        /// Abstract, so every concrete group must override it.
        /// </summary>
        public abstract string GroupHeaderText { get; }

        public string ImageKey
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }
    }
}
