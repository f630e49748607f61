namespace Alrinor.Sprout.ComponentModel.ViewModels
{
    using System;

    /// <summary>
    /// The shorter constructor forms that callers use: a selector that is not given takes the
    /// default of the parameterless constructor.
    /// </summary>
    public partial class EnumViewModel
    {
        public EnumViewModel(Type enumType, object value)
            : this(enumType, value, x => true)
        {
        }

        public EnumViewModel(Type enumType, object value, Func<object, bool> displayPredicate)
            : this(enumType, value, displayPredicate, x => null)
        {
        }

        public EnumViewModel(Type enumType, object value, Func<object, bool> displayPredicate, Func<object, string> nameSelector)
            : this(enumType, value, displayPredicate, nameSelector, x => null)
        {
        }

        public EnumViewModel(Type enumType, object value, Func<object, bool> displayPredicate, Func<object, string> nameSelector, Func<object, string> tooltipSelector)
            : this(enumType, value, displayPredicate, nameSelector, tooltipSelector, x => true)
        {
        }

        public EnumViewModel(Type enumType, object value, Func<object, bool> displayPredicate, Func<object, string> nameSelector, Func<object, string> tooltipSelector, Func<object, bool> enabledSelector)
            : this(enumType, value, displayPredicate, nameSelector, tooltipSelector, enabledSelector, x => null)
        {
        }
    }
}
