using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSAntennaMetadata))]
    public class GNSSAntennaViewModel : EntityViewModel, IValidationRuleProvider, IGNSSAntenna, IMetadataProvider, IEquatable<IGNSSAntenna>
    {
        private IGNSSAntennaCalibration currentGNSSAntennaCalibration;

        private string igsCode;

        private string radome;

        private HashSet<string> tl;



        private string iGSName;

        private string serialNumber;

        private List<IGNSSAntennaCalibration> calibrations;

        public IGNSSAntennaCalibration CurrentGNSSAntennaCalibration
        {
            get
            {
                if (currentGNSSAntennaCalibration == null)
                {
                    currentGNSSAntennaCalibration = Calibrations.FirstOrDefault();
                }

                return currentGNSSAntennaCalibration;
            }
            set
            {
                currentGNSSAntennaCalibration = value;
                base.RaisePropertyChangedEvent("CurrentGNSSAntennaCalibration");
            }
        }

        public HashSet<string> ExistingIGSNames
        {
            get
            {
                return tl;
            }
            set
            {
                tl = value;
            }
        }

        public string IgsCode
        {
            get
            {
                if (string.IsNullOrEmpty(igsCode))
                {
                    igsCode = IGSName;

                    if (GNSSAntennaManager.Instance.HasAntennaDome(igsCode))
                    {
                        igsCode = igsCode.Replace(Radome, string.Empty);
                    }
                }

                return igsCode;
            }
            set
            {
                if (!object.Equals(igsCode, value))
                {
                    igsCode = value;
                    string currentRadome = Radome;
                    IGSName = (string.Equals(Resources.UnknownRadome, currentRadome) ? igsCode : (igsCode + "_" + currentRadome));
                    base.RaisePropertyChangedEvent("IgsCode");
                }
            }
        }

        public string Radome
        {
            get
            {
                if (string.IsNullOrEmpty(radome))
                {
                    radome = GNSSAntennaManager.Instance.GetAntennaRadome(IGSName);
                }

                return radome;
            }
            set
            {
                if (!object.Equals(radome, value))
                {
                    radome = value;
                    IGSName = (string.Equals(Resources.UnknownRadome, radome) ? igsCode : (igsCode + "_" + radome));
                    base.RaisePropertyChangedEvent("Radome");
                }
            }
        }

        public string RadomeDisplayName
        {
            get
            {
                if (string.Equals(Resources.UnknownRadome, Radome))
                {
                    return string.Empty;
                }

                return Radome;
            }
        }

        public void Refresh(string propertyName)
        {
            base.RaisePropertyChangedEvent(propertyName);
        }

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple(this, "IGSName", ValidateName);
            Expression<Func<List<IGNSSAntennaCalibration>>> builds = () => Calibrations;
            yield return ValidationRuleContainer.NotNull(this, builds);
            yield return ValidationRuleContainer.Simple(this, "IgsCode", ValidateIgsCode);
        }

        private string ValidateIgsCode()
        {
            if (string.IsNullOrEmpty(IgsCode) || (ExistingIGSNames != null && ExistingIGSNames.Contains(IGSName)))
            {
                return Alrinor.Sprout.Dom.Windows.Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }

            return string.Empty;
        }

        private string ValidateName()
        {
            if (!string.IsNullOrEmpty(IGSName))
            {
                return string.Empty;
            }

            return Alrinor.Sprout.Dom.Windows.Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
        }

        public GNSSAntennaViewModel(GNSSAntenna boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

            base.BoxedObject = boxedObject;
        }

        protected GNSSAntennaViewModel()
        {
            calibrations = new List<IGNSSAntennaCalibration>();
        }

        public string IGSName
        {
            get
            {
                return iGSName;
            }
            set
            {
                if (!Equals(value, iGSName))
                {
                    iGSName = value;
                    RaisePropertyChangedEvent("IGSName");
                }
            }
        }

        public string SerialNumber
        {
            get
            {
                return serialNumber;
            }
            set
            {
                if (!Equals(value, serialNumber))
                {
                    serialNumber = value;
                    RaisePropertyChangedEvent("SerialNumber");
                    return;
                }
            }
        }

        public List<IGNSSAntennaCalibration> Calibrations
        {
            get
            {
                return calibrations;
            }
            private set
            {
                if (!object.Equals(value, calibrations))
                {
                    calibrations = value;
                    RaisePropertyChangedEvent("Calibrations");
                }
            }
        }

        public bool Equals(IGNSSAntenna other)
        {
            return GNSSAntennaMetadata.AreEqual(this, other);
        }
    }
}
