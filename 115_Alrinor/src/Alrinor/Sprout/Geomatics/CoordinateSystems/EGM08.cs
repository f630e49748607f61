using System;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems
{
    /// <summary>
    /// Represents the Earth Gravity Model 2008.
    /// This type cannot be inherited.
    /// </summary>
    public sealed class EGM08 : GeoidFieldFileUndulationProvider
    {
        /// <summary>
        /// The shared instance of <see cref="EGM08"/> that uses the default file names.
        /// </summary>
        private readonly static EGM08 instance = new EGM08();

        /// <summary>
        /// Gets the shared instance of <see cref="EGM08"/> that uses the default file names.
        /// </summary>
        public static EGM08 Instance
        {
            get
            {
                // The instance is created with the class, so all four geoid files are opened on
                // first use of EGM08 and stay open for the life of the process.
                return EGM08.instance;
            }
        }

        /// <summary>
        /// Initialize a new instance of the <see cref="EGM08"/>.
        /// </summary>
        private EGM08() : base(EGM08.Filenames)
        {
        }

        /// <summary>
        /// Gets the default filenames.
        /// </summary>
        private static String[] Filenames
        {
            get
            {
                // The order must match the NE, NW, SE, SW order that the base constructor expects
                // by index.
                String[] strArray = new String[4];
                strArray[0] = "egm08NE.gem";
                strArray[1] = "egm08NW.gem";
                strArray[2] = "egm08SE.gem";
                strArray[3] = "egm08SW.gem";
                return strArray;
            }
        }
    }
}
