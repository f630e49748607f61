namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.Components.Wizards.Extensions;
    using Alrinor.Sprout.Windows.Controls;
    using Alrinor.Sprout.Windows.Controls.Behaviors;

    /// <summary>
    /// Provides viewmodel for reflector
    /// </summary>
    public sealed class ReflectorInfoViewModel : PropertyChangedBaseWithErrorInfo, IEditableObject, IAutoEditElement
    {
        /// <summary>
        /// Reference to the collection containing all reflector info in the Reflectors tab of
        /// the system parameter.
        /// </summary>
        private readonly IList<ReflectorInfoViewModel> holder;

        /// <summary>
        /// backing store of reflector property
        /// </summary>
        private readonly TPSReflector reflector;

        /// <summary>
        /// backing store of constant property
        /// </summary>
        private double constant;

        /// <summary>
        /// backing store of isEditing property
        /// </summary>
        private bool isEditing;

        /// <summary>
        /// backing store for <see cref="Name"/>.
        /// </summary>
        private string name;

        /// <summary>
        /// backing store of altName property
        /// </summary>
        private string altName;

        /// <summary>
        /// Backing store for the <see cref="StartEditOnFirstColumnOnLoad"/> property.
        /// </summary>
        private bool? startEditOnFirstColumnOnLoad = null;

        /// <summary>
        /// Changed event
        /// </summary>
        private System.EventHandler changed;
        
        /// <summary>
        /// The event handler of the BeginEditing event.
        /// </summary>
        private System.EventHandler beginEditing;

        /// <summary>
        /// The event handler of the EndEditing event.
        /// </summary>
        private System.EventHandler endEditing;

        /// <summary>
        /// Backing store of the <see cref="Reset"/> property.
        /// </summary>
        private bool reset;

        /// <summary>
        /// Occurs when the edits of this reflector are committed.
        /// </summary>
        public event System.EventHandler Changed
        {
            add
            {
                System.EventHandler eventHandler;
                System.EventHandler preEventHandler;

                // When handlers exist, the combined delegate is swapped in with compare-exchange
                // and retried until no concurrent subscriber has replaced the field in between.
                // The first subscription uses a plain add instead.
                if (this.changed != null)
                {
                    do
                    {
                        preEventHandler = this.changed;
                        eventHandler = preEventHandler + value;
                    }
                    while (!ReferenceEquals(System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.changed, eventHandler, preEventHandler), preEventHandler));
                }
                else
                {
                    this.changed += value;
                }
            }

            remove
            {
                System.EventHandler eventHandler;
                System.EventHandler preEventHandler;

                // Removal is skipped entirely when no handler is attached. Removing a handler that
                // was never added leaves the list unchanged.
                if (this.changed != null)
                {
                    do
                    {
                        preEventHandler = this.changed;
                        eventHandler = (preEventHandler) - value;
                    }
                    while (!ReferenceEquals(System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.changed, eventHandler, preEventHandler), preEventHandler));
                }
            }
        }

        /// <summary>
        /// Occurs when editing begins.
        /// </summary>
        public event System.EventHandler BeginEditing
        {
            add
            {
                System.EventHandler eventHandler;
                System.EventHandler preEventHandler;

                // Same compare-exchange retry as Changed, so concurrent subscriptions are not
                // lost.
                if (this.beginEditing != null)
                {
                    do
                    {
                        preEventHandler = this.beginEditing;
                        eventHandler = preEventHandler + value;
                    }
                    while (!ReferenceEquals(System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.beginEditing, eventHandler, preEventHandler), preEventHandler));
                }
                else
                {
                    this.beginEditing += value;
                }
            }

            remove
            {
                System.EventHandler eventHandler;
                System.EventHandler preEventHandler;

                if (this.beginEditing != null)
                {
                    do
                    {
                        preEventHandler = this.beginEditing;
                        eventHandler = (preEventHandler) - value;
                    }
                    while (!ReferenceEquals(System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.beginEditing, eventHandler, preEventHandler), preEventHandler));
                }
            }
        }
        
        /// <summary>
        /// Occurs when editing ends.
        /// </summary>
        public event System.EventHandler EndEditing
        {
            add
            {
                System.EventHandler eventHandler;
                System.EventHandler preEventHandler;
                
                // Same compare-exchange retry as Changed, so concurrent subscriptions are not
                // lost.
                if (this.endEditing != null)
                {
                    do
                    {
                        preEventHandler = this.endEditing;
                        eventHandler = preEventHandler + value;
                    }
                    while (!ReferenceEquals(System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.endEditing, eventHandler, preEventHandler), preEventHandler));
                }
                else
                {
                    this.endEditing += value;
                }
            }

            remove
            {
                System.EventHandler eventHandler;
                System.EventHandler preEventHandler;

                if (this.endEditing != null)
                {
                    do
                    {
                        preEventHandler = this.endEditing;
                        eventHandler = (preEventHandler) - value;
                    }
                    while (!ReferenceEquals(System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.endEditing, eventHandler, preEventHandler), preEventHandler));
                }
            }
        }
       
        /// <summary>
        /// Initializes a new instance of the <see cref="ReflectorInfoViewModel"/> class
        /// </summary>
        /// <param name="reflector">the instance of the reflector</param>
        /// <param name="list">reference to other reflectors in system parameter reflectors tab</param>
        public ReflectorInfoViewModel(TPSReflector reflector, IList<ReflectorInfoViewModel> list)
        {
            this.reflector = reflector;
            this.holder = list;
            // Built-in names use the resource title. Other names are upper-cased, so custom
            // reflectors always display in capitals.
            this.name = 
                ReflectorInfoViewModel.IsBuiltIn(reflector.Name) ?
                ResourceStore.Reflectors.Find(reflector.Name.ToLower()).Title : reflector.Name.ToUpper();
            // The flag starts cleared, so the first read returns the field's default of zero
            // rather than the built-in constant.
            this.Reset = false;
        }

        /// <summary>
        /// Gets the Absolute value of the costant
        /// </summary>
        public double AbsoluteConstant
        {
            get
            {
                return this.Constant.Absolute();
            }
        }        

        /// <summary>
        /// Gets or sets the system constant of the reflector
        /// </summary>
        public double Constant
        {
            get
            {
                if (this.Reset)
                {
                    // The flag is cleared before the restore, so a listener that reads Constant
                    // again on the notification below gets the restored value, and later reads
                    // return the edited value until the next CancelEdit.
                    this.Reset = false;
                    // A pending reset restores the constant inside the getter: built-in reflectors
                    // get their stored system constant converted to the current linear unit, and
                    // others get zero. The setter raises change notifications for Constant and
                    // AbsoluteConstant during this read.
                    this.Constant = 
                        ReflectorInfoViewModel.IsBuiltIn(this.reflector.Name) ?
                        Calculator.ToCurrentLinearUnit(ResourceStore.Reflectors.Find(this.reflector.Name.ToLower()).SystemConstant) : 
                        new double();
                }

                return this.constant;
            }

            set
            {
                this.constant = value; 
                this.OnPropertyChanged("Constant");
                this.OnPropertyChanged("AbsoluteConstant");
            }
        }

        /// <summary>
        /// Gets the display name of the reflector
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Built-in reflectors show the localized description from the resource store. Any
                // other name is shown as it stands.
                return ReflectorInfoViewModel.IsBuiltIn(this.Name) ? ResourceStore.Reflectors.Find(this.Name.ToLower()).Description : this.Name;
            }
        }

        /// <summary>
        /// Gets or sets the name of the reflector
        /// </summary>
        public string Name
        {
            get
            {
                // The backing field is overwritten from the reflector on every read, so a value
                // assigned through the setter never survives the next get. The setter's only
                // lasting effect is the change notification.
                if (ReflectorInfoViewModel.IsBuiltIn(this.reflector.Name))
                {
                    this.name = ResourceStore.Reflectors.Find(this.reflector.Name.ToLower()).Title;
                }
                else
                {
                    this.name = this.reflector.Name.ToUpper();
                }                
                
                return this.name;
            }

            set 
            {
                this.name = value;
                this.OnPropertyChanged("Name");                
            }
        }

        /// <summary>
        /// Gets the value of the reflector
        /// </summary>
        public TPSReflector Reflector
        {
            get
            {                
                return this.reflector;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the reflector is predefined (user can not remove it)
        /// </summary>
        public bool IsPredefined
        {
            get
            {
                // A reflector counts as predefined only when it is not a note and its name is in
                // the built-in index. A note whose name matches a built-in can still be removed.
                return (!this.Reflector.IsNote) && ReflectorInfoViewModel.IsBuiltIn(this.Reflector.Name);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the first column of the grid is to be edited on load in edit mode.
        /// </summary>
        public bool StartEditOnFirstColumnOnLoad
        {
            get
            {
                if (!this.startEditOnFirstColumnOnLoad.HasValue)
                {
                    // The value is computed lazily and cached. It is true only for a non-note
                    // reflector in a list that holds at least one note reflector. Later changes to
                    // the list do not update the cached value unless the setter is used.
                    this.startEditOnFirstColumnOnLoad = !this.reflector.IsNote && this.holder.Any(i => i.reflector.IsNote);
                }

                return this.startEditOnFirstColumnOnLoad.Value;
            }

            set
            {
                this.startEditOnFirstColumnOnLoad = value;
            }
        }

        /// <summary>
        /// Marks this object as being edited and raises the <see cref="BeginEditing"/> event.
        /// </summary>
        public void BeginEdit()
        {
            this.isEditing = true;
            // The delegate is copied to a local so a concurrent unsubscribe cannot null it between
            // the check and the call.
            System.EventHandler eventHandler = this.beginEditing;
            if (eventHandler != null)
            {
                eventHandler(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Cancels edits made to this object since the last time <see cref="BeginEdit"/> is called.
        /// </summary>
        public void CancelEdit()
        {
            this.isEditing = false;
            // Cancelling does not restore the value here. It only flags that the next read of
            // Constant must reload the default, which discards any edit typed since BeginEdit.
            this.Reset = true;
        }
        
        /// <summary>
        /// Raises the <see cref="Changed"/> event.
        /// </summary>
        public void Commit()
        {            
            // The delegate is copied to a local so a concurrent unsubscribe cannot null it between
            // the check and the call.
            System.EventHandler eventHandler = this.changed;
            if (eventHandler != null)
            {
                eventHandler(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// anounce the end of editing
        /// </summary>
        public void EndEdit()
        {
            // Unlike BeginEdit and CancelEdit, this leaves the editing flag untouched and only
            // raises the notification.
            System.EventHandler eventHandler = this.endEditing;
            if (eventHandler != null)
            {
                eventHandler(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the constant is to be restored on its next read.
        /// </summary>
        private bool Reset
        {
            get { return this.reset; }
            set { this.reset = value; }
        }

        /// <summary>
        /// Gets whether the name of a reflector is a build in type.
        /// </summary>
        private static bool IsBuiltIn(string name)
        {
            // The lookup is case-insensitive because names are lower-cased, and the index keys are
            // expected in lower case. A null name throws here.
            return ResourceStore.Reflectors.Index.ContainsKey(name.ToLower());
        }
    }
}
