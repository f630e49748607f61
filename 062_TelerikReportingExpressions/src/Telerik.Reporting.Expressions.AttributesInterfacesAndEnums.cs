namespace Telerik.Reporting.Expressions
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Binds the contents of the attributed method or class to a report function.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public class FunctionAttribute : Attribute
    {
        /// <summary>
        /// Represents a Function attribute with default property values.
        /// </summary>
        public static readonly FunctionAttribute Default = new FunctionAttribute();

        /// <summary>
        /// Initializes a new instance of the <see cref="T:FunctionAttribute"/> class.
        /// </summary>
        public FunctionAttribute()
        {
            // Because of this, Default has IsVisible true with Name, Description, Namespace and
            // Category all null. IsDefaultAttribute compares against exactly that state.
            this.IsVisible = true;
        }

        /// <summary>
        /// Gets or sets the function namespace. 
        /// If specified, is used either as a prefix of the <see cref="P:FunctionAttribute.Name"/> or if no name is set it is prepended to the name of the method.
        /// </summary>
        public string Namespace { get; set; }

        /// <summary>
        /// Gets or sets the function name. If not specified the name of the class or method is used.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the function is visible.
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// Returns whether the value of the given object is the default value for the attribute.
        /// </summary>
        /// <returns><c>true</c> if the current value of the attribute is the default; otherwise, <c>false</c>.</returns>
        public override bool IsDefaultAttribute()
        {
            // Category is not part of equality. An attribute that sets only Category still counts
            // as the default.
            return this.Equals(FunctionAttribute.Default);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        public override bool Equals(object obj)
        {
            // The as cast yields null for any other type, and the private overload turns null into
            // false. So comparing with a non-FunctionAttribute returns false rather than throwing.
            return this.Equals(obj as FunctionAttribute);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current <see cref="T:System.Object"/>.</returns>
        public override int GetHashCode()
        {
            // This uses the same fields as Equals (Name, Description, Namespace, IsVisible) and
            // leaves Category out, so equal attributes always hash alike. Arithmetic is unchecked
            // by default, so large values wrap instead of throwing.
            int hash = 17;
            // A null string hashes as empty, so null and "" share a hash code. Equals still tells
            // them apart, which is allowed.
            hash = 23 * hash + (this.Name ?? String.Empty).GetHashCode();
            hash = 23 * hash + (this.Description ?? String.Empty).GetHashCode();
            hash = 23 * hash + (this.Namespace ?? String.Empty).GetHashCode();
            hash = 23 * hash + (this.IsVisible).GetHashCode();

            return hash;
        }

        /// <summary>
        /// Compares the <c>FunctionAttribute</c> to another <c>FunctionAttribute></c> for equality.
        /// </summary>
        /// <param name="attr">The <c>FunctionAttribute</c> to compare to.</param>
        /// <returns><c>true</c> is equal; otherwise <c>false</c>.</returns>
        private bool Equals(FunctionAttribute attr)
        {
            if (attr == null)
            {
                return false;
            }

            // Identical references are equal without comparing any field.
            if (Object.ReferenceEquals(this, attr))
            {
                return true;
            }

            // string.Equals is ordinal and case-sensitive, and two nulls compare equal. Category
            // is left out to match GetHashCode.
            return string.Equals(this.Name, attr.Name)
                && string.Equals(this.Description, attr.Description)
                && string.Equals(this.Namespace, attr.Namespace)
                && attr.IsVisible == this.IsVisible;
        }
    }

    /// <summary>
    /// Defines well known function categories.
    /// </summary>
    internal static class FunctionCategories
    {
        /// <summary>
        /// Gets strings related to text processing.
        /// </summary>
        public const string Text = "Text";

        /// <summary>
        /// Gets functions related to logical operations.
        /// </summary>
        public const string Logical = "Logical";

        /// <summary>
        /// Gets functions related to mathematical calculations.
        /// </summary>
        public const string Math = "Math";

        /// <summary>
        /// Gets functions related to <see cref="T:DateTime"/> processing.
        /// </summary>
        public const string DateTime = "Date and Time";

        /// <summary>
        /// Gets functions related to data access.
        /// </summary>
        public const string Data = "Data";

        /// <summary>
        /// Gets functions related to data conversion.
        /// </summary>
        public const string Conversion = "Conversion";
    }

    /// <summary>
    /// Interface for aggregate functions.
    /// </summary>
    public interface IAggregateFunction
    {
        /// <summary>
        /// Called when the function should reset its internal state.
        /// </summary>
        void Init();

        /// <summary>
        /// Called when the function should accumulate new values.
        /// </summary>
        void Accumulate(object[] values);

        /// <summary>
        /// Called when the function should merge with an aggregate function of the same type.
        /// </summary>
        void Merge(IAggregateFunction aggregateFunction);

        /// <summary>
        /// Calculate the value of the aggregate function.
        /// </summary>
        /// <returns>The value of the aggregate function.</returns>
        object GetValue();
    }

    /// <summary>
    /// Accumulate takes a data row and a context, whereas IAggregateFunction.Accumulate takes
    /// values already in an array.
    /// </summary>
    internal interface IAggregateFunctionProxy
    {
        IAggregateFunction AggregateFunction { get; }

        void Accumulate(object data, object context);

        void Merge(IAggregateFunctionProxy aggregateFunctionProxy);

        object GetValue();
    }

    internal interface IDataAggregate
    {
        IEnumerable GetData();
    }

    /// <summary>
    /// Represents a dynamic value object.
    /// </summary>
    internal interface IDynamicObject : IValueObject
    {
        /// <summary>
        /// Provides the implementation for calling a delegate from the referenced name
        /// and supplied arguments. For example, scope(a,b,c) results in calling the
        /// TryInvokeFunction method on a dynamic object registered under "scope" with the arguments a,b and c.
        /// </summary>
        /// <param name="name">The name of the function to invoke.</param>
        /// <param name="args">The function arguments.</param>
        /// <param name="value">The return value of the function call.</param>
        /// <returns><c>true</c> if the function was invoked; otherwise, <c>false</c>.</returns>
        bool TryInvokeFunction(string name, object[] args, out object value);
    }

    /// <summary>
    /// Provides metadata about the registered dynamic functions.
    /// </summary>
    internal interface IDynamicObjectMetadataProvider
    {
        /// <summary>
        /// Gets the registered functions.
        /// </summary>
        IEnumerable<IFunctionMetadata> GetRegisteredFunctions();
    }

    /// <summary>
    /// Process returns a node, so a processor can hand back the given node or another one that
    /// takes its place.
    /// </summary>
    internal interface IExpressionTreePostProcessor
    {
        ExpressionNode Process(ExpressionNode node);
    }

    internal interface IExpressionTreePostProcessorFactory
    {
        IExpressionTreePostProcessor CreatePostProcessor();
    }

    /// <summary>
    /// Provides metadata about the function arguments.
    /// </summary>
    internal interface IFunctionArgumentMetadata
    {
        /// <summary>
        /// The name of the argument.
        /// </summary>
        String Name { get; }

        /// <summary>
        /// The type of the argument.
        /// </summary>
        Type Type { get; }

        /// <summary>
        /// The description of the argument.
        /// </summary>
        String Description { get; }
    }

    /// <summary>
    /// Provides metadata about a function.
    /// </summary>
    internal interface IFunctionMetadata : IMetadata
    {
        /// <summary>
        /// The namespace of the function.
        /// </summary>
        string Namespace { get; }

        /// <summary>
        /// The function return type.
        /// </summary>
        Type ReturnType { get; }

        /// <summary>
        /// Gets the function arguments metadata.
        /// </summary>
        IFunctionArgumentMetadata[] Arguments { get; }

        /// <summary>
        /// Gets the function usage examples.
        /// </summary>
        string[] Examples { get; }
    }

    internal interface ILexerClient
    {
        OperandType PrevOperand { get; }
    }

    /// <summary>
    /// Basic interface for a class that provides metadata about functions and objects.
    /// </summary>
    internal interface IMetadata
    {
        string Category { get; }
        string Name { get; }
        string Description { get; }
        bool IsVisible { get; }
    }

    /// <summary>
    /// ExpressionContext implements this by caching one IValueEvaluator per property name.
    /// </summary>
    internal interface IPropertyEvaluator
    {
        bool TryGetValue(string propertyName, object data, out object value);
    }

    /// <summary>
    /// Provides a function for obtaining values.
    /// </summary>
    internal interface IValueEvaluator
    {
        /// <summary>
        /// Gets the value from data.
        /// </summary>
        /// <param name="data">The data object to evaluate the value against.</param>
        /// <param name="value">When this function returns, contains the value of specified data or null if the function could not retrieve the value.</param>
        /// <returns><c>true</c> if the value was found and retrieved; otherwise, <c>false</c>.</returns>
        bool TryGetValue(object data, out object value);
    }

    /// <summary>
    /// The trust level is passed when an evaluator is created, not when it is read. A cached
    /// evaluator keeps the level it was built with.
    /// </summary>
    internal interface IValueEvaluatorFactory
    {
        IValueEvaluator CreateValueProvider(TrustLevel trustLevel, string propertyName);
    }

    /// <summary>
    /// Represents a value object.
    /// </summary>
    internal interface IValueObject
    {
        /// <summary>
        /// Returns a value of a property from its <paramref name="name"/>.
        /// </summary>
        /// <param name="name">The name of the property to retrieve.</param>
        /// <param name="value">The value of the specified property.</param>
        /// <returns>true if a value of the specified property is found; otherwise, false.</returns>
        bool TryGetValue(string name, out object value);
    }

    /// <summary>
    /// Provides metadata for the available value objects.
    /// </summary>
    internal interface IValueObjectMetadataProvider
    {
        /// <summary>
        /// Gets the registered value object.
        /// </summary>
        IEnumerable<IObjectMetadata> GetRegisteredObjects();
    }

    internal enum OperandType
    {
        None,
        Scalar,
        Expr,
    }

    internal enum TrustLevel
    {
        Full,

        Medium,

        Unspecified,

        High,
    }

    /// <summary>
    /// Unknown is -1 so that Null sits at 0, making default(ValueType) Null. The members after Null
    /// take 1 to 7 in declaration order, so reordering them changes their numbers.
    /// </summary>
    internal enum ValueType
    {
        Unknown = -1,
        Null = 0,
        Bool,
        Numeric,
        String,
        Float,
        Decimal,
        Object,
        Date,
    }
}
