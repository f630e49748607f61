/*
 * A contract behaviour applied as an attribute to service interfaces. When WCF validates the
 * contract, it declares SbcFaultData as a fault on every operation and registers it as a known
 * type. It also registers Dictionary<string, string[]> and string as known types. The other three
 * IContractBehavior members do nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Inherited is true, so the attribute applies to interfaces that derive from a marked one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = false, Inherited = true)]
    public class SbcFaultsAttribute : Attribute, IContractBehavior
    {
        /// <summary>
        /// Runs during contract validation and changes every operation of the contract before the
        /// runtime is built.
        /// </summary>
        public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
        {
            foreach (OperationDescription operation in contractDescription.Operations)
            {
                operation.KnownTypes.Add(typeof (SbcFaultData));
                operation.KnownTypes.Add(typeof (Dictionary<string, string[]>));
                operation.KnownTypes.Add(typeof (string));
                operation.Faults.Add(MakeFault(typeof (SbcFaultData)));
            }
        }

        /// <summary>
        /// The description's action is the DescriptionAttribute text when present, otherwise the
        /// type name, while Name is always the type name. For a type marked [Description("X")], the
        /// action is X and Name is SbcFaultData.
        /// </summary>
        private static FaultDescription MakeFault(Type detailType)
        {
            var name = detailType.Name;
            var description = (DescriptionAttribute) Attribute.GetCustomAttribute(detailType, typeof (DescriptionAttribute));
            if (description != null)
                name = description.Description;

            return new FaultDescription(name) {DetailType = detailType, Name = detailType.Name};
        }

        #region not in use without implementation

        public void ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint,
            DispatchRuntime dispatchRuntime)
        {
            // Nothing to implement
        }

        public void ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint,
            ClientRuntime clientRuntime)
        {
            // Nothing to implement
        }

        public void AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint,
            BindingParameterCollection bindingParameters)
        {
            // Nothing to implement
        }

        #endregion
    }
}
