using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Workspace;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Persistence;
using NLog;
using Alrinor.Sprout.Persistence.Settings;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Shell
{
   /// <summary>
   /// Singleton cache class to hold the default settings of the last project that is opened
   /// </summary>
   internal sealed class LastProjectSettingCache
   {
      #region Fields

      private static readonly Lazy<LastProjectSettingCache> s_instance;
      private static readonly Logger s_logger;

      private string _storageDirectory;
      private string _codeTable;
      private string _coordinateSystem;
      private bool _isInitialized;
      private Dictionary<string, string> _lastProjectSettings;

      #endregion

      /// <summary>
      /// Initializes the <see cref="LastProjectSettingCache"/> class.
      /// </summary>
      /// <remarks>The static constructor is required to be able to make the singleton thread safe.
      /// It guarantees the singleton to be instantiated only once before it is accessed.</remarks>
      static LastProjectSettingCache()
      {
         s_logger = LogManager.GetCurrentClassLogger();
         s_instance = new Lazy<LastProjectSettingCache>(() => new LastProjectSettingCache());
      }

      /// <summary>
      /// Hides the constructor and make the class singleton.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private LastProjectSettingCache()
      {
      }

      /// <summary>
      /// Gets the only instance of this class.
      /// Uses lazy evaluation to guarantee once-only instantiation.
      /// </summary>
      public static LastProjectSettingCache Instance
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
#pragma warning disable 702
         get { return s_instance.Value; }
#pragma warning restore 702
      }

      /// <summary>
      /// Gets the code table.
      /// </summary>
      /// <value>
      /// The code table.
      /// </value>
      public string CodeTable
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            // The first read of any property loads the inventory from storage. Two threads reading
            // at once may both load, since nothing here locks.
            if (!_isInitialized)
            {
               Initialize();
            }

            return _codeTable;
         }
      }

      /// <summary>
      /// Gets the active coordinate system.
      /// </summary>
      /// <value>
      /// The active coordinate system.
      /// </value>
      public string CoordinateSystem
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            if (!_isInitialized)
            {
               Initialize();
            }

            return _coordinateSystem;
         }
      }

      /// <summary>
      /// Gets the settings of the last project opened.
      /// </summary>
      /// <value>
      /// The last project settings.
      /// </value>
      public Dictionary<string, string> LastProjectSettings
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            if (!_isInitialized)
            {
               Initialize();
            }

            return _lastProjectSettings;
         }
      }

      /// <summary>
      /// Gets the storage directory.
      /// </summary>
      /// <value>
      /// The storage directory.
      /// </value>
      public string StorageDirectory
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            if (!_isInitialized)
            {
               Initialize();
            }

            return _storageDirectory;
         }
      }

      /// <summary>
      /// Initializes this instance by readings the cached settings.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Initialize()
      {
         string storageDirectory = null;
         string codeTable = null;
         string coordinateSystem = null;
         Dictionary<string, string> lastProjectSettings = null;

         // A load failure is logged and yields null, so every cached value ends up null rather
         // than keeping earlier values.
         Inventory inventory = LoadLastProjectSettingCache();

         if (inventory != null)
         {
            storageDirectory = inventory.StorageDirectory;
            codeTable = inventory.CodeTable;
            coordinateSystem = inventory.CoordinateSystem;
            lastProjectSettings = inventory.LastProjectSettings;
         }

         // The fields are assigned only after the load finishes, so a caller never sees a
         // half-filled mix of old and new values.
         _storageDirectory = storageDirectory;
         _coordinateSystem = coordinateSystem;
         _codeTable = codeTable;
         _lastProjectSettings = lastProjectSettings;

         // Set even when the load failed, so a missing or broken inventory is not retried on every
         // property read; call Initialize again to reload.
         _isInitialized = true;
      }

      /// <summary>
      /// Saves the project setting into cache.
      /// </summary>
      /// <param name="newProjectSettings">The new project settings.</param>
      /// <param name="projectLocation">The Location of the project.</param>
      /// <param name="codeTableName">The name of the code table.</param>
      /// <param name="coordinateSystemName">The name of the coordinate system.</param>        
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void SaveSettings(ProjectSettings newProjectSettings, string projectLocation, string codeTableName, string coordinateSystemName)
      {
         // A fresh inventory replaces the whole stored one, so keys not written below are dropped
         // rather than merged with the previous save.
         var inventory = new Inventory();
         if (newProjectSettings != null)
         {
            if (newProjectSettings.General != null)
            {
               Database database = newProjectSettings.General.Database;
               // A project without a database still records the key, with an empty string, so
               // readers can tell "no database" from "no general settings".
               inventory.LastProjectSettings[DefaultSettings.General.DatabaseFormat] = (database == null
                  ? string.Empty : database.DatabaseFormat);
            }

            if (newProjectSettings.Units != null)
            {
               foreach (PropertyDescriptor item in TypeDescriptor.GetProperties(newProjectSettings.Units))
               {
                  // Keys are the property names with a group prefix, for example "Units_" plus the
                  // name. Renaming a property on the settings types changes the stored key.
                  string key = "Units_" + item.Name;
                  // Direction units are stored under the bare key "Directions" instead of
                  // "Units_DirectionUnits", so readers must look up that name.
                  if (item.Name == "DirectionUnits")
                  {
                     key = "Directions";
                  }

                  object value = item.GetValue(newProjectSettings.Units);
                  // Null property values are skipped, so they leave no key at all instead of an
                  // empty entry.
                  if (value != null)
                  {
                     inventory.LastProjectSettings[key] = value.ToString();
                  }
               }
            }

            if (newProjectSettings.Tolerance != null)
            {
               foreach (PropertyDescriptor item in TypeDescriptor.GetProperties(newProjectSettings.Tolerance))
               {
                  var key = "Tol_" + item.Name;

                  object value = item.GetValue(newProjectSettings.Tolerance);
                  if (value != null)
                  {
                     inventory.LastProjectSettings[key] = value.ToString();
                  }
               }
            }

            if (newProjectSettings.AccuracyDefaultValues != null)
            {
               foreach (PropertyDescriptor item in TypeDescriptor.GetProperties(newProjectSettings.AccuracyDefaultValues))
               {
                  string key = "Accu_" + item.Name;

                  object value = item.GetValue(newProjectSettings.AccuracyDefaultValues);
                  if (value != null)
                  {
                     inventory.LastProjectSettings[key] = value.ToString();
                  }
               }
            }
         }

         // These three are written even when newProjectSettings is null, so a save always updates
         // location, code table and coordinate system.
         inventory.StorageDirectory = projectLocation;
         inventory.CodeTable = codeTableName;
         inventory.CoordinateSystem = coordinateSystemName;

         // If the save throws, the error is logged and the in-memory fields keep their previous
         // values.
         SaveLastProjectSettings(inventory);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private static Inventory LoadLastProjectSettingCache()
      {
         try
         {
            return Inventory.Load();
         }
         catch (Exception ex)
         {
            // Errors are swallowed so a corrupt or missing inventory never stops the shell from
            // starting.
            s_logger.ErrorException("Failed to load inventory", ex);
            return null;
         }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void SaveLastProjectSettings(Inventory inventory)
      {
         try
         {
            /* We must invalidate the cache before saving the settings. Otherwise if at the same time the new
             * object is also requested the cache is updated in the request stack but also in the call stack
             * of Save. That means the last saved object is in the static object cache while the object
             * state on the disk is older (not updated). Dependent on if the cache is flushed the next time
             * we load the settings in LastProjectsViewModel constructor, (which is run after SaveLastProjectSettings)
             * we would have either the last to state or the older one. Which happende randomly during the start up. 
             */ 
            Inventory.InvalidateCache();
            Inventory.Save(inventory);

            // The fields are updated only after a successful save, so memory never runs ahead of
            // what is on disk.
            _storageDirectory = inventory.StorageDirectory;
            _codeTable = inventory.CodeTable;
            _coordinateSystem = inventory.CoordinateSystem;
            _lastProjectSettings = inventory.LastProjectSettings;
         }
         catch (Exception ex)
         {
            s_logger.ErrorException("Failed to save inventory", ex);
         }
      }
   }
}
