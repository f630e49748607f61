using System;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
    /// <summary>
    /// Base for parameters that can be grouped by GroupId.
    /// </summary>
    public class SharedParameter
    {
        // -------------------------------------------------------------------
        // Public Properties

        public string GroupId { get; set; } = string.Empty;

        // -------------------------------------------------------------------
        // Public Methods

        public static bool HasSharedGroup(SharedParameter left, SharedParameter right)
        {
            // A null left side is never in a shared group, even if the right side is also null.
            return left != null && left.HasSharedGroup(right);
        }

        public bool HasSharedGroup(SharedParameter other)
        {
            // Ordinal, case-sensitive comparison; two empty GroupIds count as one shared group.
            return other != null && string.Equals(GroupId, other.GroupId);
        }

    }

    /// <summary>
    /// Provides event data for the <see cref="UnitConverter.OrdinateParameterChanged"/> event.
    /// </summary>
    public sealed class OrdinateParameterChangedEventArgs : UnitConverterParameterEventArgs
    {
        // -------------------------------------------------------------------
        // Private Fields

        private readonly OrdinateParameter _newValue;
        /// <summary>
        /// Old and new values are kept as given, without copying, so later changes to those objects
        /// show through these properties.
        /// </summary>
        private readonly OrdinateParameter _oldValue;

        // -------------------------------------------------------------------
        // Constructors

        internal OrdinateParameterChangedEventArgs(OrdinateParameter oldValue, OrdinateParameter newValue)
        {
            _oldValue = oldValue;
            _newValue = newValue;
        }

        // -------------------------------------------------------------------
        // Public Properties

        /// <summary>
        /// The changed <see cref="OrdinateParameter"/>.
        /// </summary>
        public OrdinateParameter NewValue
        {
            get { return _newValue; }
        }

        public OrdinateParameter OldValue
        {
            get { return _oldValue; }
        }
    }

    /// <summary>
    /// Holds the necessary parameters to show a <see cref="SharedParameter"/> in a <see cref="UnitConverter"/>
    /// </summary>
    public sealed class OrdinateParameter : SharedParameter, IEquatable<OrdinateParameter>
    {
        // -------------------------------------------------------------------
        // Public Properties

        /// <summary>
        /// Name of the first entry of a Vector for local grid projection
        /// </summary>
        public string FirstLocalGridHeader { get; set; }

        /// <summary>
        /// Name of the second entry of a Vector for local grid projection
        /// </summary>
        public string SecondLocalGridHeader { get; set; }

        /// <summary>
        /// Name of the third entry of a Vector for local grid projection
        /// </summary>
        public string ThirdLocalGridHeader { get; set; }

        // -------------------------------------------------------------------
        // Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public OrdinateParameter()
        {
        }

        /// <summary>
        /// Clone constructor
        /// </summary>
        /// <param name="other">will be used to clone a new <see cref="OrdinateParameter"/></param>
        public OrdinateParameter(OrdinateParameter other)
        {
            // Copies every value through the clone factory; a null argument throws
            // ArgumentNullException.
            CopyFrom(other);
        }

        // -------------------------------------------------------------------
        // Public Methods

        /// <summary>
        /// Overridden. Determines whether the specified instances of the
        /// <see cref="OrdinateParameter"/> class are equal.
        /// </summary>
        /// <param name="left">first <see cref="OrdinateParameter"/> for the comparison</param>
        /// <param name="right">second <see cref="OrdinateParameter"/> for the comparison</param>
        public static bool Equals(OrdinateParameter left, OrdinateParameter right)
        {
            // A null left side returns false, so two nulls are not equal under this helper.
            return left != null && left.Equals(right);
        }

        /// <summary>
        /// Will be used to copy all values into current <see cref="OrdinateParameter"/>
        /// </summary>
        /// <param name="other"><see cref="OrdinateParameter"/> from where the values will be copied</param>
        /// <returns>calling <see cref="OrdinateParameter"/> with the new values</returns>
        public OrdinateParameter CopyFrom(OrdinateParameter other)
        {
            // Null is rejected before the self-copy check, so passing null always throws.
            if(other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Copying onto itself is skipped and returns this unchanged.
            if(ReferenceEquals(this, other))
            {
                return this;
            }

            // All copying goes through the clone factory with a fresh context, so any property the
            // factory handles is copied, not only the three headers.
            CloneFactory.Default.CloneFrom(new CloningContext(), this, other);

            return this;
        }

        /// <summary>
        /// Overridden. Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="other">The object to compare with the current object. </param>
        /// <filterpriority>2</filterpriority>
        public bool Equals(OrdinateParameter other)
        {
            // Only the three headers are compared; GroupId is ignored, so parameters in different
            // groups can still be equal. GetHashCode is not overridden to match.
            return other != null && FirstLocalGridHeader == other.FirstLocalGridHeader
                && SecondLocalGridHeader == other.SecondLocalGridHeader && ThirdLocalGridHeader == other.ThirdLocalGridHeader;
        }
    }

    /// <summary>
    /// Provides event data for the <see cref="UnitConverter.ParameterChanged"/> event.
    /// </summary>
    public sealed class UnitConverterParameterChangedEventArgs : UnitConverterParameterEventArgs
    {
        // -------------------------------------------------------------------
        // Private Fields

        private readonly UnitConverterParameter _newValue;

        /// <summary>
        /// Old and new parameters are stored as given; the internal constructor means only this
        /// assembly can raise the event with them.
        /// </summary>
        private readonly UnitConverterParameter _oldValue;


        // -------------------------------------------------------------------
        // Constructors

        internal UnitConverterParameterChangedEventArgs(UnitConverterParameter oldValue, UnitConverterParameter newValue)
        {
            _oldValue = oldValue;
            _newValue = newValue;
        }

        // -------------------------------------------------------------------
        // Public Properties

        public UnitConverterParameter NewValue
        {
            get { return _newValue; }
        }

        public UnitConverterParameter OldValue
        {
            get { return _oldValue; }
        }
    }

    /// <summary>
    /// Provides event data for the <see cref="UnitConverter"/>  parameter change
    /// </summary>
    public abstract class UnitConverterParameterEventArgs : EventArgs
    {
        /// <summary>
        /// Protected constructor: this is only a common base for the parameter change event data
        /// types.
        /// </summary>
        protected UnitConverterParameterEventArgs()
        {
        }
    }
}
