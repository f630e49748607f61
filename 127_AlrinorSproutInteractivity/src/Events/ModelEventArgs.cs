/*
 * Model event args that add three flags to the persistence entity sets: one is settable only
 * within the assembly, and two can be written by anyone.
 */
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Interactivity.Events
{
   public class ModelEventArgs : PersistenceCatalogEventArgs
   {
      private bool _projectActivated;
      private bool _reload;
      private bool _resetCamera;

      protected ModelEventArgs()
      {
      }

      protected ModelEventArgs(ModelEventArgs modelEventArgs)
      {
      }

      public bool ProjectActivated
      {
         get { return _projectActivated; }
         internal set { _projectActivated = value; }
      }

      /// <summary>
      /// The public setter lets any holder of the args change this flag, unlike ProjectActivated.
      /// </summary>
      public bool Reload
      {
         get { return _reload; }
         set { _reload = value; }
      }

      public bool ResetCamera
      {
         get { return _resetCamera; }
         set { _resetCamera = value; }
      }
   }
}
