using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows
{
    [GeneratedCode(@"Alrinor.Sprout.Tools.CodeGen", @"1.0-SNAPSHOT")]
    [MetadataType(typeof(QualityMetadata))]
    public partial class QualityViewModel : SproutDomainViewModel, IQuality
    {
        public double this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0:
                        return Q11;
                    case 1:
                        return Q12;
                    case 2:
                        return Q13;
                    case 3:
                        return Q22;
                    case 4:
                        return Q23;
                    case 5:
                        return Q33;
                    default:
                        throw new ArgumentException("Invalid index.");
                }
            }
            set
            {
                switch (index)
                {
                    case 0:
                        q11 = value;
                        break;
                    case 1:
                        q12 = value;
                        break;
                    case 2:
                        q13 = value;
                        break;
                    case 3:
                        q22 = value;
                        break;
                    case 4:
                        q23 = value;
                        break;
                    case 5:
                        q33 = value;
                        break;
                    default:
                        throw new ArgumentException("Invalid index.");
                }
            }
        }

        public IEnumerator<double> GetEnumerator()
        {
            yield return Q11;
            yield return Q12;
            yield return Q13;
            yield return Q22;
            yield return Q23;
            yield return Q33;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    // BoxedObject related logic.
    partial class QualityViewModel
    {
        public QualityViewModel(Quality boxedObject)
            : this()
        {
            if (boxedObject == null) 
                throw new ArgumentNullException(nameof(boxedObject));

            BoxedObject = boxedObject;
        }
    }

    // Constructors.
    partial class QualityViewModel
    {
        protected QualityViewModel()
        {
            meanError = 1;

            // unknown
            q11 = double.NaN; q12 = double.NaN; q13 = double.NaN;
            q22 = double.NaN; q23 = double.NaN;
            q33 = double.NaN;
        }
    }

    // View logic.
    partial class QualityViewModel
    {
        public double MeanError
        {
            get => meanError;
            set
            {
                if (Equals(value, meanError)) return;

                meanError = value;
                RaisePropertyChangedEvent("MeanError");
            }
        }
    }

    // Properties (generated).
    partial class QualityViewModel
    {
        double meanError;

        public double Q11
        {
            get { return q11; }
            set
            {
                if (Equals(value, q11)) return;
                q11 = value;
                RaisePropertyChangedEvent("Q11");
            }
        }

        public double Q12
        {
            get { return q12; }
            set
            {
                if (Equals(value, q12)) return;
                q12 = value;
                RaisePropertyChangedEvent("Q12");
            }
        }

        public double Q13
        {
            get { return q13; }
            set
            {
                if (Equals(value, q13)) return;
                q13 = value;
                RaisePropertyChangedEvent("Q13");
            }
        }

        public double Q22
        {
            get { return q22; }
            set
            {
                if (Equals(value, q22)) return;
                q22 = value;
                RaisePropertyChangedEvent("Q22");
            }
        }

        public double Q23
        {
            get { return q23; }
            set
            {
                if (Equals(value, q23)) return;
                q23 = value;
                RaisePropertyChangedEvent("Q23");
            }
        }

        public double Q33
        {
            get { return q33; }
            set
            {
                if (Equals(value, q33)) return;
                q33 = value;
                RaisePropertyChangedEvent("Q33");
            }
        }

        double q11;
        double q12;
        double q13;
        double q22;
        double q23;
        double q33;
    }

    partial class QualityViewModel {
        public bool Equals(IQuality other)
        {
            return QualityMetadata.AreEqual(this, other);
        }
    }
}
