using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Windows.Properties;

namespace Alrinor.Sprout.Dom.Windows.Tps
{
    public partial class TPSReflectorViewModel
    {
        /// <summary>
        /// Gets the constant relative to the default user exchange prism.
        /// </summary>
        /// <value>The constant</value>
        public double AbsoluteConstant
        {
            // Subtracts a fixed 0.0344 from the stored constant; a NaN constant, the default
            // before it is set, yields NaN. For example, a constant of 0.0 gives -0.0344.
            get { return this.constant - 0.0344; }
        }

        /// <summary>
        /// Gets wether or not this reflector is one of the predefined.
        /// </summary>
        public bool IsPredefined
        {
            // Recomputed on each read, so binding does not cache it and no change notification is
            // raised for it.
            get { return ReflectorManager.Instance.IsPredefinedReflector(this); }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return GetDisplayName(this.name); 
            }
        }

        /// <summary>
        /// Gets the display name for a reflector.
        /// If the given reflector name is null or empty then it returns the "Unnamed reflector" string.
        /// </summary>
        /// <param name="reflectorName">Name of the reflector.</param>
        /// <returns>The display name.</returns>
        public static string GetDisplayName(string reflectorName)
        {
            // Null and empty names both take the resource string and never reach the manager
            // lookup.
            if (string.IsNullOrEmpty(reflectorName))
            {
                return Resources.TPSReflectorViewModel_DisplayName_Unnamed_reflector;
            }

            return ReflectorManager.Instance.GetDisplayName(reflectorName);
        } 
    }
}
