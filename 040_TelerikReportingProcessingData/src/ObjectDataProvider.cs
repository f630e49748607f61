/*
 * Turns an arbitrary object configuration into rows for a report. The configured source may be a
 * Type, an instance, a data adapter, a list source or any enumerable, with an optional data member
 * that names a property or method. ResolveDataSource evaluates the parameters and picks a matching
 * constructor, property getter or method by reflection. It invokes that member, fills adapters
 * into a DataSet, unwraps list sources and wraps single objects, and Execute feeds the resulting
 * sequence into a ResultSet. ResolveDataSourceProperties finds field descriptors for the schema
 * from a typed list, from static type information, or, as a last step, by actually enumerating the
 * data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using System.Data;

using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using Telerik.Reporting.Expressions;
using Telerik.Reporting.Processing.Expressions;

namespace Telerik.Reporting.Processing.Data
{
    partial class ObjectDataProviderBase<TDataSource> : SimpleDataProvider<TDataSource>, IObjectDataProvider
       where TDataSource : ObjectDataSourceBase
    {
        /// <summary>
        /// Constructors are looked up only among public instance members, while data methods and
        /// properties may also be static.
        /// </summary>
        internal const BindingFlags DataMethodCtorBindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy;
        internal const BindingFlags DataMethodBindingFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy;
        internal const BindingFlags DataPropertyBindingFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy;

        protected override SimpleSchemaAdapter CreateSchemaAdapter()
        {
            return new ObjectSchemaAdapter(this);
        }

        public override ResultSet Execute(MultidimensionalQuery query)
        {
            // The result set is built from the query and the expression context. It is then filled
            // by enumerating the data this provider resolves.
            ResultSet dataRoot = new ResultSet(query, this.ExpressionContext);
            return dataRoot.Fill(new ObjectDataEnumerable(this));
        }

        Exception ResolveDataSourceError(string format, params object[] args)
        {
            return ResolveDataSourceError(string.Format(format, args));
        }

        internal static bool CanResolvePropertiesFromType(object o)
        {
            // A null object has no type to inspect, so it counts as not resolvable.
            if (o == null)
            {
                return false;
            }
            return CanResolvePropertiesFromType(o.GetType());
        }

        /// <summary>
        /// Returns false for object itself and for any type that implements IDataAdapter,
        /// IListSource or ITypedList, because their fields cannot be read from the static type. For
        /// example, DataTable, which is an IListSource, gives false, while an ordinary class with
        /// properties gives true.
        /// </summary>
        internal static bool CanResolvePropertiesFromType(Type t)
        {
            foreach (Type st in specialTypes)
            {
                if (st.IsAssignableFrom(t) || t == typeof(object))
                {
                    return false;
                }
            }
            return true;
        }

        static readonly Type[] specialTypes = new Type[]
        {
            typeof(IDataAdapter),
            typeof(IListSource),
            typeof(ITypedList)
        };

        internal PropertyDescriptorCollection ResolveDataSourcePropertiesFromType()
        {
            IObjectDataSource ds = (IObjectDataSource)this.DataSource;

            object dataSource = ds.DataSource;
            string dataMember = ds.DataMember;
            if (dataSource != null)
            {
                // A Type source is used as it is. An instance is reduced to its runtime type only
                // when that type passes the check; otherwise t stays null and the method returns
                // null.
                Type t = dataSource as Type;

                if ((null == t) && CanResolvePropertiesFromType(dataSource))
                {
                    t = dataSource.GetType();
                }

                if ((null != t) && CanResolvePropertiesFromType(t))
                {
                    // Only parameter names and declared types are copied, because matching a
                    // member here needs only its signature and no values are evaluated.
                    ObjectDataSourceParameterCollection parameters = new ObjectDataSourceParameterCollection();
                    foreach (ObjectDataSourceParameter para in ds.Parameters)
                    {
                        parameters.Add(para.Name, para.DataType);
                    }

                    t = this.EnsureValidType(t);

                    Type itemType = t;
                    {
                        MethodBase m;
                        // A member is looked up when the source is a Type, where an empty data
                        // member selects a constructor, or when a data member is named. A matched
                        // method or getter supplies its return type as the item type, while a
                        // matched constructor leaves the declaring type in place.
                        if (dataSource is Type || !string.IsNullOrEmpty(dataMember))
                        {
                            m = GetSelectMethod(t, dataMember, parameters);
                            if (m is MethodInfo)
                            {
                                itemType = ((MethodInfo)m).ReturnType;
                            }
                        }

                        if (CanResolvePropertiesFromType(itemType))
                        {
                            // Collections are reduced to their element type, so a method returning
                            // List<Customer> gives Customer. When
                            // ObjectDataDescriptorFactory.IsBindableType is true for that type, a
                            // single property named "Item" is returned instead of the type's own
                            // properties.
                            itemType = GetEnumerableItemTypeOrSelf(itemType);
                            if (ObjectDataDescriptorFactory.IsBindableType(itemType))
                            {
                                return
                                    new PropertyDescriptorCollection(
                                        new PropertyDescriptor[]
                                       {
                                           TypeDescriptor.CreateProperty(typeof(SimpleObjectDataDescriptor), "Item", itemType)
                                       });
                            }
                            return TypeDescriptor.GetProperties(itemType);
                        }
                    }
                }
            }
            return null;
        }

        internal static Type GetEnumerableItemTypeOrSelf(Type enumerableType)
        {
            if (null == enumerableType)
            {
                throw new ArgumentNullException("enumerableType");
            }

            // Types that are not enumerable are returned unchanged. For an enumerable, the first
            // interface with exactly one generic argument wins, then the type's own single generic
            // argument, and object is the fallback. For example, List<int> gives int through its
            // generic interfaces, and ArrayList gives object.
            if (typeof(IEnumerable).IsAssignableFrom(enumerableType))
            {
                foreach (Type type in enumerableType.GetInterfaces())
                {
                    if (typeof(IEnumerable).IsAssignableFrom(type))
                    {
                        Type[] genericArguments = type.GetGenericArguments();
                        if (genericArguments.Length == 1)
                        {
                            return genericArguments[0];
                        }
                    }
                }

                var genArguments = enumerableType.GetGenericArguments();
                if (genArguments.Length == 1)
                {
                    return genArguments[0];
                }

                return typeof(object);
            }

            return enumerableType;
        }

        internal PropertyDescriptorCollection ResolveDataSourcePropertiesFromEnumerable()
        {
            // Passing false uses default or name-only parameters instead of evaluating parameter
            // expressions, but the data retrieval method is still invoked.
            IEnumerable data = this.ResolveDataSource(false);
            if (data != null)
            {
                return ObjectDataDescriptorFactory.CreateDataDescriptor(this, data).GetProperties(null, false);
            }
            return null;
        }

        public PropertyDescriptorCollection ResolveDataSourceProperties()
        {
            IObjectDataSource ds = (IObjectDataSource)this.DataSource;

            object dataSource = ds.DataSource;
            string dataMember = ds.DataMember;
            if (dataSource != null)
            {
                // A typed list with no data member supplies its own item properties. When a data
                // member is set, the typed list falls through to the other strategies.
                ITypedList typedList = dataSource as ITypedList;
                if (typedList != null && string.IsNullOrEmpty(dataMember))
                {
                    return typedList.GetItemProperties(null);
                }
                // Type-based resolution comes first because it does not run any data retrieval;
                // enumeration is the fallback. When every strategy gives null, an empty collection
                // is returned rather than null.
                PropertyDescriptorCollection result = ResolveDataSourcePropertiesFromType();
                if (result != null)
                {
                    return result;
                }
                result = ResolveDataSourcePropertiesFromEnumerable();
                if (result != null)
                {
                    return result;
                }
            }
            return new PropertyDescriptorCollection(new PropertyDescriptor[] { });
        }

        public IEnumerable ResolveDataSource()
        {
            return ResolveDataSource(true);
        }

        internal IEnumerable ResolveDataSource(bool evaluateParametersValues)
        {
            IObjectDataSource ds = (IObjectDataSource)this.DataSource;

            object dataSource = ds.DataSource;
            string dataMember = ds.DataMember;
            if (dataSource == null)
            {
                return null;
            }
            // A group member source is replaced by its raw data before any other handling.
            IDataGroupMember groupMember = dataSource as IDataGroupMember;
            if (groupMember != null)
            {
                dataSource = groupMember.EnumerateRawData();
            }

            ObjectDataSourceParameterCollection parameters = GetParametersValues(evaluateParametersValues, ds);

            // A Type source is instantiated or called. An empty data member selects a constructor;
            // otherwise a property getter or a method is selected. The data member is then cleared
            // so the later step does not apply it a second time.
            Type type = dataSource as Type;
            if (null != type)
            {
                type = this.EnsureValidType(type);

                MethodBase m = GetSelectMethod(type, dataMember, parameters);

                // Arguments follow the selected member's parameter names, not the order of the
                // collection. Parameters added as (b, a) for a method Get(a, b) are passed as [a,
                // b].
                object[] values = new object[parameters.Count];
                ParameterInfo[] paraInfo = m.GetParameters();
                for (int i = 0; i < values.Length; ++i)
                {
                    values[i] = parameters[paraInfo[i].Name].Value;
                }

                ConstructorInfo ctor = m as ConstructorInfo;
                try
                {
                    if (null != ctor)
                    {
                        dataSource = ctor.Invoke(values);
                    }
                    else
                    {
                        // Instance methods need an object to be called on, which CreateDataSource
                        // makes. For static methods and getters the Type itself is passed as the
                        // target, and reflection ignores the target for static members.
                        if (!m.IsStatic)
                        {
                            dataSource = this.CreateDataSource(type);
                        }

                        dataSource = m.Invoke(dataSource, values);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure during invocation is rethrown with a general message and the
                    // original exception as the inner one. The restart hint is added only for a
                    // sited component running in a process named devenv.
                    string message = "An error occurred while invoking data retrieval method.";

                    var component = this.DataSource as System.ComponentModel.IComponent;
                    if (component != null && component.Site != null && "devenv" == Process.GetCurrentProcess().ProcessName)
                    {
                        message += " Try restarting Visual Studio.";
                    }

                    throw new Exception(message, ex);
                }

                dataMember = string.Empty;
            }

            // An instance that is not enumerable, not a list source and not a data adapter, but
            // has a data member set, has that member invoked on it in the same way. Instances that
            // already look like data ignore the data member at this step.
            if (!IsValidDataSourceObject(dataSource) && !string.IsNullOrEmpty(dataMember))
            {
                type = dataSource.GetType();
                MethodBase m = GetSelectMethod(type, dataMember, parameters);

                object[] values = new object[parameters.Count];
                ParameterInfo[] paraInfo = m.GetParameters();
                for (int i = 0; i < values.Length; ++i)
                {
                    values[i] = parameters[paraInfo[i].Name].Value;
                }

                dataSource = m.Invoke(dataSource, values);

                dataMember = string.Empty;
            }

            IDataAdapter dataAdapter = dataSource as IDataAdapter;

            if (dataAdapter != null)
            {
                // The adapter fills a new DataSet, and that DataSet then goes through the
                // list-source handling below.
                DataSet ds1 = new DataSet();
                dataAdapter.Fill(ds1);
                dataSource = ds1;
            }

            IListSource lSource = dataSource as IListSource;
            if (lSource != null)
            {
                var list = lSource.GetList();
                // A list that is not a list of lists is returned directly. A list of lists, such
                // as the one a DataSet gives, is searched for the member named by dataMember, or
                // the first member is taken when none is named.
                if (!lSource.ContainsListCollection)
                {
                    return list;
                }

                var typedList = list as ITypedList;
                if (typedList != null)
                {
                    var props = typedList.GetItemProperties(new PropertyDescriptor[] { });
                    if (props == null || props.Count == 0)
                    {
                        throw ResolveDataSourceError("List source without data members.");
                    }
                    PropertyDescriptor listPd = null;
                    if (string.IsNullOrEmpty(dataMember))
                    {
                        listPd = props[0];
                    }
                    else
                    {
                        listPd = props.Find(dataMember, true);
                    }

                    if (listPd == null)
                    {
                        throw ResolveDataSourceError("List source missing data member: '{0}'", dataMember);
                    }
                    // The member's value is read from the first list item. If that value is null
                    // or not enumerable, handling continues with the list source object itself.
                    object listItem = list[0];
                    object listValue = listPd.GetValue(listItem);

                    if (listValue != null && listValue is IEnumerable)
                    {
                        return (IEnumerable)listValue;
                    }
                }
            }

            // Strings are not treated as sequences. Any other non-null single object is wrapped in
            // a one-element List of its runtime type, so a Customer becomes a List<Customer> that
            // holds it.
            if (IsEnumerable(dataSource))
            {
                return (IEnumerable)dataSource;
            }
            else if (dataSource != null)
            {
                var innerList = (IList)CreateGeneric(typeof(List<>), dataSource.GetType());
                innerList.Add(dataSource);
                return innerList;
            }
            return null;
        }

        private ObjectDataSourceParameterCollection GetParametersValues(bool evaluateParameters, IObjectDataSource dataSource)
        {
            if (evaluateParameters)
            {
                return GetEvaluatedParameters(dataSource.Parameters);
            }
            else
            {
                return GetDefaultParameters(dataSource);
            }
        }

        /// <summary>
        /// Go over all parameters and creates new ObjectDataSourceParameterCollection with the name of the original
        /// parameters, but evaluated values
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        internal ObjectDataSourceParameterCollection GetEvaluatedParameters(IEnumerable<DataSourceParameter> parameters)
        {
            var result = new ObjectDataSourceParameterCollection();

            // Each value is evaluated with no data object and then converted to the parameter's
            // declared type. Any failure in either step is rethrown through ResolveDataSourceError
            // with the original message.
            foreach (ObjectDataSourceParameter p in parameters)
            {
                try
                {
                    object evaluatedValue = this.Evaluate(p.Value, null);
                    result.Add(new ObjectDataSourceParameter(p.Name, p.DataType, ConvertValueToExpectedType(evaluatedValue, p.DataType)));
                }
                catch (Exception ex)
                {
                    throw ResolveDataSourceError(ex.Message);
                }
            }

            return result;
        }

        /// <summary>
        /// If data source has DefaultValues property, returns its values
        /// Otherwise get the name of the parameters, but null values
        /// </summary>
        /// <param name="dataSource"></param>
        /// <returns></returns>
        private ObjectDataSourceParameterCollection GetDefaultParameters(IObjectDataSource dataSource)
        {
            ObjectDataSourceParameterCollection result = new ObjectDataSourceParameterCollection();
            // DefaultValues is looked up through TypeDescriptor, so it is used only if the data
            // source exposes a property by that name. Each default value is converted to its
            // parameter's declared type.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(dataSource);
            PropertyDescriptor defaultValuesPD = props["DefaultValues"];
            if (null != defaultValuesPD)
            {
                ObjectDataSourceParameterCollection dslp = (ObjectDataSourceParameterCollection)defaultValuesPD.GetValue(dataSource);

                foreach (ObjectDataSourceParameter para in dslp)
                {
                    result.Add(new ObjectDataSourceParameter(para.Name, para.DataType, ConvertValueToExpectedType(para.Value, para.DataType)));
                }
            }
            else
            {
                foreach (ObjectDataSourceParameter p in dataSource.Parameters)
                {
                    result.Add(p.Name, p.DataType);
                }
            }
            return result;
        }

        internal static object ConvertValueToExpectedType(object value, Type type)
        {
            // A null value is allowed only for reference types and Nullable types. Null for an int
            // parameter throws InvalidCastException, while null for int? returns null.
            if (value != null)
            {
                return ChangeType(value, type);
            }
            else
            {
                if (AllowNulls(type))
                {
                    return null;
                }
                throw new InvalidCastException(string.Format("Cannot convert {0} to type {1}", value, type));
            }
        }

        protected virtual object CreateDataSource(Type type)
        {
            // This default needs a public parameterless constructor. Subclasses override it to
            // supply the object that instance data methods are called on.
            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// If we are in context of VisualStudio (in DataBindingWindow) tries to ensure
        /// that the type belongs to the context project. Thus the created Data Member
        /// will be valid
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private Type EnsureValidType(Type type)
        {
            // Only a sited component can reach the type provider service. Without the service, or
            // when it does not know the full name, the given type is returned unchanged.
            var component = this.DataSource as System.ComponentModel.IComponent;
            if (component != null && component.Site != null)
            {
                //we are in DataBinding window
                ITypeProviderService service = (ITypeProviderService)component.Site.GetService(typeof(ITypeProviderService));
                if (null != service)
                {
                    Type t = service.GetType(type.FullName);
                    if (null != t)
                    {
                        return t;
                    }
                }
            }
            return type;
        }

        static bool IsValidDataSourceObject(object dataSource)
        {
            IEnumerable enumerable = dataSource as IEnumerable;
            return ((enumerable != null) || (dataSource is IListSource)) || (dataSource is IDataAdapter);
        }

        static object ChangeType(object value, Type type)
        {
            if (value == null)
                return null;

            if (type.IsInstanceOfType(value))
                return value; //no conversion required

            if (type.IsGenericType)
            {
                // A Nullable target is converted to its underlying type. The string "5" for int?
                // goes through Convert.ChangeType("5", typeof(int)) and comes back as a boxed 5.
                Type genericTypeDef = type.GetGenericTypeDefinition();
                if (genericTypeDef == typeof(Nullable<>))
                {
                    type = System.Nullable.GetUnderlyingType(type);
                }
            }

            return Convert.ChangeType(value, type);
        }


        internal static MethodBase GetSelectMethod(Type type, string name, ObjectDataSourceParameterCollection parameters)
        {
            //check the property first
            if (parameters.Count == 0 && !string.IsNullOrEmpty(name))
            {
                var pi = type.GetProperty(name, DataPropertyBindingFlags);
                if (null != pi && pi.CanRead)
                {
                    MethodInfo mi = pi.GetGetMethod();
                    if ((null != mi) && mi.IsPublic)
                    {
                        return mi;
                    }
                }
            }

            IList methods;
            // An empty name means a constructor search, and ".ctor" becomes the name to match.
            if (string.IsNullOrEmpty(name))
            {
                name = ".ctor";
                methods = type.GetConstructors(DataMethodCtorBindingFlags);
            }
            else
            {
                methods = type.GetMethods(DataMethodBindingFlags);
            }

            /*select methods that have one return value and don't have ref or out parameters*/
            for (int i = 0; i < methods.Count; ++i)
            {
                // A candidate is skipped when it returns void, when its name differs under
                // ordinal, case-sensitive comparison, or when its parameter count differs from the
                // number of parameters supplied.
                MethodBase mi = (MethodBase)methods[i];
                if (!(mi is ConstructorInfo) && (((MethodInfo)mi).ReturnType == typeof(void)))
                {
                    continue;
                }

                if (string.Compare(name, mi.Name, StringComparison.Ordinal) != 0)
                {
                    continue;
                }

                ParameterInfo[] paraInfo = mi.GetParameters();
                if (parameters.Count != paraInfo.Length)
                {
                    continue;
                }

                /*check parameters*/
                bool parametersMatch = true;
                // Each method parameter must be supplied by name, must not be out, must have a
                // declared type, and must accept that type by assignment. Conversions are not
                // considered, so a parameter declared as int does not match a method that takes
                // long. The first method that passes every check is returned, in the order
                // reflection lists them.
                for (int j = 0; j < paraInfo.Length; ++j)
                {
                    var pi = paraInfo[j];
                    if (pi.IsOut || !parameters.Contains(pi.Name))
                    {
                        parametersMatch = false;
                        continue;
                    }
                    Type parameterType = parameters[pi.Name].DataType;
                    if (null == parameterType)
                    {
                        parametersMatch = false;
                        continue;
                    }

                    if (!CanConvertType(parameterType, pi.ParameterType))
                    {
                        parametersMatch = false;
                        continue;
                    }
                }
                if (parametersMatch)
                {
                    return mi;
                }
            }
            // When nothing matches, the exception lists the supplied parameters, with a type name
            // only for those that hold a value. An id of 5 and a null name give "Method
            // GetData(System.Int32 id, name) not found."
            StringBuilder sb = new StringBuilder();
            foreach (ObjectDataSourceParameter para in parameters)
            {
                if (sb.Length > 0)
                    sb.Append(", ");
                if (para.Value != null)
                    sb.AppendFormat("{0} ", para.DataType.FullName);
                sb.Append(para.Name);
            }
            throw new ObjectDataSourceException("Method {0}({1}) not found.", name, sb);
        }

        static bool AllowNulls(Type t)
        {
            if (!t.IsValueType)
                return true;
            if (null != Nullable.GetUnderlyingType(t))
                return true;
            return false;
        }

        static bool CanConvertType(Type src, Type dest)
        {
            if (dest.IsAssignableFrom(src))
                return true;
            return false;
        }

        static bool IsEnumerable(object o)
        {
            return (o is IEnumerable) && !(o is string);
        }

        static object CreateGeneric(Type generic, Type innerType, params object[] args)
        {
            // The closed generic type is built and created with the given arguments; with no
            // arguments, its parameterless constructor is used.
            Type specificType = generic.MakeGenericType(new Type[] { innerType });
            return Activator.CreateInstance(specificType, args);
        }
    }

    class ObjectQueryProvider : ObjectDataProviderBase<ObjectDataSource>
    {
    }
}
