/*
 * Lets XAML bind a command property to an application command looked up by its key string.
 * ProvideValue wraps the key in a BoxedApplicationCommand through Create. It then binds the target
 * dependency property one-way to the Command property of that command's Container. When the boxed
 * command reports a new container, OnCommandContainerChanged rebuilds the binding so the target
 * follows it. Both paths share the target object and property captured in ProvideValue, so
 * rebinding works only after ProvideValue has run against a FrameworkElement target.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using Caliburn.Micro;
using static Alrinor.Sprout.ComponentModel.CommandProvider;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Used in XAML as a markup extension whose positional argument reaches CommandId through the
    /// constructor.
    /// </summary>
    [MarkupExtensionReturnType(typeof(ICommand))]
    public sealed class ApplicationCommand : MarkupExtension
    {
        private FrameworkElement destinationObject;

        private DependencyProperty destinationProperty;

        private BoxedApplicationCommand boxedApplicationCommand;

        private string commandId;

        public ApplicationCommand(string commandId)
        {
            this.CommandId = commandId;
        }

        [ConstructorArgument("commandId")]
        public string CommandId
        {
            get
            {
                return this.commandId;
            }

            set
            {
                this.commandId = value;
            }
        }

        /// <summary>
        /// Returns a new BoxedApplicationCommand for the key on every call; ProvideValue relies on
        /// this concrete type when it casts the result.
        /// </summary>
        public static ICommand Create(string commandKey, bool forcePrepareCanExecuteData = false)
        {
            return new BoxedApplicationCommand(commandKey, forcePrepareCanExecuteData);
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // In the designer no command is resolved and the property gets null.
            if (Execute.InDesignMode)
            {
                return null;
            }

            var provideValueTarget = serviceProvider.GetService(typeof(System.Windows.Markup.IProvideValueTarget)) as System.Windows.Markup.IProvideValueTarget;
            if (provideValueTarget == null)
            {
                return null;
            }

            this.destinationProperty = provideValueTarget.TargetProperty as DependencyProperty;
            this.destinationObject = provideValueTarget.TargetObject as FrameworkElement;

            // Only a DependencyProperty can carry a binding, so any other target gets null.
            if (this.destinationProperty == null)
            {
                return null;
            }

            this.boxedApplicationCommand = (BoxedApplicationCommand)Create(this.CommandId);

            // The change handler is hooked only when a container exists at this point; with no
            // container, the binding below has no source and is never rebuilt.
            if (this.boxedApplicationCommand.Container != null)
            {
                this.boxedApplicationCommand.CommandContainerChanged += this.OnCommandContainerChanged;
            }

            Binding _binding = this.CreateBinding();
            // A FrameworkElement target gets the binding set directly; for any other target
            // destinationObject is null, and only the returned value reaches the property.
            this.destinationObject?.SetBinding(this.destinationProperty, _binding);

            return _binding.ProvideValue(serviceProvider);
        }

        /// <summary>
        /// Each call reads Container afresh, so after a container change the new binding points at
        /// the current container's Command property.
        /// </summary>
        private Binding CreateBinding()
        {
            CommandContainer _container = this.boxedApplicationCommand.Container;
            return new Binding
            {
                Mode = BindingMode.OneWay,
                Source = _container,
                Path = new PropertyPath("Command")
            };
        }

        private void OnCommandContainerChanged(object sender, EventArgs e)
        {
            // Targets that were not FrameworkElements, or a change before ProvideValue ran, leave
            // nothing to rebind.
            if (this.destinationObject == null || this.destinationProperty == null)
            {
                return;
            }

            this.destinationObject.SetBinding(this.destinationProperty, this.CreateBinding());
        }

        /// <summary>
        /// Keys of the commands that the components register and invoke.
        /// </summary>
        public static class Names
        {
            public const string HandleMarkedGroundControlPoints = "HandleMarkedGroundControlPoints";
            public const string OpenDocument = "OpenDocument";
            public const string OpenFolder = "OpenFolder";
            public const string ReduceClouds = "ReduceClouds";
            public const string RemoveRelativeOrientation = "RemoveRelativeOrientation";
            public const string SaveReportAs = "SaveReportAs";
            public const string StartMvsProcessing = "StartMvsProcessing";
            /// <summary>
            /// The key's value differs from the constant's name, so lookups must use the constant
            /// rather than its name spelled out.
            /// </summary>
            public const string RemoveFromImageGroup = "Remove_From_ImageGroup";
        }

        /// <summary>
        /// Image keys of the command menu items.
        /// </summary>
        public static class Strings
        {
            public const string OpenDocument = "OpenDocument";
            public const string OpenFolder = "OpenFolder";
            public const string ReduceClouds = "ReduceClouds";
            public const string RemoveRelativeOrientation = "RemoveRelativeOrientation";
            public const string SaveReportAs = "SaveReportAs";
            public const string ShowNetworkAdjustmentResult = "ShowNetworkAdjustmentResult";
            public const string ShowPreAnalysisResult = "ShowPreAnalysisResult";
            public const string ShowProcessingResult = "ShowProcessingResult";
        }

        /// <summary>
        /// Image keys of the processing-step menu items.
        /// </summary>
        public static class Tooltips
        {
            public const string HandleMarkedGroundControlPoints = "HandleMarkedGroundControlPoints";
            /// <summary>
            /// Each StartMvsProcessing_ key appends a processing step to the StartMvsProcessing
            /// command key.
            /// </summary>
            public const string StartMvsProcessing_BundleAdjustment = "StartMvsProcessing_BundleAdjustment";
            public const string StartMvsProcessing_CreateOrthophoto = "StartMvsProcessing_CreateOrthophoto";
            public const string StartMvsProcessing_DensePointCloudCreation = "StartMvsProcessing_DensePointCloudCreation";
            public const string StartMvsProcessing_DensePointCloudFiltering = "StartMvsProcessing_DensePointCloudFiltering";
            public const string StartMvsProcessing_OrientateImages = "StartMvsProcessing_OrientateImages";
        }

    }
}
