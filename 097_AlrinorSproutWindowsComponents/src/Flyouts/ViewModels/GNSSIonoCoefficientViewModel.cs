using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    /// <summary>
    /// Plain row holder for one coefficient. Its setters raise no change notification, so bound
    /// views do not see edits made after a row is shown.
    /// </summary>
    public class GNSSIonoCoefficientViewModel
    {
        private double _coefficient;
        private double _coefficientRms;
        /// <summary>
        /// Degree and Order are stored exactly as set, with no range checks.
        /// </summary>
        private int _degree;
        private int _order;

        /// <summary>
        /// A row showing the coefficient's values.
        /// </summary>
        public GNSSIonoCoefficientViewModel(GNSSIonoCoefficient coefficient)
        {
            _coefficient = coefficient.Coefficient;
            _coefficientRms = coefficient.CoefficientRms;
            _degree = coefficient.Degree;
            _order = coefficient.Order;
        }

        /// <summary>
        /// Gets or sets the Coefficient.
        /// </summary>
        /// <value>The Coefficient.</value>
        public double Coefficient
        {
            get { return _coefficient; }
            set
            {
                _coefficient = value;
            }
        }

        /// <summary>
        /// Gets or sets the CoefficientRms.
        /// </summary>
        /// <value>The CoefficientRms.</value>
        public double CoefficientRms
        {
            get { return _coefficientRms; }
            set
            {
                _coefficientRms = value;
            }
        }

        /// <summary>
        /// Gets or sets the Degree.
        /// </summary>
        /// <value>The Degree.</value>
        public int Degree
        {
            get { return _degree; }
            set
            {
                _degree = value;
            }
        }

        /// <summary>
        /// Gets or sets the Order.
        /// </summary>
        /// <value>The Order.</value>
        public int Order
        {
            get { return _order; }
            set
            {
                _order = value;
            }
        }
    }
}
