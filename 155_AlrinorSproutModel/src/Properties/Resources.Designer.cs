namespace Alrinor.Sprout.Model.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Alrinor.Sprout.Model.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Looks up a localized string for the greater-than constraint message.
        /// </summary>
        internal static string IsGreaterConstraint_Message
        {
            get
            {
                return ResourceManager.GetString("IsGreaterConstraint_Message", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string for the greater-or-equal constraint message.
        /// </summary>
        internal static string IsGreaterEqualConstraint_Message
        {
            get
            {
                return ResourceManager.GetString("IsGreaterEqualConstraint_Message", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string for the less-than constraint message.
        /// </summary>
        internal static string IsLessConstraint_Message
        {
            get
            {
                return ResourceManager.GetString("IsLessConstraint_Message", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string for the less-or-equal constraint message.
        /// </summary>
        internal static string IsLessEqualConstraint_Message
        {
            get
            {
                return ResourceManager.GetString("IsLessEqualConstraint_Message", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string for the not-empty constraint message.
        /// </summary>
        internal static string NotEmptyConstraint_Message
        {
            get
            {
                return ResourceManager.GetString("NotEmptyConstraint_Message", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string for the not-null constraint message.
        /// </summary>
        internal static string NotNullConstraint_Message
        {
            get
            {
                return ResourceManager.GetString("NotNullConstraint_Message", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string for the positive constraint message.
        /// </summary>
        internal static string PositiveConstraint_Message
        {
            get
            {
                return ResourceManager.GetString("PositiveConstraint_Message", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string for the strictly positive constraint message.
        /// </summary>
        internal static string StrictlyPositiveConstraint_Message
        {
            get
            {
                return ResourceManager.GetString("StrictlyPositiveConstraint_Message", resourceCulture);
            }
        }
    }
}
