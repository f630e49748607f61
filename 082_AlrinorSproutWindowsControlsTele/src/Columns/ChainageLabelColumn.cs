/*
 * A label column that subscribes to infrastructure-settings changes and keeps its own parameter
 * for the empty group id. It replaces that parameter with a fresh instance on every notification.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;

namespace Alrinor.Sprout.Windows.Controls.Telerik.Columns
{
    public sealed class ChainageLabelColumn : LabelColumn, IWeakEventListener<InfrastructureParameterChangedEventArgs>
    {
        private InfrastructureParameter infrastructureParameter;

        public ChainageLabelColumn()
        {
            if (Execute.InDesignMode)
                return;

            InfrastructureSettingsRelay.Instance.Subscribe(this);

            var parameter = InfrastructureSettingsRelay.Instance.GetParameter(string.Empty);
            this.infrastructureParameter = parameter == null ? new InfrastructureParameter() : new InfrastructureParameter(parameter);
        }

        void IWeakEventListener<InfrastructureParameterChangedEventArgs>.Listen(object sender, InfrastructureParameterChangedEventArgs message)
        {
            // No group or equality check is made here, unlike ChainageColumn; a null value becomes
            // a default parameter.
            this.infrastructureParameter = message.NewValue == null ? new InfrastructureParameter() : new InfrastructureParameter(message.NewValue);
        }
    }
}
