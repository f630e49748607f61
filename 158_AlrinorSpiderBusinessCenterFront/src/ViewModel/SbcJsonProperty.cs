using System;
using System.Diagnostics;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel
{
    /// <summary>
    /// Json property
    /// </summary>
    /// <typeparam name="T">The value type</typeparam>
    public sealed partial class SbcJsonProperty<T>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly T bt;

        static SbcJsonProperty()
        {
            // T cannot be SbcJsonPropertyType itself; otherwise the two constructors would take
            // the same argument type and a call could not tell a value from a state.
            if (typeof(T) == typeof(SbcJsonPropertyType))
            {
                throw new InvalidOperationException(
                    $"{nameof(SbcJsonPropertyType)} is reserved type");
            }
        }

        /// <summary>
        /// Initializes an instance of a value
        /// </summary>
        /// <param name="value">Value</param>
        public SbcJsonProperty(T value)
        {
            this.bt = value;
            Type = SbcJsonPropertyType.Value;
        }

        /// <summary>
        /// Initializes an instance of a type
        /// </summary>
        /// <param name="type">Type</param>
        public SbcJsonProperty(SbcJsonPropertyType type)
        {
            // Invalid is never a valid state, so only Undefined, Null or Value can be stored.
            if (type == SbcJsonPropertyType.Invalid)
            {
                throw new ArgumentException(nameof(type));
            }
            // Value holds default(T) unless Type is Value; check HasValue before reading it.
            this.bt = default!;
            Type = type;
        }

        /// <summary>
        /// Whether the instance has a value
        /// </summary>
        public bool HasValue => SbcJsonPropertyType.Value == Type;

        /// <summary>
        /// Value
        /// </summary>
        public T Value => bt;

        /// <summary>
        /// Type
        /// </summary>
        public SbcJsonPropertyType Type { get; }

        /// <inheritdoc/>
        public override string ToString()
        {
            // The ! prefix keeps Undefined and Null apart from a value that prints the same text.
            switch (Type)
            {
                case SbcJsonPropertyType.Undefined:
                    return $"!{nameof(SbcJsonPropertyType.Undefined)}";
                case SbcJsonPropertyType.Null:
                    return $"!{nameof(SbcJsonPropertyType.Null)}";
                case SbcJsonPropertyType.Value:
                    return Value.ToString();
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
