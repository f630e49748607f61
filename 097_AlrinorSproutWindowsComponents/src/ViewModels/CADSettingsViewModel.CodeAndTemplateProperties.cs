using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Provides the view model class for the CAD settings.
    /// </summary>
    public sealed partial class CADSettingsViewModel : Screen, IHandle<ModelChangedEventArgs>
    {
        #region Properties

        #region Layers

        /// <summary>
        /// Gets the layers that are available.
        /// </summary>
        public BindableCollection<LayerViewModel> Layers
        {
            get { return layers; }
            set { layers = value; }
        }

        #endregion

        #region LineCodeAttributeSummary

        /// <summary>
        /// Gets a summary of the attributes for the selected alignment code.
        /// </summary>
        public string LineCodeAttributeSummary
        {
            get { return lineCodeAttributeSummary; }
            private set { lineCodeAttributeSummary = value; }
        }

        #endregion

        #region LineCodes

        /// <summary>
        /// Gets the collection of alignment codes to convert.
        /// </summary>
        public BindableCollection<CodeInfoViewModel> LineCodes
        {
            get { return lineCodes; }
        }

        #endregion

        #region LineNameTemplate

        /// <summary>
        /// Gets or sets the name template.
        /// </summary>
        public string LineNameTemplate
        {
            get { return cadSettings.Value.AlignmentNameTemplate; }
            set
            {
                // The value is saved only on a real change, so rebinding the same text does not
                // write the project settings again.
                if(cadSettings.Value.AlignmentNameTemplate != value)
                {
                    cadSettings.Value.AlignmentNameTemplate = value;
                    SaveAndNotify(cadSettingsMediator, cadSettings);
                }
            }
        }
        #endregion

        #region NamingSchemeValues

        /// <summary>
        /// Gets the list of available naming schemes.
        /// </summary>
        public IList<EnumValue> NamingSchemeValues
        {
            // A new list sorted by display text is built on every read, so bindings receive a
            // fresh instance each time.
            get { return namingScheme.Values.OrderBy(x => x.Name).ToList(); }
        }

        #endregion

        #region OpenCodeAnnotationsFlyoutCommand

        /// <summary>
        /// Gets the command for opening the code annotations flyout.
        /// </summary>
        public ICommand OpenCodeAnnotationsFlyoutCommand
        {
            get { return openCodeAnnotationsFlyout; }
        }

        #endregion

        #region OpenCodeAttributesFlyoutCommand

        /// <summary>
        /// Gets the command for opening the code attributes flyout.
        /// </summary>
        public ICommand OpenCodeAttributesFlyoutCommand
        {
            get { return openCodeAttributesFlyout; }
        }

        #endregion

        #region PointAnnotation1

        /// <summary>
        /// Gets or sets the name assigned to the first point annotation.
        /// </summary>
        public string PointAnnotation1
        {
            get
            {
                return pointAnnotation1;
            }
            set
            {
                // Point annotations only raise change notification here. Unlike the templates,
                // they are not written to the settings by this setter.
                if (pointAnnotation1 != value)
                {
                    pointAnnotation1 = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        #endregion

        #region PointAnnotation2

        /// <summary>
        /// Gets or sets the name assigned to the second point annotation.
        /// </summary>
        public string PointAnnotation2
        {
            get
            {
                return pointAnnotation2;
            }
            set
            {
                if (pointAnnotation2 != value)
                {
                    pointAnnotation2 = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        #endregion

        #region PointAnnotation3

        /// <summary>
        /// Gets or sets the name assigned to the third point annotation.
        /// </summary>
        public string PointAnnotation3
        {
            get
            {
                return pointAnnotation3;
            }
            set
            {
                if (pointAnnotation3 != value)
                {
                    pointAnnotation3 = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        #endregion

        #region PointAnnotation4

        /// <summary>
        /// Gets or sets the name assigned to the fourth point annotation.
        /// </summary>
        public string PointAnnotation4
        {
            get
            {
                return pointAnnotation4;
            }
            set
            {
                if (pointAnnotation4 != value)
                {
                    pointAnnotation4 = value;
                    NotifyOfPropertyChange();
                }
            }
        }

        #endregion

        #region PointAnnotationsSummary

        /// <summary>
        /// Gets a summary of the point code annotations.
        /// </summary>
        public string PointCodeAnnotationsSummary => GetCondensedAnnotations();

        #endregion

        #region PointAttributeSummary

        /// <summary>
        /// Gets a summary of the attributes for the selected point code.
        /// </summary>
        public string PointCodeAttributeSummary
        {
            get { return pointCodeAttributeSummary; }
            private set { pointCodeAttributeSummary = value; }
        }

        #endregion

        #region PointCodeInformation

        /// <summary>
        /// Gets or sets the text for the code information field.
        /// </summary>
        public string PointCodeInformation
        {
            get { return cadSettings.Value.PointCodeInformation; }
            set
            {
                // The value is saved only when the text actually differs from the stored setting.
                if (cadSettings.Value.PointCodeInformation != value)
                {
                    cadSettings.Value.PointCodeInformation = value;
                    SaveAndNotify(cadSettingsMediator, cadSettings);
                }
            }
        }
        #endregion

        #region PointCodes

        /// <summary>
        /// Gets the collection of point codes to convert.
        /// </summary>
        public BindableCollection<CodeInfoViewModel> PointCodes
        {
            get { return pointCodes; }
        }

        #endregion

        #region PointNameTemplate

        /// <summary>
        /// Gets or sets the name template.
        /// </summary>
        public string PointNameTemplate
        {
            get { return cadSettings.Value.PointNameTemplate; }
            set
            {
                if (cadSettings.Value.PointNameTemplate != value)
                {
                    cadSettings.Value.PointNameTemplate = value;
                    SaveAndNotify(cadSettingsMediator, cadSettings);
                }
            }
        }

        #endregion

        #region RoadNameTemplate

        /// <summary>
        /// Gets or sets the name template.
        /// </summary>
        public string RoadNameTemplate
        {
            get { return cadSettings.Value.RoadNameTemplate; }
            set
            {
                if (cadSettings.Value.RoadNameTemplate != value)
                {
                    cadSettings.Value.RoadNameTemplate = value;
                    SaveAndNotify(cadSettingsMediator, cadSettings);
                }
            }
        }

        #endregion

        #region SelectedAlignmentCode

        /// <summary>
        /// Gets or sets the selected alignment code.
        /// </summary>
        public CodeInfoViewModel SelectedAlignmentCode
        {
            get
            {
                return selectedAlignmentCode;
            }
            set
            {
                var current = value;

                if (selectedAlignmentCode != current)
                {
                    // The new code instance and its summary are built before selectedAlignmentCode
                    // is replaced, and previousCodeHadLayer must be read before then too. Moving
                    // the assignment earlier would lose the previous code's layer state.
                    SelectedAlignmentCodeInstance = CreateCodeInstance(current?.Name,
                        LineCodes,
                        cadSettings.Value.AlignmentCodeAttributes);

                    bool previousCodeHadLayer = selectedAlignmentCode?.CodeInfo?.CodeLayer != null;
                    AlignmentCodeAttributeSummary = CreateSummary(SelectedAlignmentCodeInstance, LineCodes);

                    selectedAlignmentCode = current;
                    // When canSaveSettings is false, the selection and its summary still change,
                    // but nothing is written to the project settings.
                    if (canSaveSettings)
                    {
                        // The first entry of LineCodes stands for the default choice, so selecting
                        // it stores DefaultSettings.AlignmentCode rather than that entry's name.
                        // This indexing throws if LineCodes is empty while saving is enabled.
                        cadSettings.Value.AlignmentCode = current != LineCodes[0] ? current?.Name : DefaultSettings.AlignmentCode;

                        // The layer is only looked up when the new code carries a layer, and it is
                        // matched against Layers by name. A code whose layer is not in Layers
                        // yields null, just as a code without a layer does.
                        LayerViewModel layer = current?.CodeInfo?.CodeLayer is ILayer ? this.Layers.FirstOrDefault(x => x.Name == current.CodeInfo.CodeLayer.Name) : null;

                        // There are three outcomes. If the new code has a known layer, that layer
                        // is stored. If the previous code had a layer and the new one does not,
                        // the setting is reset to the default layer. Otherwise the stored layer is
                        // left as it was.
                        if (layer != null)
                            cadSettings.Value.AlignmentLayer = layer.Name;
                        else if (previousCodeHadLayer)
                            cadSettings.Value.AlignmentLayer = DefaultSettings.AlignmentLayer;

                        // Unlike the simple setters, this call passes an explicit empty name.
                        SaveAndNotify(cadSettingsMediator, cadSettings, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the value assigned to the alignment code instance.
        /// </summary>
        public CodeInstance SelectedAlignmentCodeInstance
        {
            get { return selectedAlignmentCodeInstance; }
            private set { selectedAlignmentCodeInstance = value; }
        }

        /// <summary>
        /// Gets or sets the selected alignment layer.
        /// </summary>
        public LayerViewModel SelectedAlignmentLayer
        {
            // The layer is resolved lazily on first read by matching the default alignment layer
            // against Layers by name, falling back to FromSource when none matches.
            get { return selectedAlignmentLayer ?? (selectedAlignmentLayer = Layers.FirstOrDefault(x => string.Equals(x.Name, this.DefaultSettings.AlignmentLayer)) ?? LayerViewModel.FromSource); }
            set
            {
                if (selectedAlignmentLayer != value)
                {
                    // FromSource is stored as the default alignment layer value rather than as a
                    // layer name.
                    string itemGuid = value != LayerViewModel.FromSource ? value.Name : DefaultSettings.AlignmentLayer;

                    // When the stored value already matches, the backing field is not updated
                    // either, so the getter keeps returning the earlier selection.
                    if (cadSettings.Value.AlignmentLayer != itemGuid)
                    {
                        selectedAlignmentLayer = value;
                        cadSettings.Value.AlignmentLayer = itemGuid;
                        SaveAndNotify(cadSettingsMediator, cadSettings);
                    }
                }
            }
        }

        public CADConversionSettings.ConversionNamingScheme SelectedAlignmentNamingScheme
        {
            get { return cadSettings.Value.AlignmentNamingScheme; }
            set
            {
                // The value is saved only when the scheme differs from the stored one.
                if (cadSettings.Value.AlignmentNamingScheme != value)
                {
                    cadSettings.Value.AlignmentNamingScheme = value;
                    SaveAndNotify(cadSettingsMediator, cadSettings);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected area code.
        /// </summary>
        public CodeInfoViewModel SelectedAreaCode
        {
            get
            {
                return selectedAreaCode;
            }
            set
            {
                CodeInfoViewModel current = value;

                if (selectedAreaCode != current)
                {
                    // As with the alignment code, the instance and summary are built and
                    // previousCodeHadLayer is captured before selectedAreaCode changes.
                    SelectedAreaCodeInstance = CreateCodeInstance(current?.Name, AreaCodes, cadSettings.Value.AreaCodeAttributes);

                    bool previousCodeHadLayer = selectedAreaCode?.CodeInfo?.CodeLayer != null;
                    AreaCodeAttributeSummary = CreateSummary(SelectedAreaCodeInstance, AreaCodes);

                    selectedAreaCode = current;
                    if (canSaveSettings)
                    {
                        // The first entry of AreaCodes stands for the default, so selecting it
                        // stores DefaultSettings.AreaCode. This throws if AreaCodes is empty while
                        // saving is enabled.
                        cadSettings.Value.AreaCode = current != AreaCodes[0] ? current?.Name : DefaultSettings.AreaCode;

                        LayerViewModel layer = current?.CodeInfo?.CodeLayer != null ? this.Layers.FirstOrDefault(x => x.Name == current.CodeInfo.CodeLayer.Name) : null;

                        // A new code's layer replaces the stored one. A code without a layer only
                        // resets the setting to the default when the previous code had a layer.
                        if (layer != null)
                        {
                            cadSettings.Value.AreaLayer = layer.Name;
                        }
                        else if (previousCodeHadLayer)
                        {
                            cadSettings.Value.AreaLayer = DefaultSettings.AreaLayer;
                        }

                        SaveAndNotify(cadSettingsMediator, cadSettings, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the value assigned to the area code instance.
        /// </summary>
        public CodeInstance SelectedAreaCodeInstance
        {
            get { return selectedAreaCodeInstance; }
            private set { selectedAreaCodeInstance = value; }
        }

        /// <summary>
        /// Gets or sets the selected area layer.
        /// </summary>
        public LayerViewModel SelectedAreaLayer
        {
            // The layer is resolved lazily from the default area layer by name, with FromSource as
            // the fallback.
            get { return selectedAreaLayer ?? (selectedAreaLayer = Layers.FirstOrDefault(x => string.Equals(x.Name, this.DefaultSettings.AreaLayer)) ?? LayerViewModel.FromSource); }
            set
            {
                if (selectedAreaLayer != value)
                {
                    // FromSource maps to the default area layer value. Any other layer is stored
                    // by its Name.
                    var itemName = value != LayerViewModel.FromSource ? value.Name : DefaultSettings.AreaLayer;

                    // Nothing is saved, and the field is not updated, when the stored value
                    // already equals itemName.
                    if (cadSettings.Value.AreaLayer != itemName)
                    {
                        selectedAreaLayer = value;
                        cadSettings.Value.AreaLayer = itemName;
                        SaveAndNotify(cadSettingsMediator, cadSettings);
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
