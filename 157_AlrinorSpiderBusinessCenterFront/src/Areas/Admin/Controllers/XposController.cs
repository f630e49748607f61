/*
 * Admin endpoints that show and change which Xpos feature pages are on. Settings builds a view
 * model from the stored configuration, lets FillXposViewModel add certificate and token data, and
 * marks Xpos as not accessible when either is missing. SaveGeneralSettings and DisableXposFeatures
 * send the chosen flags with the session token to the API repository. They then pass the returned
 * result to SetXposVisibility, which changes application-wide page visibility only when all four
 * returned flags are present.
 */
using Alrinor.Spider.BusinessCenter.Frontend.Filters;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    [Authorize]
    public sealed class XposController : SbcAdminControllerBase
    {
        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        [DoNotValidateLicense]
        public ActionResult Settings([FromQuery]bool isfromResolveAction = false)
        {
            var advancedSettings = new XposSettingsModel(ApiRepository.GetConfiguration());
            var viewModel = new RinexSitesViewModel
            {
                FromResolve = isfromResolveAction,
                GeneralSettings = new XposGeneralSettings
                {
                    DisplayRinexRequestPage = advancedSettings.DisplayRinexRequestPage,
                    DisplayCoordinateComputationPage = advancedSettings.DisplayCoordinateComputationPage,
                    DisplayTransformationServicePage = advancedSettings.DisplayTransformationServicePage,
                    DisplayVirtualRinexPage = advancedSettings.DisplayVirtualRinexPage,
                    RinexDataAvailabilityChartsAccess = advancedSettings.RinexDataAvailabilityChartsAccess,
                    EnableQCIntegration = advancedSettings.EnableQCIntegration
                }
            };
            var certExpired = viewModel.FillXposViewModel(HttpContext, Application, Session, ApiRepository);

            ViewBag.XposCertificateExpired = certExpired;

            // Only a missing expiry value (null) or an empty token makes Xpos inaccessible; a
            // non-null value counts as accessible whether or not it says the certificate expired.
            viewModel.XposNotAccessible = !certExpired.HasValue || string.IsNullOrEmpty(viewModel.ApiToken);

            return View(viewModel);
        }

        [Authorize(Roles = "MasterAdmin")]
        [DoNotValidateLicense]
        public ActionResult SaveGeneralSettings([FromBody] XposGeneralSettings model, [FromQuery] bool isFromResolve = false)
        {
            UpdateXposFeaturesResult result;
            // On the resolve path every flag is negated, so a page left unchecked becomes a
            // feature to disable; for example, DisplayRinexRequestPage false sends true for Rinex.
            // RinexDataAvailabilityChartsAccess is sent only on the update path.
            if (isFromResolve)
            {
                result = ApiRepository.DisableXposFeatures(
                    !model.DisplayCoordinateComputationPage, !model.DisplayRinexRequestPage,
                    !model.DisplayTransformationServicePage, !model.DisplayVirtualRinexPage,
                    !model.EnableQCIntegration, SessionToken);
            }
            else
            {
                // The argument order puts computation before Rinex, unlike the property order of
                // the model, so the two must be kept aligned when either changes.
                result = ApiRepository.UpdateXposFeatures(
                    model.DisplayCoordinateComputationPage, model.DisplayRinexRequestPage,
                    model.DisplayTransformationServicePage, model.DisplayVirtualRinexPage,
                    model.RinexDataAvailabilityChartsAccess, model.EnableQCIntegration, SessionToken);
            }

            SetXposVisibility(result);

            return Json(result);
        }

        [Authorize(Roles = "MasterAdmin")]
        [DoNotValidateLicense]
        public IActionResult DisableXposFeatures([FromBody] XposDisableFeaturesViewModel model)
        {
            // The model's flags already mean "disable" and go through unchanged. The response is
            // an empty Ok whatever the repository returns.
            var result = ApiRepository.ResolveXposFeatures(
                model.DisableCoordinateComputation, model.DisableRinex, model.DisableTransformation,
                model.DisableVirtualRinex, model.DisableQCIntegration, SessionToken);

            SetXposVisibility(result);

            return Ok();
        }

        private void SetXposVisibility(UpdateXposFeaturesResult result)
        {
            // If any of the four values is null, application visibility stays as it was. The QC
            // integration result is not part of this check.
            if (result.RinexChecked != null && result.ComputationChecked != null && result.TransformationChecked != null && result.VirtualRinexChecked != null)
            {
                var rinexEnabled = result.RinexChecked.Value;
                var computationEnabled = result.ComputationChecked.Value;
                var transformationEnabled = result.TransformationChecked.Value;
                var virtualRinexEnabled = result.VirtualRinexChecked.Value;
                Application.SetXposVisibility(rinexEnabled, computationEnabled, transformationEnabled, virtualRinexEnabled);
            }
        }
    }
}
