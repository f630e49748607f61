/*
 * Marks a class with a product name, stored exactly as given.
 */
namespace Alrinor.Sprout.Configuration
{
    using System;

    /// <summary>
    /// Usable only on classes, and at most once per class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ProductNameAttribute : Attribute
    {
        private readonly string productName;

        public ProductNameAttribute(string productName)
        {
            this.productName = productName;
        }

        public string ProductName
        {
            get { return this.productName; }
        }
    }
}
