/*
 * A dialog view model collects a name and a numeric constant for a new reflector, and rejects
 * names already used by the reflectors passed in. Each setter raises change notifications for the
 * properties derived from it, so CanSave and AbsoluteConstant refresh in the view. The
 * IDataErrorInfo indexer reports a duplicate name. Save and Cancel pass true or false to
 * CloseScreen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Windows.Tps;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;

namespace Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels
    {
    public class NewReflectorViewModel : Screen, IDataErrorInfo
        {
        #region Constructor

        public NewReflectorViewModel(IEnumerable<TPSReflectorViewModel> existingReflectors)
            {
            // The names are copied into a set once, when the dialog is built. The set's default
            // comparer is case-sensitive, so "A" and "a" count as different names.
            this.existingReflectors = new HashSet<string>(existingReflectors.Select(r => r.Name));

            // NaN means no constant has been entered yet, so CanSave stays false until a number is
            // set.
            this.constant = double.NaN;

            this.DisplayName = Resources.NewReflectorViewModel_DisplayName_New_reflector;
            }

        #endregion Constructor

        #region Properties

        public double AbsoluteConstant
            {
            // For example, a Constant of 1.0 gives 0.9656, while a NaN constant stays NaN.
            get => this.constant - 0.0344;
            }

        public bool CanSave
            {
            // Saving is blocked by a null, empty or whitespace name, a NaN constant, or a name
            // already in the set.
            get => !string.IsNullOrWhiteSpace(this.name) && !double.IsNaN(this.constant) && !this.existingReflectors.Contains(this.name);
            }

        public double Constant
            {
            get
                {
                return this.constant;
                }

            set
                {
                // double.Equals treats NaN as equal to NaN, so assigning NaN again raises no
                // notifications.
                if (!this.constant.Equals(value))
                    {
                    this.constant = value;
                    this.NotifyOfPropertyChange(nameof(Constant));
                    this.NotifyOfPropertyChange(nameof(AbsoluteConstant));
                    this.NotifyOfPropertyChange(nameof(CanSave));
                    }
                }
            }

        public string Error
            {
            get => null;
            }

        public string Name
            {
            get
                {
                return this.name;
                }

            set
                {
                if (!string.Equals(value, this.name))
                    {
                    this.name = value;
                    this.NotifyOfPropertyChange(nameof(Name));
                    this.NotifyOfPropertyChange(nameof(CanSave));
                    }
                }
            }

        public string this[string columnName]
            {
            get
                {
                // Only Name is checked here; every other column returns null, which means no
                // error.
                if (string.Equals(columnName, nameof(this.Name)))
                    {
                    if (this.existingReflectors.Contains(this.name))
                        return Resources.ReflectorsViews_ReflectorAlreadyExists;
                    }

                return null;
                }
            }

        #endregion Properties

        #region Methods

        public void Cancel()
            {
            this.CloseScreen(false);
            }

        public void Save()
            {
            this.CloseScreen(true);
            }

        #endregion Methods

        #region Fields
        private readonly ISet<string> existingReflectors;

        private double constant;
        private string name;

        #endregion
        }
    }
