using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Events;

namespace Alrinor.Sprout.Windows.Shell
{
   /// <summary>
   /// A singleton class which is used to refresh the state of commands when an
   /// object is selected or unselected
   /// </summary>
   public sealed class SelectionCommandEnforcer
   {
      #region Fields

      private static readonly Lazy<SelectionCommandEnforcer> s_instance;
      private readonly ISet<DelegateCommand> _commands;
      private static readonly object s_syncRoot;

      #endregion //Fields

      #region Construction

      /// <summary>
      /// Initializes the <see cref="SelectionCommandEnforcer"/> class.
      /// </summary>
      /// <remarks>The static constructor is required to be able to make the singleton thread safe.
      /// It guarantees the singleton to be instantiated only once before it is accessed.</remarks>
      static SelectionCommandEnforcer()
      {
         s_instance = new Lazy<SelectionCommandEnforcer>(() => new SelectionCommandEnforcer());
         s_syncRoot = new object();
      }

      /// <summary>
      /// Hides the constructor and make the class singleton.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private SelectionCommandEnforcer()
      {
         // The set ignores duplicates, so registering a command twice still raises its event only
         // once per selection change.
         _commands = new HashSet<DelegateCommand>();
         // The singleton is never released, so this subscription keeps every registered command
         // alive for the lifetime of the process.
         SelectionManager.SelectionChanged += SelectionManager_SelectionChanged;
      }

      #endregion //Construction

      /// <summary>
      /// Registers the relevant commands to the singleton instance.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void RefreshOnSelectionChanged(DelegateCommand command)
      {
         // The first registration creates the instance and hooks the selection event. Changes
         // before that notify nobody.
         s_instance.Value.AddCommand(command);
      }

      /// <summary>
      /// Adds the command to the set of commands to refresh.
      /// </summary>
      /// <param name="command">The command.</param>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private void AddCommand(DelegateCommand command)
      {
         lock (s_syncRoot)
         {
            _commands.Add(command);
         }
      }

      #region Event Handlers

      /// <summary>
      /// Called when [selection manager selection changed].
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="e">The <see cref="Alrinor.Sprout.Interactivity.Events.SelectionChangedEventArgs"/> instance containing the event data.</param>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private void SelectionManager_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {     
         RefreshCommands();
      }

      #endregion //Event Handlers

      /// <summary>
      /// Raises the can execute changed event of all registered commands.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private void RefreshCommands()
      {
         lock (s_syncRoot)
         {
            // A copy is iterated so the set can be read safely, but the handlers run while the
            // lock is held. A handler that registers a command from another thread will wait until
            // this loop finishes.
            _commands.ToList().ForEach(a => a.RaiseCanExecuteChanged());
         }
      }
   }
}
