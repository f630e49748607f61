/*
 * Extends IDataSource with a read-only Id and a settable LastModified time, with metadata from
 * PredefinedDataSourceMetadata; it declares no typed equality.
 */
namespace Alrinor.Sprout.Dom
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Utility;

    [MetadataType(typeof(PredefinedDataSourceMetadata))]
    public interface IPredefinedDataSource : IDataSource, IMetadataProvider
    {
        string Id { get; }
        DateTime LastModified { get; set; }
    }
}
