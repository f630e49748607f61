/*
 * Dialog screen for adding a reflector, built on Caliburn.Micro's Screen and exposing WPF
 * validation through IDataErrorInfo. The constructor takes the reflectors that already exist and
 * keeps their names in a set.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Tps;
using Caliburn.Micro;
using System.ComponentModel;
using Alrinor.Sprout.Extensions;
using System.Windows;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    public class NewReflectorViewModel : Screen, IDataErrorInfo
    {
        /// <summary>
        /// Names of the reflectors passed to the constructor. It stays null when no collection is
        /// given, so any reader must allow for null.
        /// </summary>
        private readonly ISet<string> mutNames;
        private double mutConstant;
        private string mutName;

        /// <summary>
        /// Duplicate names collapse into one set entry: three reflectors named A, A and B give a
        /// two-entry set.
        /// </summary>
        public NewReflectorViewModel( IEnumerable<TPSReflectorViewModel> existingReflectors )
        {
            if ( existingReflectors != null )
            {
                mutNames = new HashSet<string>( existingReflectors.Select( er => er.Name ) );
            }
        }

        public double AbsoluteConstant
        {
            get
            {
                return 0;
            }
        }

        public bool CanSave
        {
            get
            {
                return true;
            }
        }

        public double Constant
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public override string DisplayName
        {
            get
            {
                return null;
            }
        }

        public string Error
        {
            get
            {
                return null;
            }
        }

        public string Name
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// WPF validation queries this indexer once per bound property name, and a null result
        /// means that property has no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                return null;
            }
        }

        public void Cancel()
        {
        }

        public void Save()
        {
        }
    }
}
