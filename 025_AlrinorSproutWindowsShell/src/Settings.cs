using System;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Windows.Shell
{
   /// <summary>
   /// Keeps track of user preferences (window/application/filter).
   /// Singleton.
   /// </summary>
   internal sealed class Settings
   {
      #region Fields

      private static readonly Lazy<Settings> s_instance;

      #endregion //Fields

      #region Construction

      /// <summary>
      /// Initializes the <see cref="Settings"/> class.
      /// </summary>
      /// <remarks>The static constructor is required to be able to make the singleton thread safe.
      /// It guarantees the singleton to be instantiated only once before it is accessed.</remarks>
      static Settings()
      {
         // Lazy with default options makes creation thread safe, so only one instance is ever
         // built.
         s_instance = new Lazy<Settings>(() => new Settings());
      }

      /// <summary>
      /// Hides the constructor to make the class singleton.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private Settings()
      {
      }

      /// <summary>
      /// Gets the only instance of this class.
      /// Uses lazy evaluation to guarantee once-only instantiation.
      /// </summary>
      public static Settings Instance
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
#pragma warning disable 702
         get { return s_instance.Value; }
#pragma warning restore 702
      }

      #endregion //Construction

      /// <summary>
      /// Contains the Window Persistence File Name
      /// </summary>
      public string WindowPersistenceFileName { get; private set; }
   }
}
