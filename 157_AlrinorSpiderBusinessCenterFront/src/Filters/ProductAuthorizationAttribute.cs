/*
 * Restricts controllers or actions to users who may use selected Xpos products. The Required
 * properties pick which products matter, and the constructor's flag decides whether all of them or
 * any one must be allowed. OnAuthorization computes per-product access from the application's
 * visibility settings and the session's subscription states, and sends refused requests to the
 * Home controller's Unauthorized action. The same access computation is shared with the menu
 * filter through the internal static GetXposAccessState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Frontend.Controllers;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.DependencyInjection;

namespace Alrinor.Spider.BusinessCenter.Frontend.Filters
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class ProductAuthorizationAttribute : ActionFilterAttribute, IAuthorizationFilter
    {
        /// <summary>
        /// True means every selected product must be allowed; false means at least one is enough.
        /// </summary>
        private readonly bool _allRequired;

        public bool RinexRequestRequired { get; set; }

        public bool ComputeCoordRequired { get; set; }

        public bool TransformationRequired { get; set; }

        public bool VirtualRinexRequired { get; set; }

        public ProductAuthorizationAttribute(bool allRequired)
        {
            this._allRequired = allRequired;
        }

        /// <summary>
        /// Each result is false when its product group is hidden in the settings; otherwise it
        /// depends on subscription states held in the session.
        /// </summary>
        internal static void GetXposAccessState(ISbcSession session, ISbcApplicationSettings applicationState,
            out bool rinexRequestAllowed, out bool computationAnyAllowed, out bool transformationAllowed, out bool vrinexAllowed)
        {
            applicationState.GetXposVisibility(
                out bool showRinexRequest,
                out bool showComputations,
                out bool showTransformation,
                out bool showVrinex);

            // True when shown and at least one of the two Rinex products has a status other than
            // Issued.
            rinexRequestAllowed = showRinexRequest &&
                                  (session.HasXposRinexDataProduct != HasSubscriptionStatus.Issued ||
                                   session.HasXposRinexDataBasicProduct != HasSubscriptionStatus.Issued);

            // Same pattern over the kinematic and static coordinate-computation products.
            computationAnyAllowed = showComputations &&
                                    (session.HasXposCCKinematicProduct != HasSubscriptionStatus.Issued ||
                                    session.HasXposCCStaticProduct != HasSubscriptionStatus.Issued);

            transformationAllowed = showTransformation && session.HasXposCTransformProduct != HasSubscriptionStatus.Issued;
            vrinexAllowed = showVrinex && session.HasXposVRinexProduct != HasSubscriptionStatus.Issued;
        }

        public void OnAuthorization(AuthorizationFilterContext context)
        {
            // With no product selected the attribute does nothing, so no decision is made on an
            // empty list, where All would give true and Any false.
            if (this.RinexRequestRequired || this.ComputeCoordRequired || this.TransformationRequired ||
                this.VirtualRinexRequired)
            {
                var applicationState =
                    context.HttpContext.RequestServices.GetRequiredService<ISbcApplicationSettings>();
                var session = context.HttpContext.RequestServices.GetRequiredService<ISbcSession>();

                GetXposAccessState(session, applicationState, out bool isRinexRequestAllowed,
                    out bool isComputationAnyAllowed, out bool isTransformationAllowed, out bool isVirtualRinexAllowed);

                // Holds one entry per selected product, in the order rinex, computation,
                // transformation, virtual rinex.
                List<bool> conditions = new();

                if (this.RinexRequestRequired)
                {
                    conditions.Add(isRinexRequestAllowed);
                }

                if (this.ComputeCoordRequired)
                {
                    conditions.Add(isComputationAnyAllowed);
                }

                if (this.TransformationRequired)
                {
                    conditions.Add(isTransformationAllowed);
                }

                if (this.VirtualRinexRequired)
                {
                    conditions.Add(isVirtualRinexAllowed);
                }

                // Example: with allRequired false, Rinex and Transformation selected, Rinex
                // refused and Transformation allowed, the list is [false, true]; Any gives true
                // and the request passes, while All would refuse it.
                bool authorized = this._allRequired ? conditions.All(x => x) : conditions.Any(x => x);

                if (!authorized)
                {
                    // Setting Result here stops the pipeline before action filters and the action
                    // run.
                    context.Result = new RedirectToActionResult(
                        nameof(HomeController.Unauthorized),
                        "Home",
                        null);
                }
            }
        }
    }
}
