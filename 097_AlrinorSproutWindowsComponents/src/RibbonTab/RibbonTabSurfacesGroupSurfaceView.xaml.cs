/*
 * Code-behind for the surfaces ribbon group view. The constructor loads the XAML layout, builds a
 * command that checks the type of its argument, and fetches the shared event aggregator from the
 * IoC container. The class declares handlers for model-changed and model-clearing messages.
 */
namespace Alrinor.Sprout.Windows.Components.RibbonTab
{
   using System;
   using System.ComponentModel;
   using System.ComponentModel.Composition;
   using System.Diagnostics.CodeAnalysis;
   using System.Windows;
   using Caliburn.Micro;
   using Alrinor.Sprout.Dom;
   using Alrinor.Sprout.Dom.Features;
   using Alrinor.Sprout.Model;
   using Alrinor.Sprout.Extensions;
   using Alrinor.Sprout.Interactivity.Events;
   using Telerik.Windows.Controls;

   /// <summary>
   /// Interaction logic for RibbonTabSurfacesGroupSurfaceView.xaml
   /// </summary>
   public sealed partial class RibbonTabSurfacesGroupSurfaceView : IHandle<ModelChangedEventArgs>, IHandle<ModelClearingEventArgs>
   {
      /// <summary>
      /// Command whose delegate accepts only CommandArgs wrapping PropertyChangedEventArgs.
      /// </summary>
      private readonly DelegateCommand propertyChanged;
      private readonly IEventAggregator eventAggregator;
      private readonly DelegateCommand showWindowCommand;
      private EntitySet<Surface> surfaces;

      /// <summary>
      /// Initializes a new instance of the RibbonTabSurfacesGroupSurfaceView class.
      /// </summary>
      public RibbonTabSurfacesGroupSurfaceView()
      {
         this.InitializeComponent();
         this.propertyChanged = new DelegateCommand(
            s =>
            {
               // The "as" cast yields null both for a parameter of any other type and for a null
               // parameter, so either case reaches the throw below.
               var args = s as CommandArgs<PropertyChangedEventArgs>;
               if (args == null)
               {
                  throw new InvalidOperationException("Parameter 'args' is null.");
               }
            });

         // Taken from the static IoC locator, because the parameterless constructor receives no
         // dependencies.
         this.eventAggregator = IoC.Get<IEventAggregator>();
      }

      private static void SplitPointsToSurface(object parameter)
      {
      }

      private static void AddTemporaryToSurface(object parameter)
      {
      }

      /// <inheritdoc/>
      void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
      {
      }

      /// <inheritdoc/>
      void IHandle<ModelClearingEventArgs>.Handle(ModelClearingEventArgs message)
      {
      }
   }
}
