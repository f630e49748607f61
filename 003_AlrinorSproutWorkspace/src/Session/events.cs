using System;
using Alrinor.Sprout.Dom.Project;

namespace Alrinor.Sprout.Workspace.Session
{
   #region Base
   /// <summary>
   /// Base class for server definition changes.
   /// </summary>
   public class ServerDefinitionEventArgs : SessionEventArgs
   {
      /// <summary>
      /// Creates an instance of ServerDefinitionEventArgs.
      /// </summary>
      /// <param name="serverDefinition">The server definition, that has changed.
      /// </param>
      /// <param name="session">The current session.</param>
      protected ServerDefinitionEventArgs(IServerDefinition serverDefinition, Session session)
            : base(session)
      {
         // Rejected before storing so every derived event can expose ServerDefinition without a
         // null check; the session check is left to the base.
         if (serverDefinition == null)
         {
            throw new ArgumentNullException(Properties.Resources.Parameter0_Cannot_Be_Null);
         }

         // Held read-only so handlers of one event all see the same definition.
         this.serverDefinition = serverDefinition;
      }

      /// <summary>
      /// Gets the server definition.
      /// </summary>
      public IServerDefinition ServerDefinition 
      { 
         get
         {
            return this.serverDefinition;
         }
      }

      private readonly IServerDefinition serverDefinition;     
   }
   #endregion

   #region ServerDefinitionRegistered
   /// <summary>
   /// Triggered when a server definition has been registered to the session.
   /// </summary>
   public sealed class ServerDefinitionRegisteredEventArgs 
      : ServerDefinitionEventArgs
   {
      #region Construction
      /// <summary>
      /// Internal construction means only this assembly can raise the "registered" notification,
      /// sent after the definition is part of the session.
      /// </summary>
      internal ServerDefinitionRegisteredEventArgs(
         IServerDefinition serverDefinition, 
         Session session
      ) : base(serverDefinition, session)
      {
      }
      #endregion
   }
   #endregion

   #region ServerDefinitionRegistering
   /// <summary>
   /// Triggered when a server definition is about to be registered to the 
   /// session.
   /// </summary>
   public sealed class ServerDefinitionRegisteringEventArgs
      : ServerDefinitionEventArgs
   {
      #region Construction
      /// <summary>
      /// Raised before registration, while the definition is not yet part of the session.
      /// </summary>
      internal ServerDefinitionRegisteringEventArgs(
         IServerDefinition serverDefinition,
         Session session
      ) : base(serverDefinition, session)
      {
      }
      #endregion
   }
   #endregion

   #region InventoryUnregistered
   /// <summary>
   /// Triggered when an inventory has been unregistered from the session.
   /// </summary>
   public sealed class InventoryUnregisteredEventArgs
      : InventoryEventArgs
   {
      #region Construction
      /// <summary>
      /// Raised after removal, so the definition carried here is no longer registered with the
      /// session.
      /// </summary>
      internal InventoryUnregisteredEventArgs(
         IInventoryDefinition inventoryDefinition, 
         Session session
      ) : base(inventoryDefinition, session)
      {
      }
      #endregion
   }
   #endregion

   #region InventoryRegistered
   /// <summary>
   /// Triggered when a new inventory has been registered to the session.
   /// </summary>
   public sealed class InventoryRegisteredEventArgs 
      : InventoryEventArgs
   {
      #region Construction
      /// <summary>
      /// Raised after the inventory has been added to the session.
      /// </summary>
      internal InventoryRegisteredEventArgs(
         IInventoryDefinition inventoryDefinition, 
         Session session
      ) : base(inventoryDefinition, session)
      {
      }
      #endregion
   }
   #endregion

   #region InventoryUnregistering
   /// <summary>
   /// Triggered when an inventory is about to be unregistered from the session.
   /// </summary>
   public sealed class InventoryUnregisteringEventArgs 
      : InventoryEventArgs
   {
      #region Construction
      /// <summary>
      /// Raised before removal, while the inventory is still registered in the session.
      /// </summary>
      internal InventoryUnregisteringEventArgs(
         IInventoryDefinition inventoryDefinition, 
         Session session
      ) : base(inventoryDefinition, session)
      {
      }
      #endregion
   }
   #endregion

   #region InventoryRegistering
   /// <summary>
   /// Triggered when an inventory is about to be registered to the session.
   /// </summary>
   public sealed class InventoryRegisteringEventArgs 
      : InventoryEventArgs
   {
      #region Construction
      /// <summary>
      /// Raised before the inventory is added, so handlers see the session without it.
      /// </summary>
      internal InventoryRegisteringEventArgs(
         IInventoryDefinition inventoryDefinition, 
         Session session
      ) : base(inventoryDefinition, session)
      {
      }
      #endregion
   }
   #endregion



   #region Base
   /// <summary>
   /// Base class for inventory changes.
   /// </summary>
   public class InventoryEventArgs : SessionEventArgs
   {
      /// <summary>
      /// Creates an instance of InventoryEventArgs.
      /// </summary>
      /// <param name="inventoryDefinition">The inventory, that has changed.
      /// </param>
      /// <param name="session">The current session.</param>
      protected InventoryEventArgs(IInventoryDefinition inventoryDefinition, Session session)
            : base(session)
      {
         // Same rule as for server definitions: a null inventory is rejected at construction so
         // handlers can rely on InventoryDefinition.
         if (inventoryDefinition == null)
         {
            throw new ArgumentNullException(Properties.Resources.Parameter0_Cannot_Be_Null);
         }

         // Stored read-only; the definition cannot be swapped after the event has been created.
         this.inventoryDefinition = inventoryDefinition;
      }

      /// <summary>
      /// Gets the inventory definition.
      /// </summary>
      public IInventoryDefinition InventoryDefinition 
      { 
         get
         {
            return this.inventoryDefinition;
         }
      }

      private readonly IInventoryDefinition inventoryDefinition;     
   }
   #endregion

   /// <summary>
   /// An exception that should be thrown when a session must be active but not.
   /// </summary>
   [Serializable]
   public class ActiveSessionRequiredException : InvalidOperationException
   {
      /// <summary>
      /// Create an instance of the exception.
      /// </summary>
      public ActiveSessionRequiredException() : base(Properties.Resources.ActiveSessionRequiredException_Active_session_required) { }

      /// <summary>
      /// Create an instance of the exception with the given
      /// <paramref name="message"/>.
      /// </summary>
      public ActiveSessionRequiredException(string message) : base(message) { }

      /// <summary>
      /// Create an instance of the exception with the given
      /// <paramref name="message"/> and the contained
      /// <paramref name="inner"/> exception.
      /// </summary>
      public ActiveSessionRequiredException(string message, Exception inner) : base(message, inner) { }

      /// <summary>
      /// Derives an instance from the <paramref name="info"/>.
      /// </summary>
      protected ActiveSessionRequiredException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
   }

   #region SessionInstantiated
   /// <summary>
   /// Triggered when a new session has been instantiated.
   /// </summary>
   public sealed class SessionInstantiatedEventArgs : SessionEventArgs
   {
      #region Construction
      /// <summary>
      /// Carries only the session itself, which is the new instance just created.
      /// </summary>
      internal SessionInstantiatedEventArgs(Session session) : base(session) { }
      #endregion
   }
   #endregion

   #region SessionClosed
   /// <summary>
   /// Triggered when a session has been closed.
   /// </summary>
   public sealed class SessionClosedEventArgs : SessionEventArgs
   {
      #region Construction
      /// <summary>
      /// Carries the session that was closed; handlers receive it after closing has finished.
      /// </summary>
      internal SessionClosedEventArgs(Session session) : base(session) { }
      #endregion
   }
   #endregion
}
