/*
 * Editor that shows and edits ITechnicalPoint values in a Telerik property grid, built on
 * PropertyEditorBase and also a Caliburn.Micro handler for ModelChangedEventArgs messages. The
 * static constructor fills a shared table of seven point roles once, before the type is first
 * used. The instance members give fixed answers: creation is always allowed, the editor always
 * reports itself modified and the definition list comes back as null. The remaining hooks, event
 * handlers and the three nested filter classes do no work in their bodies.
 */
namespace TechnicalPointPropertyGrid
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Windows;
    using Alrinor.Sprout.Interactivity.Events;
    using Alrinor.Sprout.Persistence.Settings;
    using Telerik.Windows.Controls.Data.PropertyGrid;

    /// <summary>
    /// Also implementing IHandle&lt;ModelChangedEventArgs&gt; lets an event aggregator deliver
    /// model-change messages to this editor through the explicit Handle member.
    /// </summary>
    internal sealed class TechnicalPointPropertyEditor : PropertyEditorBase<ITechnicalPoint>,
        IHandle<ModelChangedEventArgs>
    {
        private static readonly object defaultToken;
        /// <summary>
        /// After static construction, index 0 is Measured and index 6 is Orientation, in the order
        /// the static constructor assigns them.
        /// </summary>
        private static readonly PointRole[] editablePointRoles;
        private readonly object context;
        private object state;
        private List<PropertyDefinition> cachedDefinitions;
        private List<PropertyDefinition> generalDefinitions;
        private List<PropertyDefinition> positionDefinitions;
        private List<PropertyDefinition> coordinateDefinitions;
        private List<PropertyDefinition> heightDefinitions;
        private List<PropertyDefinition> codeDefinitions;
        private List<PropertyDefinition> layerDefinitions;
        private List<PropertyDefinition> roleDefinitions;
        private List<PropertyDefinition> attributeDefinitions;
        private List<PropertyDefinition> miscDefinitions;
        private object coordinateDisplayManager;
        private object selectedPosition;
        private object projectSettings;

        /// <summary>
        /// The array is sized to exactly seven, so adding an eighth role also needs the size
        /// raised, or the new assignment throws IndexOutOfRangeException at type initialisation.
        /// </summary>
        static TechnicalPointPropertyEditor()
        {
            editablePointRoles = new PointRole[7];
            editablePointRoles[0] = PointRole.Measured;
            editablePointRoles[1] = PointRole.Reference;
            editablePointRoles[2] = PointRole.StakeoutDesign;
            editablePointRoles[3] = PointRole.StakeoutMeasured;
            editablePointRoles[4] = PointRole.StakeoutDelta;
            editablePointRoles[5] = PointRole.Setup;
            editablePointRoles[6] = PointRole.Orientation;
        }

        /// <summary>
        /// Returns true unconditionally, so the grid may create this editor whatever the request.
        /// </summary>
        public override bool CanCreate
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Because it is implemented explicitly, this is reachable only through an
        /// IHandle&lt;ModelChangedEventArgs&gt; reference such as the aggregator's, and the message
        /// is ignored.
        /// </summary>
        void IHandle<ModelChangedEventArgs>.Handle(ModelChangedEventArgs message)
        {
        }

        public override void ApplyModifications()
        {
        }

        /// <summary>
        /// Returns null rather than an empty list, so a caller that enumerates the result has to
        /// check for null first.
        /// </summary>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            return null;
        }

        /// <summary>
        /// Reports true on every call, independent of any field, so any caller gating on it
        /// proceeds as if edits were pending.
        /// </summary>
        public override bool IsModified()
        {
            return true;
        }

        public override void FilterProperties()
        {
        }

        protected override void OnProjectSettingsChanged()
        {
        }

        protected override void OnPresenterAttached()
        {
        }

        protected override void OnPresenterDetached()
        {
        }

        protected override void OnSelectedPropertyDefinitionChanged(PropertyDefinition propertyDefinition)
        {
        }

        /// <summary>
        /// Accepts every item, null included, because the argument is never read.
        /// </summary>
        private static bool IsSupported(object item)
        {
            return true;
        }

        private List<PropertyDefinition> CreatePropertyDefinitions()
        {
            return null;
        }

        private void Subscribe()
        {
        }

        private void Unsubscribe()
        {
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void OnSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void RefreshDefinitions()
        {
        }

        private void UpdateVisibility()
        {
        }

        private void ApplyProjectSettings(ProjectSettings settings)
        {
        }

        private void AttachViewModel(TechnicalPointViewModel viewModel)
        {
        }

        private void DetachViewModel(TechnicalPointViewModel viewModel)
        {
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void OnCoordinateDisplayChanged(object sender, EventArgs e)
        {
        }

        private void AttachCoordinateDisplay(IHaveCoordinateDisplayManager displayManagerOwner)
        {
        }

        private void UpdatePosition(IPosition position)
        {
        }

        private void SetReadOnly(IList<PropertyDefinition> propertyDefinitions, bool isReadOnly)
        {
        }

        private void OnLayersChanged(object sender, EventArgs e)
        {
        }

        private void OnCodesChanged(object sender, EventArgs e)
        {
        }

        private void RefreshLayers()
        {
        }

        private void RefreshCodes()
        {
        }

        /// <summary>
        /// Like the two filters after it, this exposes its comparison target as a public field set
        /// by whoever creates it, while Matches returns true for any argument.
        /// </summary>
        private sealed class AbstractPointFilter
        {
            public IAbstractPointViewModel abstractPointViewModel;

            public bool Matches(AbstractPoint point)
            {
                return true;
            }
        }

        private sealed class CodeInstanceFilter
        {
            public ICodeInstance codeInstance;

            /// <summary>
            /// Accepts any object, so used as a predicate it keeps every element, including null
            /// ones.
            /// </summary>
            public bool Matches(object ci)
            {
                return true;
            }
        }

        private sealed class LayerFilter
        {
            public IAbstractPointViewModel abstractPointViewmodel;

            /// <summary>
            /// Accepts every layer without reading abstractPointViewmodel, so filtering a layer
            /// list with it leaves the list unchanged.
            /// </summary>
            public bool Matches(ILayer l)
            {
                return true;
            }
        }
    }
}
