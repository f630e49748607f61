using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    /// <summary>
    /// Reads the codes and antennas of the selected objects that the multi-edit dialogs preselect.
    /// </summary>
    internal static class CodeInstanceListExtensions
    {
        /// <summary>
        /// Whether all code instances of one point name the same code (true for none or one).
        /// </summary>
        public static bool EqualsCodeInstances(this IList<ICodeInstance> codeInstances)
        {
            return codeInstances == null || codeInstances.Select(c => c?.CodeId).Distinct().Count() <= 1;
        }

        /// <summary>
        /// The code id of the first code instance, or an empty string when the point has none.
        /// </summary>
        public static string FirstOrString(this IList<ICodeInstance> codeInstances)
        {
            return codeInstances?.FirstOrDefault()?.CodeId ?? string.Empty;
        }

        /// <summary>
        /// The antenna info (IGS name and serial number) of a catalog antenna, boxed in the edit's
        /// context, as GNSSAntenna.TryGetAntennas builds it.
        /// </summary>
        public static IGNSSAntennaInfo ToGNSSAntennaInfo(this GNSSAntenna antenna, BoxingContext boxingContext)
        {
            return SproutDomainViewModel.TryBox<IGNSSAntennaInfo>(new GNSSAntennaInfo { IGSName = antenna.IGSName, SerialNumber = antenna.SerialNumber }, boxingContext);
        }
    }
}
