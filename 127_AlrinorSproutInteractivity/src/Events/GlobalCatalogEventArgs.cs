/*
 * Event args for a global catalog identifier: a shared base adds a read-only id to the inherited
 * entity-set queries, and two sealed variants mark the before-change and after-change
 * notifications.
 */
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Interactivity.Events
{
   public class GlobalCatalogEventArgs : PersistenceCatalogEventArgs
   {
      private string _globalCatalogId;

      protected GlobalCatalogEventArgs(string globalCatalogId)
      {
      }

      protected GlobalCatalogEventArgs(GlobalCatalogEventArgs globalCatalogEventArgs)
      {
      }

      /// <summary>
      /// Any subscriber can read this, but the private setter keeps assignment inside this base
      /// class, so derived args cannot rewrite it.
      /// </summary>
      public string GlobalCatalogId
      {
         get { return _globalCatalogId; }
         private set { _globalCatalogId = value; }
      }
   }

   public sealed class GlobalCatalogChangedEventArgs : GlobalCatalogEventArgs
   {
      internal GlobalCatalogChangedEventArgs(string globalCatalogId)
         : base(globalCatalogId)
      {
      }
   }

   public sealed class GlobalCatalogChangingEventArgs : GlobalCatalogEventArgs
   {
      internal GlobalCatalogChangingEventArgs(string globalCatalogId)
         : base(globalCatalogId)
      {
      }
   }
}
