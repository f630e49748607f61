/*
 * Creates the data provider for a data source definition. The definition's DataProviderAttribute
 * names a provider type, which is loaded by name, checked to implement IDataProvider, created with
 * its parameterless constructor and then initialized. A null definition yields a VoidDataProvider.
 * Resolved types are cached per definition type in a lazily created dictionary under a lock, so
 * the shared Instance can serve several threads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Telerik.Reporting.Processing.Data
{
    class DataProviderFactory : IDataProviderFactory
    {
        public static readonly IDataProviderFactory Instance = new DataProviderFactory();
        /// <summary>
        /// Created lazily; creation and all access are guarded by typeMappingsLock.
        /// </summary>
        private IDictionary<Type, Type> typeMappings;
        private readonly object typeMappingsLock = new object();

        /// <summary>
        /// Initialize runs on both paths, so the void provider also receives the null definition
        /// and the expression context.
        /// </summary>
        IDataProvider IDataProviderFactory.Create(IDataSource definition, object expressionContext)
        {
            IDataProvider instance;

            if (definition == null)
            {
                instance = new VoidDataProvider();
            }
            else
            {
                // Null here covers three cases: no attribute, a type name that cannot be loaded,
                // or a type that is not an IDataProvider.
                Type dataProviderType = GetDataProviderTypeCached(definition);
                if (dataProviderType == null)
                {
                    string message = string.Format("No data provider defined for data source '{0}'", definition.GetType());
                    throw new InvalidOperationException(message);
                }

                instance = (IDataProvider)Activator.CreateInstance(dataProviderType);
            }

            instance.Initialize(definition, expressionContext);
            return instance;
        }

        /// <summary>
        /// Only successful lookups are stored, so a definition type without a usable attribute is
        /// inspected again on every call.
        /// </summary>
        private Type GetDataProviderTypeCached(object component)
        {
            lock (typeMappingsLock)
            {
                if (typeMappings == null)
                {
                    typeMappings = new Dictionary<Type, Type>();
                }

                Type result = null;
                Type componentType = component.GetType();

                if (!typeMappings.TryGetValue(componentType, out result))
                {
                    if (null != (result = GetDataProviderType(component)))
                    {
                        typeMappings[componentType] = result;
                    }
                }

                return result;
            }
        }

        private static Type GetDataProviderType(object component)
        {
            return GetDataProviderType(component, typeof(IDataProvider));
        }

        private static Type GetDataProviderType(object component, Type baseType)
        {
            // Attributes are read from the instance through TypeDescriptor, so descriptor-added
            // attributes count as well as compiled ones.
            DataProviderAttribute dataProviderAttribute = TypeDescriptor.GetAttributes(component)[typeof(DataProviderAttribute)] as DataProviderAttribute;

            if (dataProviderAttribute != null)
            {
                // Type.GetType returns null for a name it cannot load, and IsAssignableFrom(null)
                // is false, so such a name yields null.
                Type dataProviderType = Type.GetType(dataProviderAttribute.TypeName);
                if (baseType.IsAssignableFrom(dataProviderType))
                {
                    return dataProviderType;
                }
            }

            return null;
        }
    }
}
