/*
 * Base args for persistence-related events: settable modified, new and removed entity sequences
 * plus generic per-type query methods, which the derived model and catalog args inherit.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Interactivity.Events
{
   public class PersistenceCatalogEventArgs : EventArgs
   {
      /// <summary>
      /// These Type-keyed lookups are readonly, so they can be assigned only in a constructor; each
      /// maps an entity type to a list of entities.
      /// </summary>
      private readonly Dictionary<Type, List<IEntity>> changedEntities;
      private readonly Dictionary<Type, List<IEntity>> modifiedEntities;
      private readonly Dictionary<Type, List<IEntity>> newEntities;
      private IEnumerable<IEntity> _modifiedentities;
      private IEnumerable<IEntity> _newentities;
      private IEnumerable<IEntity> _removedentities;

      protected PersistenceCatalogEventArgs()
      {
      }

      protected PersistenceCatalogEventArgs(PersistenceCatalogEventArgs persistenceCatalogEventArgs)
      {
      }

      /// <summary>
      /// This is a get-only auto-property, so only a constructor of this class can assign it;
      /// unlike the three sequences below, it has no setter.
      /// </summary>
      public IEnumerable<IEntity> ChangedEntities { get; }

      /// <summary>
      /// The setter stores the given sequence reference as it is, with no copy or null check, so
      /// later changes to the source collection show through when it is enumerated.
      /// </summary>
      public IEnumerable<IEntity> ModifiedEntities
      {
         get { return _modifiedentities; }
         set { _modifiedentities = value; }
      }

      public IEnumerable<IEntity> NewEntities
      {
         get { return _newentities; }
         set { _newentities = value; }
      }

      public IEnumerable<IEntity> RemovedEntities
      {
         get { return _removedentities; }
         set { _removedentities = value; }
      }

      /// <summary>
      /// The where constraint limits T to IEntity types, so these queries accept entity interfaces
      /// or classes and never arbitrary types.
      /// </summary>
      public bool AnyChangesOfType<T>() where T : IEntity
      {
         return true;
      }

      public bool AnyModifiedEntityOfType<T>() where T : IEntity
      {
         return true;
      }

      public bool AnyNewEntityOfType<T>() where T : IEntity
      {
         return true;
      }

      public bool AnyRemovedEntityOfType<T>() where T : IEntity
      {
         return true;
      }

      public IEnumerable<T> ChangedEntitiesOfType<T>() where T : IEntity
      {
         return null;
      }

      public IEnumerable<T> ModifiedEntitiesOfType<T>() where T : IEntity
      {
         return null;
      }

      public IEnumerable<T> NewEntitiesOfType<T>() where T : IEntity
      {
         return null;
      }

      public IEnumerable<T> RemovedEntitiesOfType<T>() where T : IEntity
      {
         return null;
      }

      private List<IEntity> GetAll<T>(Type type) where T : IEntity
      {
         return null;
      }

      /// <summary>
      /// Static: it works only on the passed object and reads no instance state, so it can be
      /// called without an args instance.
      /// </summary>
      private static bool IsOfType<T>(object entity) where T : IEntity
      {
         return true;
      }

      private List<IEntity> CollectAll<T>(Type type) where T : IEntity
      {
         return null;
      }

      private static bool IsAssignableTo<T>(object entity) where T : IEntity
      {
         return true;
      }

      private List<IEntity> FindAll<T>(Type type) where T : IEntity
      {
         return null;
      }

      private static bool Matches<T>(object entity) where T : IEntity
      {
         return true;
      }
   }
}
