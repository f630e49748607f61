namespace Alrinor.Sprout.Configuration
{
    using System;
    using Alrinor.Sprout.Configuration.ConverT;

    public static partial class Converter
    {
        private static readonly InvariantStringConverter Invariant = new InvariantStringConverter();

        /// <summary>Every type is converted through its own type converter, in the invariant culture.</summary>
        private static InvariantStringConverter GetConverter(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            return Invariant;
        }
    }
}
