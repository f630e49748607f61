/*
 * View model for one layer row in an editable grid, wrapping a Layer with its code table view
 * model and the feature style it started with. It implements IEditableObject so a bound grid can
 * open, cancel and end a row edit, and derives from PropertyChangedBaseWithErrorInfo for change
 * notification and validation errors. It exposes name, colors and stroke thickness for the row's
 * columns.
 */
using System.ComponentModel;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Windows.Controls.Behaviors;

namespace Alrinor.Sprout.Windows.Components.Coding.ViewModels {
    public sealed partial class LayerGridViewModel : PropertyChangedBaseWithErrorInfo, IEditableObject, IAutoEditElement {
        /// <summary>
        /// Shared placeholder row built without a layer or code table and carrying
        /// SR.L0118_EmptyItem. Being static and readonly, every user gets this same instance.
        /// </summary>
        internal static readonly LayerGridViewModel None = new LayerGridViewModel(null, null, SR.L0118_EmptyItem);
        private readonly Layer layer;
        private readonly CodeTableViewModel codeTable;
        private readonly IFeatureStyle originalFeatureStyle;
        
        private bool isStrokeThicknessPapered;
        private bool isStrokeColorPapered;
        private string cachedName;
        private Color cachedShadingColor;
        private Color cachedStrokeColor;
        private Color storedStrokeColor;
        private Color storedShadingColor;
        private int cachedStrokeThickness;
        private int storedStrokeThickness;
        private bool isOutputActive;
        private bool isAutoMeasureActive;
        public Layer DomObject { 
            get { return null; }
        }

        public bool IsNameReadOnly { get { return true; } }

        public bool IsNew {
            get { return true; }
            set {
            }
        }

        public bool IsReadOnly { get { return true; } }

        public Color ShadingColor { 
            get { return default(Color); }
            set {
            }
        }

        public bool StartEditOnFirstColumnOnLoad {
            get { return true; }
            set {
            }
        }

        public Color StrokeColor {
            get { return default(Color); }
            set {
            }
        }

        /// <summary>
        /// Nullable here, unlike the int fields that hold thickness values.
        /// </summary>
        public int? StrokeThickness {
            get { return (int?)null; }
            set {
            }
        }
        internal bool DoubleNameError {
            get { return true; }
            set {
            }
        }
        protected override PropertyChangedBaseWithErrorInfo Parent {
            get { return null; }
        }
        public void Commit() {
        }

        /// <summary>
        /// Bound grids such as WPF's DataGrid call BeginEdit when a row edit starts, then
        /// CancelEdit to discard it or EndEdit to keep it. The explicit implementation keeps these
        /// off the public surface.
        /// </summary>
        void IEditableObject.BeginEdit() {
        }

        void IEditableObject.CancelEdit() {
        }

        void IEditableObject.EndEdit() {
        }

        protected override void OnNameChanged(string oldName, string newName) { 
        }
        private void CreateStyle() { 
        }
        }
}
