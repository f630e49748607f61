// Stand-in for the Cyvovan.Persistence binding registry of a configuration: table, column and key bindings
// per entity type. A type without a binding of its own uses that of its nearest base type, else the default
// (a table and a column family named after the type, the row key from its Id).
using System;
using System.Collections.Generic;

namespace Cyvovan.Persistence.Bindings
{
    public sealed class BindingContext
    {
        readonly Dictionary<Type, ITableBinding> tables;
        readonly Dictionary<Type, ColumnBinding> columns;
        readonly Dictionary<Type, IKeyBinding> keys;

        public BindingContext()
        {
            this.tables = new Dictionary<Type, ITableBinding>();
            this.columns = new Dictionary<Type, ColumnBinding>();
            this.keys = new Dictionary<Type, IKeyBinding>();
        }

        internal BindingContext(BindingContext other)
        {
            this.tables = new Dictionary<Type, ITableBinding>(other.tables);
            this.columns = new Dictionary<Type, ColumnBinding>(other.columns);
            this.keys = new Dictionary<Type, IKeyBinding>(other.keys);
            this.StrictExplicitTableBinding = other.StrictExplicitTableBinding;
            this.StrictExplicitColumnBinding = other.StrictExplicitColumnBinding;
            this.StrictStaticTableBinding = other.StrictStaticTableBinding;
            this.StrictStaticColumnBinding = other.StrictStaticColumnBinding;
        }

        // The store's checks of how bindings are declared; the stand-in keeps the settings and binds
        // unregistered types by default.
        public bool StrictExplicitTableBinding { get; set; }

        public bool StrictExplicitColumnBinding { get; set; }

        public bool StrictStaticTableBinding { get; set; }

        public bool StrictStaticColumnBinding { get; set; }

        /// <summary>False when the type has a table binding already.</summary>
        public bool RegisterTableBinding(Type type, ITableBinding binding)
        {
            return Register(this.tables, type, binding);
        }

        /// <summary>False when the type has a column binding already.</summary>
        public bool RegisterColumnBinding(Type type, ColumnBinding binding)
        {
            return Register(this.columns, type, binding);
        }

        /// <summary>False when the type has a key binding already.</summary>
        public bool RegisterKeyBinding(Type type, IKeyBinding binding)
        {
            return Register(this.keys, type, binding);
        }

        internal ITableBinding GetTableBinding(Type type)
        {
            return Find(this.tables, type);
        }

        internal ColumnBinding GetColumnBinding(Type type)
        {
            return Find(this.columns, type);
        }

        internal IKeyBinding GetKeyBinding(Type type)
        {
            return Find(this.keys, type);
        }

        static bool Register<T>(Dictionary<Type, T> bindings, Type type, T binding)
        {
            if (type == null || binding == null || bindings.ContainsKey(type))
            {
                return false;
            }

            bindings.Add(type, binding);
            return true;
        }

        static T Find<T>(Dictionary<Type, T> bindings, Type type) where T : class
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                if (bindings.TryGetValue(t, out var binding))
                {
                    return binding;
                }
            }

            return null;
        }
    }
}
