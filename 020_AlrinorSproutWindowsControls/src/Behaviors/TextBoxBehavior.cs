/*
 * Declares seven boolean attached properties for text boxes. When one of them changes, its
 * callback passes the target and the change to BehaviorHelper.ReplaceBehaviour along with one
 * matching behavior type. A second class watches one property of another object: it binds its own
 * Value one-way to that property and raises ValueChanged whenever Value changes. It holds the
 * watched object only through a WeakReference, which backs its PropertySource accessor.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Encapsulates all behavior in relation to <see cref="TextBox"/> elements.
    /// </summary>
    public partial class TextBoxBehavior
    {
        #region Constructors

        /// <summary>
        /// All seven properties default to false, and WPF calls a change callback only when the
        /// value actually changes. XAML that sets a property to false therefore never reaches
        /// ReplaceBehaviour, while setting true and later false calls it twice, once per
        /// transition.
        /// </summary>
        static TextBoxBehavior()
        {
            IgnoreInvalidBlockNameCharsProperty = DependencyProperty.RegisterAttached(
                "IgnoreInvalidBlockNameChars",
                typeof (bool),
                typeof (TextBoxBehavior),
                new PropertyMetadata(false, IgnoreInvalidBlockNameCharsPropertyChanged));

            IgnoreInvalidLayerNameCharsProperty = DependencyProperty.RegisterAttached(
                "IgnoreInvalidLayerNameChars",
                typeof (bool),
                typeof (TextBoxBehavior),
                new PropertyMetadata(false, IgnoreInvalidLayerNameCharsPropertyChanged));

            IgnoreInvalidPathCharsProperty = DependencyProperty.RegisterAttached(
                "IgnoreInvalidPathChars",
                typeof (bool),
                typeof (TextBoxBehavior),
                new PropertyMetadata(false, IgnoreInvalidPathCharsPropertyChanged));

            RevertTextOnEscProperty = DependencyProperty.RegisterAttached(
                "RevertTextOnEsc",
                typeof (bool),
                typeof (TextBoxBehavior),
                new PropertyMetadata(false, RevertTextOnEscPropertyChanged));

            SelectAllOnTripleClickProperty = DependencyProperty.RegisterAttached(
                "SelectAllOnTripleClick",
                typeof (bool),
                typeof (TextBoxBehavior),
                new PropertyMetadata(false, SelectAllOnTriplClickPropertyChanged));

            SelectAllTextOnFocusProperty = DependencyProperty.RegisterAttached(
                "SelectAllTextOnFocus",
                typeof (bool),
                typeof (TextBoxBehavior),
                new PropertyMetadata(false, SelectAllTextOnFocusPropertyChanged));

            // BindableSelectionIndexes is written by both SetSelectionIndexes and
            // SetBindableSelectionIndexes, and either setter goes through this one callback.
            BindableSelectionIndexesProperty = DependencyProperty.RegisterAttached(
                "BindableSelectionIndexes",
                typeof (bool),
                typeof (TextBoxBehavior),
                new PropertyMetadata(false, BindableSelectionIndexesPropertyChanged));
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// The browsable attributes only steer which element types the designer offers the property
        /// on: TextBox here, TextBoxBase for the revert and selection-index properties. They apply
        /// to the element itself, not its descendants, and GetValue still accepts any
        /// DependencyObject.
        /// </summary>
        [AttachedPropertyBrowsableForType(typeof (TextBox))]
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = false)]
        public static bool GetIgnoreInvalidBlockNameChars(DependencyObject @object)
        {
            // A null argument throws NullReferenceException from GetValue; the cast can't fail
            // because the registered type is bool with a false default.
            return (bool) @object.GetValue(IgnoreInvalidBlockNameCharsProperty);
        }

        [AttachedPropertyBrowsableForType(typeof (TextBox))]
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = false)]
        public static bool GetIgnoreInvalidLayerNameChars(DependencyObject @object)
        {
            return (bool) @object.GetValue(IgnoreInvalidLayerNameCharsProperty);
        }

        [AttachedPropertyBrowsableForType(typeof (TextBox))]
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = false)]
        public static bool GetIgnoreInvalidPathChars(DependencyObject @object)
        {
            return (bool) @object.GetValue(IgnoreInvalidPathCharsProperty);
        }

        [AttachedPropertyBrowsableForType(typeof (TextBoxBase))]
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = false)]
        public static bool GetRevertTextOnEsc(DependencyObject @object)
        {
            return (bool) @object.GetValue(RevertTextOnEscProperty);
        }

        [AttachedPropertyBrowsableForType(typeof (TextBox))]
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = false)]
        public static bool GetSelectAllOnTripleClick(DependencyObject @object)
        {
            return (bool) @object.GetValue(SelectAllOnTripleClickProperty);
        }

        [AttachedPropertyBrowsableForType(typeof (TextBox))]
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = false)]
        public static bool GetSelectAllTextOnFocus(DependencyObject @object)
        {
            return (bool) @object.GetValue(SelectAllTextOnFocusProperty);
        }

        [AttachedPropertyBrowsableForType(typeof (TextBoxBase))]
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = false)]
        public static bool GetBindableSelectionIndexes(DependencyObject @object)
        {
            return (bool) @object.GetValue(BindableSelectionIndexesProperty);
        }

        /// <summary>
        /// Setters store the value without checks. A null argument throws NullReferenceException,
        /// and any DependencyObject is accepted; what a non-text-box target does then depends on
        /// ReplaceBehaviour.
        /// </summary>
        public static void SetIgnoreInvalidBlockNameChars(DependencyObject @object, bool value)
        {
            @object.SetValue(IgnoreInvalidBlockNameCharsProperty, value);
        }

        public static void SetIgnoreInvalidLayerNameChars(DependencyObject @object, bool value)
        {
            @object.SetValue(IgnoreInvalidLayerNameCharsProperty, value);
        }

        public static void SetIgnoreInvalidPathChars(DependencyObject @object, bool value)
        {
            @object.SetValue(IgnoreInvalidPathCharsProperty, value);
        }

        public static void SetRevertTextOnEsc(DependencyObject @object, bool value)
        {
            @object.SetValue(RevertTextOnEscProperty, value);
        }

        public static void SetSelectAllOnTripleClick(DependencyObject @object, bool value)
        {
            @object.SetValue(SelectAllOnTripleClickProperty, value);
        }

        public static void SetSelectAllTextOnFocus(DependencyObject @object, bool value)
        {
            @object.SetValue(SelectAllTextOnFocusProperty, value);
        }

        /// <summary>
        /// Writes BindableSelectionIndexesProperty; the name differs from
        /// GetBindableSelectionIndexes, so XAML attribute syntax uses SetBindableSelectionIndexes,
        /// the setter that matches the getter.
        /// </summary>
        public static void SetSelectionIndexes(DependencyObject @object, bool value)
        {
            @object.SetValue(BindableSelectionIndexesProperty, value);
        }

        public static void SetBindableSelectionIndexes(DependencyObject @object, bool value)
        {
            @object.SetValue(BindableSelectionIndexesProperty, value);
        }

        #endregion

        #region Static Fields

        /// <summary>
        /// Assigned once in the static constructor, which runs before any static member of the
        /// class is used, so the accessors never see a null field.
        /// </summary>
        public static readonly DependencyProperty IgnoreInvalidBlockNameCharsProperty;
        public static readonly DependencyProperty IgnoreInvalidLayerNameCharsProperty;
        public static readonly DependencyProperty IgnoreInvalidPathCharsProperty;
        public static readonly DependencyProperty RevertTextOnEscProperty;
        public static readonly DependencyProperty SelectAllOnTripleClickProperty;
        public static readonly DependencyProperty SelectAllTextOnFocusProperty;
        public static readonly DependencyProperty BindableSelectionIndexesProperty;

        #endregion

        #region Private Static Methods

        /// <summary>
        /// The callbacks differ only in the behavior type they name. A new property needs a
        /// registration above and a callback here that passes its own behavior type.
        /// </summary>
        private static void IgnoreInvalidBlockNameCharsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BehaviorHelper.ReplaceBehaviour<IgnoreInvalidBlockNameCharsBehavior>(d, e);
        }

        private static void IgnoreInvalidLayerNameCharsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BehaviorHelper.ReplaceBehaviour<IgnoreInvalidLayerNameCharsBehavior>(d, e);
        }

        private static void IgnoreInvalidPathCharsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BehaviorHelper.ReplaceBehaviour<IgnoreInvalidPathCharsBehavior>(d, e);
        }

        private static void RevertTextOnEscPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BehaviorHelper.ReplaceBehaviour<RevertTextOnEscBehavior>(d, e);
        }

        private static void SelectAllOnTriplClickPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BehaviorHelper.ReplaceBehaviour<SelectAllOnTripleClickBehavior>(d, e);
        }

        private static void SelectAllTextOnFocusPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BehaviorHelper.ReplaceBehaviour<SelectAllTextOnFocusBehavior>(d, e);
        }

        private static void BindableSelectionIndexesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BehaviorHelper.ReplaceBehaviour<BindableSelectionIndexesBehaviour>(d, e);
        }

        #endregion
    }

    internal sealed partial class WeakPropertyChangeNotifier : DependencyObject, System.IDisposable
    {
        #region Public Events

        /// <summary>
        /// Raised from OnPropertyChanged each time Value changes, whether the binding pushed a new
        /// source value or Value was set directly. The args carry nothing, so the new data is in
        /// Value.
        /// </summary>
        public event System.EventHandler ValueChanged;

        #endregion

        #region Constructors

        /// <summary>
        /// Both arguments are required. The source is kept weakly in the field for PropertySource,
        /// while the binding, given the same object as its Source, delivers its changes into Value.
        /// </summary>
        public WeakPropertyChangeNotifier(DependencyObject propertySource, PropertyPath property)
        {
            if (propertySource == null)
            {
                throw new System.ArgumentNullException("propertySource");
            }
            if (property == null)
            {
                throw new System.ArgumentNullException("property");
            }

            this.propertySource = new System.WeakReference(propertySource);

            // OneWay copies the watched property into Value and never writes back, so watching
            // leaves the source untouched.
            var binding = new Binding
            {
                Path = property,
                Mode = BindingMode.OneWay,
                Source = propertySource
            };

            // Any Value change during this call finds ValueChanged still null, since no caller can
            // subscribe before the constructor returns. The first notification a subscriber sees
            // is for a later change.
            System.Windows.Data.BindingOperations.SetBinding(this, ValueProperty, binding);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Setting Value directly replaces the one-way binding with a local value, after which
        /// changes in the source no longer reach ValueChanged.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        [Category("Behavior")]
        [Description("Returns/sets the value of the property")]
        public object Value
        {
            get
            {
                return GetValue(ValueProperty);
            }

            set
            {
                SetValue(ValueProperty, value);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Removing the binding stops source changes from reaching Value. Value then falls back to
        /// its default null, so subscribers get one last ValueChanged if it held a non-null value.
        /// Handlers are not removed, and a second call finds no binding to clear.
        /// </summary>
        public void Dispose()
        {
            System.Windows.Data.BindingOperations.ClearBinding(this, ValueProperty);
        }

        #endregion

        #region Static Fields

        public static readonly DependencyProperty ValueProperty;

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Raised with EventArgs.Empty; the old and new values in e are not passed on.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var weakPropertyChangeNotifier = (WeakPropertyChangeNotifier)d;
            if (weakPropertyChangeNotifier.ValueChanged != null)
            {
                weakPropertyChangeNotifier.ValueChanged(weakPropertyChangeNotifier, System.EventArgs.Empty);
            }
        }

        #endregion

        #region Other Properties

        /// <summary>
        /// Returns null once the source has been collected. If it is collected between the IsAlive
        /// check and reading Target, Target yields null and the as-cast keeps the result null. Any
        /// exception while reading also maps to null, so callers need only a null check.
        /// </summary>
        public DependencyObject PropertySource
        {
            get
            {
                try
                {
                    return propertySource.IsAlive
                               ? propertySource.Target as DependencyObject
                               : null;
                }
                catch
                {
                    return null;
                }
            }
        }
        
        #endregion

        #region Private Fields

        private readonly System.WeakReference propertySource;

        #endregion

        #region Constructors

        /// <summary>
        /// Registers Value with a null default and OnPropertyChanged as its change callback, which
        /// links the binding to ValueChanged.
        /// </summary>
        static WeakPropertyChangeNotifier()
        {
            ValueProperty =
                DependencyProperty.Register(
                    "Value",
                    typeof (object),
                    typeof (WeakPropertyChangeNotifier),
                    new FrameworkPropertyMetadata(
                        null,
                        OnPropertyChanged
                    )
               );
        }

        #endregion
    }
}
