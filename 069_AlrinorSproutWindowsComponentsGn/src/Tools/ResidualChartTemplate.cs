/*
 * Describes one preset residual chart by residual kind, observable kind and frequency band, and
 * turns it into a ChartItem. The item's description, title and vertical label each come from
 * layered checks against fixed lists of valid observable kinds and bands. The horizontal label,
 * measure bases and axis kinds depend only on the Kind held by the base type. Equality and hashing
 * use the same four values, and GroupName fills itself from the residual kind translation the
 * first time it is read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;

namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
    using Resources = Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources;
    /// <summary>
    /// Predefined type of satellite residual chart
    /// </summary>
    public sealed partial class ResidualChartTemplate : ChartTemplate, IEquatable<ResidualChartTemplate>
    {
        #region Fields

        /// <summary>
        /// Stays null or empty until the GroupName getter fills it, or until a caller sets it.
        /// </summary>
        private string groupName;
        private FrequencyBand frequencyBand;
        private ObservableKind observableKind;
        private ResidualKind residualKind;

        #endregion

        #region Properties

        public FrequencyBand FrequencyBand
        {
            get => frequencyBand;
            set
            {
                frequencyBand = value;
            }
        }

        public string GroupName
        {
            get
            {
                // The name is cached on first read, so a later change to ResidualKind does not
                // change it. Setting null or empty makes the next read translate again, and Equals
                // and GetHashCode also trigger this read.
                if (string.IsNullOrEmpty(groupName))
                {
                    groupName = EnumTranslationProvider.GetTranslation(ResidualKind);
                }

                return groupName;
            }
            set
            {
                groupName = value;
            }
        }

        public ObservableKind ObservableKind
        {
            get => observableKind;
            set
            {
                observableKind = value;
            }
        }

        public ResidualKind ResidualKind
        {
            get => residualKind;
            set
            {
                residualKind = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Create chart item for a <see cref="ResidualChartTemplate" />
        /// </summary>
        public static ChartItem CreateChartItem(
            ResidualChartTemplate residualChartTemplate,
            string horizontalUnitAbbreviation = null,
            string verticalUnitAbbreviation = null)
        {
            ChartItem chartItem = new ChartItem();
            // Description checks for Unknown directly, not the valid lists. Example: Unknown
            // observable gives the residual kind text; Code with L1 gives the L1 band text; Code
            // with an Unknown band gives the Code enum translation. A band that is not Unknown but
            // not in the valid list still goes through GetTranslation(FrequencyBand) and lands in
            // its flags fallback.
            chartItem.Description =
                residualChartTemplate.ObservableKind == ObservableKind.Unknown
                    ? EnumTranslationProvider.GetTranslation(residualChartTemplate.ResidualKind)
                    : (residualChartTemplate.FrequencyBand != FrequencyBand.Unknown
                        ? GetTranslation(residualChartTemplate.FrequencyBand)
                        : EnumTranslationProvider.GetTranslation(residualChartTemplate.ObservableKind));
            chartItem.Title = GetTitle(residualChartTemplate);
            // These four settings and the horizontal label read only the inherited Kind, not the
            // residual fields.
            chartItem.XLabel = GetHorizontalAxisLabel(residualChartTemplate.Kind);
            chartItem.YLabel = GetVerticalAxisLabel(residualChartTemplate);
            // Unit abbreviations are passed through unchanged, so the null defaults leave the
            // item's units null.
            chartItem.XUnit = horizontalUnitAbbreviation;
            chartItem.YUnit = verticalUnitAbbreviation;
            chartItem.XMeasureBase = GetHorizontalAxisMeasureBase(residualChartTemplate.Kind);
            chartItem.YMeasureBase = GetVerticalAxisMeasureBase(residualChartTemplate.Kind);
            chartItem.HorizontalAxis = GetHorizontalAxisKind(residualChartTemplate.Kind);
            chartItem.VerticalAxis = GetVerticalAxisKind(residualChartTemplate.Kind);

            // Keeps a reference back to the template, so the item can be traced to the preset that
            // built it.
            chartItem.ChartTemplate = residualChartTemplate;

            return chartItem;
        }

        /// <summary>
        /// Get title of a <see cref="ResidualChartTemplate" />
        /// </summary>
        public static string GetTitle(ResidualChartTemplate residualChartTemplate)
        {
            // Undifferenced is checked first, so its title ignores observable kind and band
            // entirely.
            if (residualChartTemplate.ResidualKind == ResidualKind.Undifferenced)
                return Resources.Chart_ObservationsResiduals;

            // Unknown, or any value other than Code or Phase, fails here and falls back to the
            // residual kind alone.
            if (!IsValidObservableKind(residualChartTemplate.ObservableKind))
                return EnumTranslationProvider.GetTranslation(residualChartTemplate.ResidualKind);

            if (IsValidFrequencyBand(residualChartTemplate.FrequencyBand))
            {
                // Example: Code, L1, DoubleDifferences gives the code residual text, then the L1
                // label in brackets, then the double differences translation. The invariant
                // culture only fixes the formatting; the pieces are still localized resources.
                return string.Format(CultureInfo.InvariantCulture, "{0} ({1}) {2}",
                    GetTranslation(residualChartTemplate.ObservableKind),
                    GetTranslation(residualChartTemplate.FrequencyBand),
                    EnumTranslationProvider.GetTranslation(residualChartTemplate.ResidualKind));
            }
            // A valid observable with an invalid band ends the same way as an invalid observable.
            return EnumTranslationProvider.GetTranslation(residualChartTemplate.ResidualKind);
        }

        /// <summary>
        /// Code and Phase map to their own resources; every other value, Unknown included, maps to
        /// the generic observations text. The vertical label uses the enum translation instead, so
        /// its observable text can differ from the title's.
        /// </summary>
        public static string GetTranslation(ObservableKind observableKind)
        {
            if (observableKind == ObservableKind.Code)
                return Resources.Chart_CodeResiduals;
            if (observableKind == ObservableKind.Phase)
                return Resources.Chart_PhaseResiduals;
            return Resources.Chart_ObservationsResiduals;
        }

        public static string GetTranslation(FrequencyBand frequencyBand)
        {
            // Each named band maps to a resource label. Any other value, including combined flag
            // values and Unknown, goes to the flags translation.
            switch (frequencyBand)
            {
                case FrequencyBand.L1:
                    return Resources.Chart_L1_B1_E1;
                case FrequencyBand.L2:
                    return Resources.Chart_L2_B2;
                case FrequencyBand.L5:
                    return Resources.Chart_L5_E5a_B3;
                case FrequencyBand.E5b:
                    return Resources.Chart_E5b;
                case FrequencyBand.E5ab:
                    return Resources.Chart_E5ab_B2a;
                case FrequencyBand.E6:
                    return Resources.Chart_E6;
                case FrequencyBand.IonoFree:
                    return Resources.Chart_IonoFree;
                case FrequencyBand.GeomFree:
                    return Resources.Chart_GeometryFree;
                default:
                    return EnumTranslationProvider.GetFlagsTranslation(frequencyBand);
            }
        }

        /// <summary>
        /// Returns all valid frequency bands
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<FrequencyBand> GetValidFrequencyBand()
        {
            // A new list is built on every call, including each IsValidFrequencyBand check.
            // Unknown is not listed, so it is never a valid band, and the order of entries does
            // not affect Contains.
            return new List<FrequencyBand>
            {
                FrequencyBand.L1,
                FrequencyBand.L2,
                FrequencyBand.L5,
                FrequencyBand.E6,
                FrequencyBand.E5b,
                FrequencyBand.E5ab,
                FrequencyBand.IonoFree,
                FrequencyBand.GeomFree
            };
        }

        /// <summary>
        /// Returns all valid observable kinds
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<ObservableKind> GetValidObservableKind()
        {
            // Only Code and Phase count as valid, so Unknown makes IsValidObservableKind return
            // false.
            return new List<ObservableKind>
            {
                ObservableKind.Code,
                ObservableKind.Phase
            };
        }

        /// <summary>
        /// Returns all valid residual kinds
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<ResidualKind> GetValidResidualKind()
        {
            // Lists four residual kinds and, like the other lists, builds a fresh copy on each
            // call.
            return new List<ResidualKind>
            {
                ResidualKind.Undifferenced,
                ResidualKind.SingleDifferences,
                ResidualKind.DoubleDifferences,
                ResidualKind.TripleDifferences
            };
        }

        /// <summary>
        /// Gets the label of the vertical axis
        /// </summary>
        /// <param name="residualChartTemplate">The residual chart template</param>
        public static string GetVerticalAxisLabel(ResidualChartTemplate residualChartTemplate)
        {
            // Follows the same branches as GetTitle, but the composed form is only observable kind
            // and band, for example "Phase (L2)", with no residual kind appended.
            if (residualChartTemplate.ResidualKind != ResidualKind.Undifferenced)
            {
                if (!IsValidObservableKind(residualChartTemplate.ObservableKind))
                    return EnumTranslationProvider.GetTranslation(residualChartTemplate.ResidualKind);
                if(IsValidFrequencyBand(residualChartTemplate.FrequencyBand))
                    return string.Format(CultureInfo.InvariantCulture, "{0} ({1})",
                            EnumTranslationProvider.GetTranslation(residualChartTemplate.ObservableKind),
                            GetTranslation(residualChartTemplate.FrequencyBand));
                return EnumTranslationProvider.GetTranslation(residualChartTemplate.ResidualKind);
            }
            return Resources.Chart_ObservationsResiduals;
        }

        public static bool IsValidFrequencyBand(FrequencyBand frequencyBand)
        {
            // Contains compares exact enum values, so a combination of flags that is not itself
            // listed is reported as invalid.
            return GetValidFrequencyBand().Contains(frequencyBand);
        }

        public static bool IsValidObservableKind(ObservableKind observableKind)
        {
            return GetValidObservableKind().Contains(observableKind);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param><filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            // Checks run from cheapest to strictest: the same reference, then null, then the exact
            // runtime type, before the field-by-field comparison.
            if (ReferenceEquals(this, obj))
                return true;
            if (obj == null)
                return false;
            if (obj.GetType() != GetType())
                return false;
            return Equals((ResidualChartTemplate) obj);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(ResidualChartTemplate other)
        {
            // Reads GroupName through its getter, so an unset name is filled from ResidualKind
            // before the ordinal, case-sensitive comparison. Two templates that differ only in
            // their cached group name are therefore unequal.
            if (!string.Equals(GroupName, other.GroupName))
                return false;
            if (FrequencyBand != other.FrequencyBand)
                return false;
            if (ObservableKind != other.ObservableKind)
                return false;
            return ResidualKind == other.ResidualKind;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            unchecked
            {
                // Seeds with 17 and multiplies by 29 at each step. Unchecked lets the products
                // wrap instead of throwing on overflow. It mixes the same four values that Equals
                // compares, so equal templates produce equal hashes.
                int hashCode = 17;
                hashCode = (hashCode * 29) + GroupName.GetHashCode();
                hashCode = (hashCode * 29) + FrequencyBand.GetHashCode();
                hashCode = (hashCode * 29) + ObservableKind.GetHashCode();
                hashCode = (hashCode * 29) + ResidualKind.GetHashCode();
                return hashCode;
            }
        }

        #endregion
    }
}
