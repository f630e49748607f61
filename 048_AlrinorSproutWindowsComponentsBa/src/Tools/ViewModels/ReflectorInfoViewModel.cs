/*
 * Wraps a TPSReflector for editing in a list: the constructor copies its name and constant into
 * fields, the Name and Constant setters validate edits and report errors through SetError, and
 * Commit writes the edited values back into the reflector. Editing follows IEditableObject:
 * BeginEdit saves the name, CancelEdit restores it, and EndEdit raises EndEditing and then
 * Changed. Names must be unique within the shared list passed to the constructor, which holds this
 * instance too. Commit skips reflectors that ReflectorManager reports as predefined, and their
 * names cannot be changed.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls.Telerik.Behaviors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels
{
    public sealed class ReflectorInfoViewModel : PropertyChangedBaseWithErrorInfo, IEditableObject, IAutoEditElement
    {
        #region Constants and Fields

        /// <summary>
        /// Both bounds are inclusive. NaN is also rejected.
        /// </summary>
        private const double MaxValue = 99.9999;
        private const double MinValue = -99.9999;
        /// <summary>
        /// Built once by the static constructor.
        /// </summary>
        private static readonly string InvalidRangeErrorMessage;

        /// <summary>
        /// Sibling view models, used only for the duplicate-name check. This instance is skipped in
        /// that check.
        /// </summary>
        private readonly IList<ReflectorInfoViewModel> list;
        private double constant;
        private bool isEditing;
        /// <summary>
        /// Null until IsPredefined is first read, then cached.
        /// </summary>
        private bool? isPredefined;
        private string name;
        /// <summary>
        /// Name snapshot taken by BeginEdit and restored by CancelEdit.
        /// </summary>
        private string nameOrigin;
        private TPSReflector reflector;

        #endregion

        #region Constructors and Destructors

        public ReflectorInfoViewModel(TPSReflector reflector, IList<ReflectorInfoViewModel> list)
        {
            if (reflector == null)
            {
                throw new ArgumentNullException("reflector");
            }

            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            this.list = list;

            SetReflector(reflector);
        }

        #endregion

        #region Public Events

        public event EventHandler BeginEditing;

        public event EventHandler Changed;

        public event EventHandler EndEditing;

        #endregion

        #region Public Properties

        /// <summary>
        /// Has no storage of its own; it is Constant shifted by a fixed 0.0344. A Constant of
        /// 0.0344 reads as 0, and setting 1.0 stores 1.0344.
        /// </summary>
        public double AbsoluteConstant
        {
            get
            {
                return this.constant - 0.0344;
            }

            set
            {
                // The range check here uses the entered value, while the Constant setter checks
                // the shifted value under its own key. For example, 99.98 passes here but is
                // stored as 100.0144, which Constant flags.
                SetError("AbsoluteConstant", GetInvalidRangeErrorMessage(value));
                Constant = value + 0.0344;
            }
        }

        public double Constant
        {
            get
            {
                return this.constant;
            }

            set
            {
                SetError("Constant", GetInvalidRangeErrorMessage(value));

                // Out-of-range values are still stored. The error only marks them for the view.
                this.constant = value;

                // AbsoluteConstant is derived from this field, so both need notifying.
                NotifyOfPropertyChange("Constant");
                NotifyOfPropertyChange("AbsoluteConstant");
            }
        }

        public bool IsPredefined
        {
            get
            {
                if (!this.isPredefined.HasValue)
                {
                    this.isPredefined = ReflectorManager.Instance.IsPredefinedReflector(this.reflector);
                }

                return this.isPredefined.Value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                // An unchanged or predefined name returns without touching errors or raising
                // notifications.
                if (string.Equals(this.name, value) || IsPredefined)
                {
                    return;
                }

                var nameIsInvalid = string.IsNullOrWhiteSpace(value);

                if (!nameIsInvalid)
                {
                    // Both sides are trimmed and compared ordinally with case, so "A " clashes
                    // with "A" but "a" does not.
                    nameIsInvalid = this.list.Any(i => i != this && i.Name.Trim().Equals(value.Trim()));
                }

                this.SetError("Name", nameIsInvalid ? Resources.Backstage_ReflectorManager_Error_ToolTip_NameExistsOrIsEmpty : string.Empty);

                // An invalid name is still stored, so the view can show it alongside its error.
                this.name = value;
                this.NotifyOfPropertyChange(() => this.Name);
            }
        }

        public TPSReflector Reflector
        {
            get { return this.reflector; }
        }

        public bool StartEditOnFirstColumnOnLoad { get; set; }

        #endregion

        #region Public Methods and Operators

        public void BeginEdit()
        {
            // Repeated calls while already editing keep the first snapshot.
            if (isEditing)
            {
                return;
            }

            this.isEditing = true;
            this.nameOrigin = this.name;
            var handler = BeginEditing;
            if (handler == null)
            {
                return;
            }

            handler(this, EventArgs.Empty);
        }

        public void CancelEdit()
        {
            // Only the name is rolled back. Edits to the constant remain.
            this.isEditing = false;
            this.name = this.nameOrigin;
            this.SetError("Name", string.Empty);
            this.NotifyOfPropertyChange(() => this.Name);
            var handler = this.EndEditing;
            if (handler == null)
            {
                return;
            }

            handler(this, EventArgs.Empty);
        }

        public void Commit()
        {
            if (IsPredefined)
            {
                return;
            }

            // Reflector may now point to a new instance, so callers should read Reflector after
            // Commit.
            this.reflector = this.reflector.CloneIfReadOnly();

            this.reflector.Name = this.name;
            this.reflector.Constant = this.constant;
        }

        public void EndEdit()
        {
            isEditing = false;
            // EndEditing fires before Changed.
            var endEditHandler = this.EndEditing;
            if (endEditHandler != null)
            {
                endEditHandler(this, EventArgs.Empty);
            }

            var handler = this.Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public void UpdateReflector(TPSReflector modifiedReflector)
        {
            this.SetReflector(modifiedReflector);

            // Refresh raises change notification for every property, since SetReflector wrote the
            // fields directly.
            Refresh();
        }

        #endregion

        #region Methods

        static ReflectorInfoViewModel()
        {
            // Uses the UI culture current when the type is first used.
            InvalidRangeErrorMessage = string.Format(CultureInfo.CurrentUICulture, Alrinor.Sprout.Windows.Controls.Properties.Resources.ValidRangeIsMinMax, MinValue.ToDistanceString(LinearUnit.Meter, 1), MaxValue.ToDistanceString(LinearUnit.Meter, 1));
        }

        private static string GetInvalidRangeErrorMessage(double value)
        {
            if (double.IsNaN(value) || value < MinValue || value > MaxValue)
            {
                return InvalidRangeErrorMessage;
            }

            return string.Empty;
        }

        private void SetReflector(TPSReflector tpsReflector)
        {
            // The name is stored in display form, so Commit writes that form back rather than the
            // raw reflector name.
            this.name = TPSReflectorViewModel.GetDisplayName(tpsReflector.Name);
            this.reflector = tpsReflector;
            this.constant = tpsReflector.Constant;
        }

        #endregion
    }
}
