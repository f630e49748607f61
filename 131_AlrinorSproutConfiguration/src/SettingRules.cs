/*
 * Collects configuration rules that callers register through public setters and that the rest of
 * the assembly reads back through internal properties. Values live at three levels: a default
 * manufacturer and product name, entries keyed by setting Type, and entries keyed by setting Type
 * and then by setting name. Providers and console aliases are appended to lists, while every other
 * setter overwrites any earlier value for the same key. Instances can be created only inside the
 * assembly because the constructor is internal.
 */
namespace Alrinor.Sprout.Configuration
{
    using System;
    using System.Collections.Generic;

    public sealed partial class SettingRules
    {
        /// <summary>
        /// AddProvider appends to this list, so adding the same type twice keeps two separate
        /// entries.
        /// </summary>
        private readonly List<Type> addedProviders = new List<Type>();
        private readonly List<ConsoleAlias> consoleAliases = new List<ConsoleAlias>();
        /// <summary>
        /// Dictionaries named ByType or ByGroup hold one value per setting Type, while those named
        /// BySetting nest a second dictionary keyed by setting name.
        /// </summary>
        private readonly Dictionary<Type, string> groupAliasByGroup = new Dictionary<Type, string>();
        private readonly Dictionary<Type, Dictionary<string, string>> groupAliasBySetting = new Dictionary<Type, Dictionary<string, string>>();
        private readonly Dictionary<Type, string> manufacturerNameByType = new Dictionary<Type, string>();
        private readonly Dictionary<Type, Dictionary<string, string>> manufacturerNameBySetting = new Dictionary<Type, Dictionary<string, string>>();
        private readonly Dictionary<Type, string> productNameByType = new Dictionary<Type, string>();
        private readonly Dictionary<Type, Dictionary<string, string>> productNameBySetting = new Dictionary<Type, Dictionary<string, string>>();
        private readonly Dictionary<Type, Dictionary<string, Type>> providerBySetting = new Dictionary<Type, Dictionary<string, Type>>();
        private readonly Dictionary<Type, Type> providerByType = new Dictionary<Type, Type>();
        private readonly Dictionary<Type, int> providerPriorities = new Dictionary<Type, int>();
        /// <summary>
        /// Keyed by setting Type, then by alias, with the setting name as the value; this is the
        /// reverse of groupAliasBySetting, where the setting name is the inner key.
        /// </summary>
        private readonly Dictionary<Type, Dictionary<string, string>> settingAliases = new Dictionary<Type, Dictionary<string, string>>();
        /// <summary>
        /// These defaults stay null until SetDefaultManufacturer or SetDefaultProductName is
        /// called.
        /// </summary>
        private string manufacturerName;
        private string productName;

        internal SettingRules()
        {
        }

        /// <summary>
        /// Each call appends a new ConsoleAlias built from the three arguments, so the same alias
        /// can be added more than once.
        /// </summary>
        public void AddConsoleAlias(Type settingType, string settingName, string alias)
        {
            this.ConsoleAliases.Add(new ConsoleAlias(settingType, settingName, alias));
        }

        public void AddProvider(Type providerType)
        {
            this.AddedProviders.Add(providerType);
        }

        /// <summary>
        /// Reads the outer dictionary with its indexer, so settingType must already have an inner
        /// dictionary or KeyNotFoundException is thrown, and this class never adds one. The same
        /// precondition holds for every setter that takes a settingName.
        /// </summary>
        public void SetAliasName(string alias, Type settingType, string settingName)
        {
            this.settingAliases[settingType][alias] = settingName;
        }

        public void SetDefaultManufacturer(string manufacturer)
        {
            this.manufacturerName = manufacturer;
        }

        public void SetDefaultProductName(string product)
        {
            this.productName = product;
        }

        public void SetGroupAlias(string alias, Type settingType)
        {
            this.groupAliasByGroup[settingType] = alias;
        }

        /// <summary>
        /// The inner key is the setting name and the value is the alias, so SetGroupAlias("Net",
        /// typeof(T), "Port") stores groupAliasBySetting[T]["Port"] = "Net".
        /// </summary>
        public void SetGroupAlias(string alias, Type settingType, string settingName)
        {
            this.groupAliasBySetting[settingType][settingName] = alias;
        }

        public void SetManufacturer(string manufacturer, Type settingType)
        {
            this.manufacturerNameByType[settingType] = manufacturer;
        }

        public void SetManufacturer(string manufacturer, Type settingType, string settingName)
        {
            this.manufacturerNameBySetting[settingType][settingName] = manufacturer;
        }

        public void SetProductName(string product, Type settingType)
        {
            this.productNameByType[settingType] = product;
        }

        public void SetProductName(string product, Type settingType, string settingName)
        {
            this.productNameBySetting[settingType][settingName] = product;
        }

        public void SetProvider(Type providerType, Type settingType)
        {
            this.providerByType[settingType] = providerType;
        }

        public void SetProvider(Type providerType, Type settingType, string settingName)
        {
            this.providerBySetting[settingType][settingName] = providerType;
        }

        /// <summary>
        /// Keyed by provider type, not setting type, and a second call for the same provider
        /// replaces its priority.
        /// </summary>
        public void SetProviderPriority(Type providerType, int priority)
        {
            this.providerPriorities[providerType] = priority;
        }

        /// <summary>
        /// These properties return the live fields rather than copies, so internal callers that add
        /// or change entries change these rules directly.
        /// </summary>
        internal List<Type> AddedProviders
        {
            get
            {
                return this.addedProviders;
            }
        }

        internal List<ConsoleAlias> ConsoleAliases
        {
            get
            {
                return this.consoleAliases;
            }
        }

        internal Dictionary<Type, string> GroupAliasByGroup
        {
            get
            {
                return this.groupAliasByGroup;
            }
        }

        internal Dictionary<Type, Dictionary<string, string>> GroupAliasBySetting
        {
            get
            {
                return this.groupAliasBySetting;
            }
        }

        internal string ManufacturerName
        {
            get
            {
                return this.manufacturerName;
            }
        }

        internal Dictionary<Type, Dictionary<string, string>> ManufacturerNameBySetting
        {
            get
            {
                return this.manufacturerNameBySetting;
            }
        }

        internal Dictionary<Type, string> ManufacturerNameByType
        {
            get
            {
                return this.manufacturerNameByType;
            }
        }

        internal string ProductName
        {
            get
            {
                return this.productName;
            }
        }

        internal Dictionary<Type, Dictionary<string, string>> ProductNameBySetting
        {
            get
            {
                return this.productNameBySetting;
            }
        }

        internal Dictionary<Type, string> ProductNameByType
        {
            get
            {
                return this.productNameByType;
            }
        }

        internal Dictionary<Type, Dictionary<string, Type>> ProviderBySetting
        {
            get
            {
                return this.providerBySetting;
            }
        }

        internal Dictionary<Type, Type> ProviderByType
        {
            get
            {
                return this.providerByType;
            }
        }

        internal Dictionary<Type, int> ProviderPriorities
        {
            get
            {
                return this.providerPriorities;
            }
        }

        internal Dictionary<Type, Dictionary<string, string>> SettingAliases
        {
            get
            {
                return this.settingAliases;
            }
        }
    }
}
