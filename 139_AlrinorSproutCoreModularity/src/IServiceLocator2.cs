/*
 * Extends IServiceLocator with a query for the exported types of TType.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Core.Modularity
{
    public interface IServiceLocator2 : IServiceLocator
    {
        IEnumerable<Type> GetExportedTypes<TType>();
    }
}
