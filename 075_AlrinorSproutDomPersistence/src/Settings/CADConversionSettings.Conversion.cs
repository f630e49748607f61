/*
 * Adds three conversion flags to the settings. Each flag is stored under a short serialized member
 * name. Each is changed only through a setter that calls ThrowIfReadOnly before assigning.
 */
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    // Settings the library converter (127, Alrinor.Sprout.Interactivity) reads; stored like the others.
    public partial class CADConversionSettings
    {
        /// <summary>
        /// These DataMember names are the keys written to stored settings, so renaming one stops
        /// older stored values from being read into it.
        /// </summary>
        [DataMember(Name = "ih")]
        private bool importHeights;
        [DataMember(Name = "dd")]
        private bool detectDimension;
        [DataMember(Name = "acrs")]
        private bool automaticCoordRefSysDetection;

        public bool ImportHeights
        {
            get { return importHeights; }
            set
            {
                // The check runs before the assignment, so if ThrowIfReadOnly throws, the field
                // keeps its old value.
                ThrowIfReadOnly();
                importHeights = value;
            }
        }

        public bool DetectDimension
        {
            get { return detectDimension; }
            set
            {
                ThrowIfReadOnly();
                detectDimension = value;
            }
        }

        public bool AutomaticCoordRefSysDetection
        {
            get { return automaticCoordRefSysDetection; }
            set
            {
                ThrowIfReadOnly();
                automaticCoordRefSysDetection = value;
            }
        }
    }
}
