/*
 * Gives operations on a ModifiedType typed access to its old and new values as T: reads cast the
 * stored IMetadataProvider values, and writes go back through ModifiedType's own NewValue setter.
 */
namespace Alrinor.Sprout.Operations
{
    using Alrinor.Sprout.Model;
    using NLog;

    [System.Serializable]
    public abstract class GenericModifiedTypeOperation<T> : ModifiedTypeOperation where T : IMetadataProvider
    {
        #region Fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion Fields

        #region Constructors

        protected GenericModifiedTypeOperation(ModifiedType modifiedType, OperationContext context)
            : base(modifiedType, context)
        {
            // Nothing to do.
        }

        #endregion Constructors

        #region Properties

        protected T NewValue
        {
            get
            {
                // If the stored value is not a T, this cast throws InvalidCastException.
                return (T)this.ModifiedType.NewValue;
            }

            set
            {
                // The assignment goes through ModifiedType.NewValue, so a value that does not
                // match its InterfaceType throws ArgumentException there.
                this.ModifiedType.NewValue = value;
            }
        }

        protected T OldValue
        {
            get
            {
                return (T)this.ModifiedType.OldValue;
            }
        }

        #endregion Properties
    }
}
