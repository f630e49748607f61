using System;

namespace Alrinor.Sprout.Core.Modularity
{
    public partial class SproutImportManyAttribute
    {
        /// <summary>
        /// As with <see cref="SproutImportAttribute"/>, the import is filled again when the catalogs
        /// change, so modules that arrive later reach the composition layers.
        /// </summary>
        public SproutImportManyAttribute(string contractName, Type contractType)
            : base(contractName, contractType)
        {
            this.AllowRecomposition = true;
        }
    }
}
