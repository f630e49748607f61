/*
 * Holds the description of one stored setting, built either from a group and name pair or by
 * copying another description. The first constructor uses reflection to read the setting's type
 * and kind from the class that the group names, provided that class loads. The copy constructor
 * takes those values from the source and only resolves the declaring type again. Any property for
 * which nothing is found keeps its default.
 */
namespace Alrinor.Sprout.Configuration
{
    using System;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Describes one setting for the storage: its group (the assembly-qualified name of the
    /// settings class) and its name (a property of that class). Kind and type are read from the
    /// class when it can be loaded.
    /// </summary>
    public class SettingStorageMetadata : ISettingStorageMetadata
    {
        public SettingStorageMetadata(string group, string name)
        {
            this.Group = group;
            this.Name = name;

            // Passing false makes Type.GetType return null instead of throwing, so a group whose
            // type can't be found still yields metadata with just the group and name.
            this.DeclaringType = group == null ? null : Type.GetType(group, false);
            PropertyInfo property = this.DeclaringType == null || name == null ? null : this.DeclaringType.GetProperty(name);
            if (property != null)
            {
                this.SettingType = property.PropertyType;
                // Inherited attributes count too. When several kind attributes are present, the
                // first one returned is used; when there is none, SettingKind keeps its default.
                var kind = property.GetCustomAttributes(typeof(SettingKindAttribute), true).OfType<SettingKindAttribute>().FirstOrDefault();
                if (kind != null)
                {
                    this.SettingKind = kind.SettingKind;
                }
            }
        }

        public SettingStorageMetadata(ISettingStorageMetadata metadata)
        {
            this.Group = metadata.Group;
            this.Name = metadata.Name;
            this.DefaultValue = metadata.DefaultValue;
            this.HierarchicalGroupName = metadata.HierarchicalGroupName;
            this.Manufacturer = metadata.Manufacturer;
            this.Product = metadata.Product;
            this.SettingKind = metadata.SettingKind;
            this.SettingType = metadata.SettingType;
            // The declaring type is not copied but resolved again from the group, so it is null
            // wherever that type can't be loaded.
            this.DeclaringType = this.Group == null ? null : Type.GetType(this.Group, false);
        }

        public Type DeclaringType { get; protected set; }

        public string DefaultValue { get; protected set; }

        public string Group { get; private set; }

        public string[] HierarchicalGroupName { get; protected set; }

        public string Manufacturer { get; protected set; }

        public string Name { get; private set; }

        public string Product { get; protected set; }

        public SettingKind SettingKind { get; protected set; }

        public Type SettingType { get; protected set; }
    }
}
