/*
 * Handles the admin screens for service packages: a filtered and paged list, create, edit,
 * read-only view, bulk delete, and two AJAX checks. Each action passes the current SessionToken to
 * ApiRepository. Add and Edit follow the same sequence. They refill the ViewBag lookups, rebuild
 * the region choices with their GeoJSON, and normalize the picture, name and article number. They
 * then run ValidatePackageEntries, and only then clear the quota fields, save the package, and
 * push SmartRover certificates under a SmartNet license. Fault codes returned by the service
 * become localized model errors, so the form is shown again instead of the request failing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Frontend.Controllers;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using NetTopologySuite.Geometries;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    /// <summary>
    /// Every action accepts these roles, but Add, Edit and Delete also carry a MasterAdmin-only
    /// attribute. The other roles therefore reach only Index, List, View, MigrateDCCheckSP and
    /// ValidateSmartRoverCertificate.
    /// </summary>
    [Authorize(Roles = "MasterAdmin,SupportViewer,DistributionChannelAdministrator,DealerAdministrator,Operator")]
    public sealed class PackagesController : SbcAdminControllerBase
    {
        /// <summary>
        /// Hides the base Index. It only prepares the role and the distribution channel lookup that
        /// the grid page uses for filtering.
        /// </summary>
        public new ActionResult Index()
        {
            ViewBag.UserRole = Session.UserPrivileges;
            // The helper receives the localized label for the direct channel and is asked not to
            // put the direct entry first.
            ViewBag.DistributionChannelsDictionary = GetDistributionChannelsDictionary(Lang.Raw("IDS_DISTRIBUTION_CHANNEL_ONLY_DIRECT_LABEL"),
                                                                                       directFirst: false);

            return View("Index");
        }

        [HttpPost]
        public JsonResult List(DataTableParameters parameters)
        {
            // GetOptionalInt32 returns a nullable value, so a filter that was not sent can be told
            // apart from a sent zero in the checks below.
            var regionId = parameters.GetOptionalInt32("regionId");
            var includeServicePackageAll = parameters.GetBool("includeServicePackageAll");
            var distributionChannel = parameters.GetOptionalInt32("distributionChannelId");
            var onlyWithQuota = parameters.GetBool("onlyWithQuota");
            var isGroupSubscription = parameters.GetBool("isGroupSubscription");
            var selectedUserPrivilage = parameters.GetString("selectedUserPrivilage");

            var queryDetails = parameters.ToQueryDetails();
            // The quota-only and group-subscription flags are always handed to the helper, even
            // when they are false.
            ServicePackageFilterHelper.AddQuotaOnlyArticlesToQueryDetails(onlyWithQuota, queryDetails);
            ServicePackageFilterHelper.AddIsGroupSubscriptionToQueryDetails(isGroupSubscription, queryDetails);

            // The privilege filter is added only when the client sent one; a missing parameter
            // adds nothing.
            if (selectedUserPrivilage != null)
            {
                ServicePackageFilterHelper.AddSelectedUserPrivilegeToQueryDetails(selectedUserPrivilage, queryDetails);
            }

            if (regionId.HasValue)
            {
                ServicePackageFilterHelper.AddRegionIdToQueryDetails(regionId, queryDetails);
            }

            // The default "all" package entry is requested only when asked for, and then always
            // with true.
            if (includeServicePackageAll)
            {
                ServicePackageFilterHelper.AddDefaultServicePackageAll(true, queryDetails);
            }

            //det channel id overrules the regional id setting so we need to reset the filter string to prevent
            // the api from filtering all parameters
            if (parameters.SearchByType != null)
            {
                ServicePackageFilterHelper.AddDistributionChannelIdToQueryDetails(parameters.SearchByType.Value,
                                                                                  queryDetails);
                queryDetails.FilterString = string.Empty;
            }
            else if (distributionChannel.HasValue && distributionChannel.Value >= 0)
            {
                // A negative distributionChannelId, such as -1, adds no channel filter. Zero
                // passes the >= 0 check and is still applied as a real channel id.
                ServicePackageFilterHelper.AddDistributionChannelIdToQueryDetails(distributionChannel.Value,
                                                                                  queryDetails);
            }

            // Paging, sorting and the filters built above all travel in queryDetails. The result
            // carries this page's entries plus the total count.
            var packages = ApiRepository.GetServicePackages(SessionToken, queryDetails);

            // Serial numbers continue across pages. With SkipSize 20, the first row gets SNo 21
            // and the second gets 22. On the first page SkipSize is 0, so numbering starts at 1.
            var sn = 1;
            if (queryDetails.SkipSize > 0)
            {
                sn = queryDetails.SkipSize + 1;
            }

            // A null Description becomes an empty string, and Pricing goes through
            // Convert.ToString, which gives an empty string for null. The view therefore never
            // receives null text in these columns.
            var result = packages.Entries.Select((r, index) => new PackagesDataViewHelper
            {
                SNo = sn + index,
                Id = r.Id,
                Name = r.Name,
                ArticleNumber = r.ArticleNumber,
                Status = (int)r.Status,
                Description = r.Description ?? string.Empty,
                Lifetime = r.Lifetime.TranslateLifetime(Lang),
                Pricing = Convert.ToString(r.Pricing),
                PQuota = r.Quota,
                QuotaLimit = r.QuotaLimit,
                RestrictionType = r.RestrictionType,
                IsEnterprise = r.IsEnterprise
            });
            // NumberOfRecords is the total across all pages, not the number of entries in items,
            // so the grid can compute its page count.
            return Json(new { result = "OK", items = result, NumberOfRecords = packages.TotalCount });
        }

        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Add()
        {
            // These three lookups fill the status, subscription period and subscription type
            // selects on the create form.
            ViewBag.PackagesStatusDictionary = GetPackagesStatusDictionary();
            ViewBag.PackagesSubscriptionPeriodDictionary = GetPackagesSubscriptionPeriodDictionary();
            ViewBag.SubscriptionTypeDictionary = GetPackageSubscriptionTypeDictionary();

            // The regions are fetched once, then used both for the checkbox list and for the
            // GeoJSON map data.
            var allRegions = ApiRepository.GetRegionsWithPolygons(SessionToken);
            // Starts with no region checked, one region per subscription, AllowAll restriction and
            // lifetime key 5 (the year entry in the period lookup). AssignedDistributionChannelIds
            // is a one-element array holding 0. QuotaLimit is 1, which satisfies the QuotaLimit >=
            // 1 rule if a quota code is later chosen.
            var model = (new ServicePackageCreateViewModel
            {
                AllRegions = allRegions.Select(x => Tuple.Create(false, x)),
                RegionGeography = allRegions.ToDictionary(
                    c => c.Id,
                    c => GetGeoJsonFromWkbGeography(c.WcfGeography)),
                RegionsPerSubscription = 1,
                RestrictionType = ServicePackageRestrictionType.AllowAll,
                Lifetime = 5,
                AssignedDistributionChannelIds = new int[1],
                QuotaLimit = 1,
            });

            return View(model);
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Add([FromForm] ServicePackageCreateViewModel model, [FromForm] IFormFile picture,
            [FromForm] string imageHidden)
        {
            // The lookups are filled again because every failure path below redisplays the same
            // view rather than redirecting.
            ViewBag.PackagesStatusDictionary = GetPackagesStatusDictionary();
            ViewBag.PackagesSubscriptionPeriodDictionary = GetPackagesSubscriptionPeriodDictionary();
            ViewBag.SubscriptionTypeDictionary = GetPackageSubscriptionTypeDictionary();

            var allRegions = ApiRepository.GetRegionsWithPolygons(SessionToken);
            // For restricted packages, regions listed in AssignedRegionIds stay checked when the
            // form is shown again. For AllowAll, every region is unchecked and
            // RegionsPerSubscription is forced to 0. Both branches build the same geography map.
            if (model.RestrictionType != ServicePackageRestrictionType.AllowAll)
            {
                model.AllRegions = allRegions.Select(x =>
                    Tuple.Create(model.AssignedRegionIds.Contains(x.Id), x));
                model.RegionGeography = allRegions.ToDictionary(
                    c => c.Id,
                    c => GetGeoJsonFromWkbGeography(c.WcfGeography));
            }
            else
            {
                model.RegionsPerSubscription = 0;
                model.AllRegions = allRegions.Select(x => Tuple.Create(false, x));
                model.RegionGeography = allRegions.ToDictionary(
                    c => c.Id,
                    c => GetGeoJsonFromWkbGeography(c.WcfGeography));
            }

            // A non-empty uploaded file takes priority. Otherwise the picture is rebuilt from the
            // imageHidden form value through GetImage.
            model.Picture = picture != null && picture.Length > 0 ? picture.GetImageBytes(true) : imageHidden.GetImage();
            // Trimming is skipped only for null or empty values. A name of three spaces is trimmed
            // to "", which then fails the required-name check in ValidatePackageEntries.
            model.Name = string.IsNullOrEmpty(model.Name) ? model.Name : model.Name.Trim();
            model.ArticleNumber = string.IsNullOrEmpty(model.ArticleNumber)
                ? model.ArticleNumber
                : model.ArticleNumber.Trim();

            // Validation runs before the quota fields are cleared below. For QuotaCode.Invalid, the
            // QuotaLimit rule in ValidatePackageEntries is skipped, so clearing it afterwards
            // cannot trip validation.
            ValidatePackageEntries(ModelState, model, picture);
            if (ModelState.IsValid)
            {
                try
                {
                    // With no quota code, the limit, aggregation and overrun flags are zeroed
                    // before ToDto, so no quota settings reach the service.
                    if (model.QuotaCode == QuotaCode.Invalid)
                    {
                        model.QuotaLimit = 0;
                        model.EnableQuotaAggregation = false;
                        model.QuotaOverRun = false;
                    }

                    // The new package id is needed for the certificate update that follows.
                    var id = ApiRepository.AddServicePackage(model.ToDto(), SessionToken);

                    // Certificates are sent only under a SmartNet license. The list is built even
                    // when none were posted, so an empty list is sent in that case.
                    if (Application.IsSmartNetLicense)
                    {
                        var certificates = new List<byte[]>();
                        if (model.SmartRoverCertificates != null)
                        {
                            // Each posted certificate is base64 text decoded to bytes. Malformed
                            // text throws FormatException, which the general catch below turns
                            // into a model error.
                            certificates.AddRange(model.SmartRoverCertificates.Select(Convert.FromBase64String));
                        }

                        // The package is already stored at this point. On failure the form is
                        // redisplayed on the smartRovers tab with an error notification instead of
                        // redirecting.
                        if (!ApiRepository.UpdateSmartRovers(id, certificates, SessionToken))
                        {
                            NotificationBoxes.AddErrorMessage(this, Lang.Raw("IDS_PACKAGES_SAVE_SMARTROVER_ERROR"));
                            HttpContext.SetCurrentTab("smartRovers");
                            return View(model);
                        }
                    }

                    NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));

                    // Any of the four save-and-close buttons returns to the package list. Any
                    // other submit redirects to a fresh, empty create form.
                    if (Request.Form.ContainsKey("SaveAndCloseDetailsTab") ||
                        Request.Form.ContainsKey("SaveAndCloseProductsTab") ||
                        Request.Form.ContainsKey("SaveAndCloseDistributionChannelsTab") ||
                        Request.Form.ContainsKey("SaveAndCloseSubscriptionsTab"))
                    {
                        return RedirectToAction("Index", "Packages");
                    }

                    return RedirectToAction("Add");
                }
                catch (SbcFaultException fce) when (fce.Code.Equals("CanSelectBothOverrunAndAggregate") &&
                                                    model.QuotaCode == QuotaCode.Transferable)
                {
                    ModelState.AddModelError("",
                        Lang.Raw("IDS_PACKAGES_ERROR_SELECTING_IGNORE_QUOTAOVERRUN_AND_TRANSFERQUOTA"));
                }
                catch (SbcFaultException fce) when (fce.Code.Equals("ArticleMustHaveSomeSalesOrgAssigned"))
                {
                    ModelState.AddModelError("", Lang.Raw("IDS_PACKAGES_ERROR_NO_SALESORGASSIGNED"));
                }
                catch (SbcFaultException fce) when (fce.Code.Equals("NoXposProduct"))
                {
                    ModelState.AddModelError("", Lang.Raw("IDS_PACKAGES_ERROR_NO_XPOS_PRODUCT_ASSIGNED"));
                }
                catch (SbcFaultException fce) when (fce.Code.Equals("NoRTKProduct"))
                {
                    ModelState.AddModelError("", Lang.Raw("IDS_PACKAGES_ERROR_NO_RTK_PRODUCT_ASSIGNED"));
                }
                catch (SbcFaultException fce) when (fce.Code.Equals("ConsumtionLimitCanNotBeZero"))
                {
                    ModelState.AddModelError("",
                        Lang.Raw("IDS_PACKAGES_ERROR_CONSUMPTION_LIMIT_CANNOT_BE_ZERO"));
                }
                catch (Exception e)
                {
                    ModelState.AddModelError("", e.Message);
                }
            }

            // This is reached only when nothing was saved, so any certificate edits made on the
            // form are reported as discarded.
            if (model.SmartRoverCertificatesChanged)
            {
                ModelState.AddModelError("", Lang.Raw("IDS_PACKAGES_ERROR_SMARTROVERS_DISCARDED"));
            }

            return View(model);
        }

        [HttpGet]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Edit([FromRoute] int id, [FromQuery] string fromPage = null)
        {
            // Edit uses PackageStatusDictionary and LifetimeDictionary as its ViewBag names,
            // unlike the names Add uses for the same lookups.
            ViewBag.PackageStatusDictionary = GetPackagesStatusDictionary();
            ViewBag.SubscriptionTypeDictionary = GetPackageSubscriptionTypeDictionary();
            ViewBag.LifetimeDictionary = GetPackagesSubscriptionPeriodDictionary();
            ViewBag.NavigateTo = fromPage;

            var package = ApiRepository.GetServicePackage(id, SessionToken);
            // Outside RestrictToSelectedRegions, the form is shown with 1 region per subscription,
            // whatever value is stored.
            if (package.RestrictionType != ServicePackageRestrictionType.RestrictToSelectedRegions)
            {
                package.RegionsPerSubscription = 1;
            }

            // Whether the package already has subscriptions is given to the view through the
            // ViewBag.
            ViewBag.HasAnySubscription = ApiRepository.PackageHasAnySubscription(package.Id, SessionToken);

            // A package with no quota gets QuotaLimit 1, so the form starts at a value the
            // QuotaLimit >= 1 rule accepts.
            if (package.Quota == null) package.QuotaLimit = 1;

            // Each region is paired with true when the package already lists a region with the
            // same id; this drives the checked state.
            var model = ServicePackageEditViewModel.FromDto(package,
                ApiRepository.GetRegionsWithPolygons(SessionToken).Select(x =>
                    Tuple.Create(package.Regions.Any(y => y.Id == x.Id), x)));
            // The GeoJSON map is keyed by region id, built from the same region list as the
            // checkbox pairs.
            model.RegionGeography = model.AllRegions.Select(x => x.Item2).ToDictionary(
                c => c.Id,
                c => GetGeoJsonFromWkbGeography(c.WcfGeography));

            return View(model);
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Edit([FromRoute] int id, [FromForm] ServicePackageEditViewModel model,
            [FromForm] IFormFile picture,
            [FromForm] string imageHidden, [FromForm] string fromPage = null)
        {
            ViewBag.PackageStatusDictionary = GetPackagesStatusDictionary();
            ViewBag.SubscriptionTypeDictionary = GetPackageSubscriptionTypeDictionary();
            ViewBag.LifetimeDictionary = GetPackagesSubscriptionPeriodDictionary();
            ViewBag.HasAnySubscription = ApiRepository.PackageHasAnySubscription(model.Id, SessionToken);
            ViewBag.NavigateTo = fromPage;
            // The route id replaces any Id posted in the form. The save and the uniqueness checks
            // in ValidatePackageEntries both use this id.
            model.Id = id;
            model.Picture = picture != null && picture.Length > 0 ? picture.GetImageBytes(true) : imageHidden.GetImage();
            model.Name = string.IsNullOrEmpty(model.Name) ? model.Name : model.Name.Trim();
            model.ArticleNumber = string.IsNullOrEmpty(model.ArticleNumber)
                ? model.ArticleNumber
                : model.ArticleNumber.Trim();
            // Region choices are rebuilt exactly as in Add, so a redisplayed form keeps the
            // regions the user had checked.
            var allRegions = ApiRepository.GetRegionsWithPolygons(SessionToken);
            if (model.RestrictionType != ServicePackageRestrictionType.AllowAll)
            {
                model.AllRegions = allRegions.Select(x =>
                    Tuple.Create(model.AssignedRegionIds.Contains(x.Id), x));
                model.RegionGeography = allRegions.ToDictionary(
                    c => c.Id,
                    c => GetGeoJsonFromWkbGeography(c.WcfGeography));
            }
            else
            {
                model.RegionsPerSubscription = 0;
                model.AllRegions = allRegions.Select(x => Tuple.Create(false, x));
                model.RegionGeography = allRegions.ToDictionary(
                    c => c.Id,
                    c => GetGeoJsonFromWkbGeography(c.WcfGeography));
            }

            // Set to true only after both the modify call and any certificate update have
            // succeeded.
            var savingFlag = false;

            ValidatePackageEntries(ModelState, model, picture);
            if (ModelState.IsValid)
            {
                try
                {
                    // Same clearing as in Add: without a quota code, no quota limit or flags are
                    // sent.
                    if (model.QuotaCode == QuotaCode.Invalid)
                    {
                        model.QuotaLimit = 0;
                        model.EnableQuotaAggregation = false;
                        model.QuotaOverRun = false;
                    }

                    ApiRepository.ModifyServicePackage(model.ToDto(), SessionToken);

                    if (Application.IsSmartNetLicense)
                    {
                        var certificates = new List<byte[]>();
                        if (model.SmartRoverCertificates != null)
                        {
                            certificates.AddRange(model.SmartRoverCertificates.Select(Convert.FromBase64String));
                        }

                        // The package changes are already saved when this runs. A failed
                        // certificate update still reopens the form on the smartRovers tab.
                        if (!ApiRepository.UpdateSmartRovers(model.Id, certificates, SessionToken))
                        {
                            NotificationBoxes.AddErrorMessage(this, Lang.Raw("IDS_PACKAGES_SAVE_SMARTROVER_ERROR"));
                            HttpContext.SetCurrentTab("smartRovers");
                            return View(model);
                        }
                    }

                    NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));
                    savingFlag = true;

                    if (Request.Form.ContainsKey("SaveAndCloseDetailsTab") ||
                        Request.Form.ContainsKey("SaveAndCloseProductsTab") ||
                        Request.Form.ContainsKey("SaveAndCloseDistributionChannelsTab") ||
                        Request.Form.ContainsKey("SaveAndCloseSubscriptionsTab"))
                    {
                        // When the edit was opened from the log page (the comparison ignores
                        // case), save-and-close returns there; otherwise it returns to the package
                        // list.
                        return "Log".Equals(fromPage, StringComparison.OrdinalIgnoreCase)
                            ? RedirectToAction("Index", "Log")
                            : RedirectToAction("Index", "Packages");
                    }

                    // A plain save reloads the edit page for the same package.
                    return RedirectToAction("Edit", new { id = model.Id });
                }
                catch (SbcFaultException fce) when (fce.Code == "CannotUnassignSubscriptionExists")
                {
                    ModelState.AddModelError("", Lang.Raw("IDS_ARTICLE_CANT_UNASSIGN_SALESORG_SUBSCRIPTION_EXISTS"));
                }
                catch (SbcFaultException fce) when (fce.Code.Equals("ArticleMustHaveSomeSalesOrgAssigned"))
                {
                    ModelState.AddModelError("", Lang.Raw("IDS_PACKAGES_ERROR_NO_SALESORGASSIGNED"));
                }
                catch (SbcFaultException fce) when (fce.Code.Equals("CannotChangeIsEnterprise"))
                {
                    ModelState.AddModelError("", Lang.Raw("IDS_PACKAGE_ERROR_CANT_CHANGE_SUBSCRIPTIONTYPE"));
                }
                catch (SbcFaultException fce) when (fce.Code.Equals("NoXposProduct"))
                {
                    ModelState.AddModelError("", Lang.Raw("IDS_PACKAGES_ERROR_NO_XPOS_PRODUCT_ASSIGNED"));
                }
                catch (SbcFaultException fce) when (fce.Code.Equals("NoRTKProduct"))
                {
                    ModelState.AddModelError("", Lang.Raw("IDS_PACKAGES_ERROR_NO_RTK_PRODUCT_ASSIGNED"));
                }
                catch (SbcFaultException fce) when (fce.Code.Equals("ConsumtionLimitCanNotBeZero"))
                {
                    ModelState.AddModelError("",
                        Lang.Raw("IDS_PACKAGES_ERROR_CONSUMPTION_LIMIT_CANNOT_BE_ZERO"));
                }
                catch (SbcFaultException fce) when (fce.Code.Equals("CannotChangeRegionList"))
                {
                    // The fault's Detail is cast to a map of string arrays and placed on the model
                    // for the view to show. No ModelState error is added for this code.
                    model.ChangeRegionListValidationError =
                        (Dictionary<string, string[]>)fce.Detail;
                }
                catch (Exception e)
                {
                    ModelState.AddModelError("", e.Message);
                }
            }

            // Warns that certificate edits were not stored, unless the save completed.
            if (model.SmartRoverCertificatesChanged && !savingFlag)
            {
                ModelState.AddModelError("", Lang.Raw("IDS_PACKAGES_ERROR_SMARTROVERS_DISCARDED"));
            }

            return View(model);
        }

        [HttpGet]
        public ActionResult View([FromRoute] int id, [FromQuery] string fromPage = null)
        {
            // The role is stored for the view, which may use it to decide what to show on the
            // read-only page.
            var role = Session.UserPrivileges;
            // Unlike GetPackagesStatusDictionary, this lookup also has key 4 for the "all" status
            // label.
            ViewBag.PackagesStatusDictionary = new Dictionary<int, string>
            {
                {4, Lang.Raw("IDS_PACKAGE_STATUS_ALL")},
                {1, Lang.Raw("IDS_PACKAGE_STATUS_ACTIVE_AND_PUBLISHED")},
                {2, Lang.Raw("IDS_PACKAGE_STATUS_ACTIVE")},
                {3, Lang.Raw("IDS_PACKAGE_STATUS_PENDING")}
            };
            ViewBag.NavigateTo = fromPage;
            ViewBag.PackagesSubscriptionPeriodDictionary = GetPackagesSubscriptionPeriodDictionary();
            ViewBag.SubscriptionTypeDictionary = GetPackageSubscriptionTypeDictionary();
            ViewBag.UserRole = role;
            var package = ApiRepository.GetServicePackage(id, SessionToken);
            // A missing package produces a 404 with a plain text body instead of rendering the
            // view.
            if (package == null)
            {
                return NotFound("cannot find given package");
            }

            // The region pairs are materialized into an array before being handed to the view
            // model.
            var model = ServicePackageViewModel.FromDto(package,
                ApiRepository.GetRegionsWithPolygons(SessionToken).Select(x =>
                    Tuple.Create(package.Regions.Any(y => y.Id == x.Id), x)).ToArray());
            model.RegionGeography = model.AllRegions.Select(x => x.Item2).ToDictionary(
                c => c.Id,
                c => GetGeoJsonFromWkbGeography(c.WcfGeography));
            // Passes the view name explicitly, so the "View" template is rendered with the
            // read-only model.
            return View(viewName: "View", model);
        }

        [Authorize(Roles = "MasterAdmin")]
        public JsonResult Delete([FromBody] int[] ids)
        {
            // Maps each failed id to an error text. The loop continues after a failure, so one bad
            // id does not stop the remaining deletions.
            var deleteErrors = new Dictionary<string, string>();
            var itemsDeleted = 0;
            foreach (var id in ids)
            {
                try
                {
                    ApiRepository.DeleteServicePackage(id, SessionToken);
                    itemsDeleted += 1;
                }
                catch (SbcFaultException fce)
                {
                    // The key is the id formatted with the invariant culture. The fault message is
                    // kept only for CannotDeleteServicePackage; any other fault code records an
                    // empty string.
                    deleteErrors.Add(id.ToString(CultureInfo.InvariantCulture),
                        fce.Code.Equals("CannotDeleteServicePackage") ? fce.Message : "");
                }
            }

            // result is "OK" only when every id was deleted. For three ids with one failure,
            // deleted is 2, result is "", and Error holds one entry.
            return Json(new { result = deleteErrors.Any() ? "" : "OK", Error = deleteErrors, deleted = itemsDeleted });
        }

        [HttpPost]
        public ActionResult MigrateDCCheckSP([FromBody] MigrateDistributionChannelCheckServicePackagesViewModel model)
        {
            // A null or empty reply means no problems were found for these packages in the target
            // channel, and an empty JSON object is returned.
            string errMessage = ApiRepository.CheckPackagesInDc(SessionToken, model.Packages, model.DcId);

            if (string.IsNullOrEmpty(errMessage))
            {
                return Json(new object());
            }
            else
            {
                // The reply is split at its first comma into at most two parts. For example,
                // "a,b,c" gives errorData "a" and errorMessageType "b,c".
                var array = errMessage.Split(new string[1] { "," }, 2, StringSplitOptions.RemoveEmptyEntries);
                return Json(new { errorMessageType = array[1], errorData = array[0] });
            }
        }

        [HttpPost]
        public JsonResult ValidateSmartRoverCertificate(IFormFile certificateFile)
        {
            SmartRoverCertificateValidationResultDto validationResult;

            // Any failure, whether reading the upload or calling the service, produces a NotValid
            // result instead of an error response.
            try
            {
                var fileContent = certificateFile.FileToBytes();
                validationResult = ApiRepository.ValidateSmartRoverCertificate(fileContent, SessionToken);
            }
            catch
            {
                validationResult = new SmartRoverCertificateValidationResultDto
                {
                    ValidationResult = SmartRoverCertificateValidationResultType.NotValid
                };
            }

            // result is always "OK", so the client must inspect validationResult to learn whether
            // the certificate was accepted.
            return Json(new { result = "OK", validationResult = validationResult });
        }

        /// <summary>
        /// Keys 1 to 3 are the statuses offered on the create and edit forms. The View action
        /// builds its own copy that also includes key 4.
        /// </summary>
        private Dictionary<int, string> GetPackagesStatusDictionary()
        {
            return new Dictionary<int, string>
            {
                {1, Lang.Raw("IDS_PACKAGE_STATUS_ACTIVE_AND_PUBLISHED")},
                {2, Lang.Raw("IDS_PACKAGE_STATUS_ACTIVE")},
                {3, Lang.Raw("IDS_PACKAGE_STATUS_PENDING")}
            };
        }

        /// <summary>
        /// Key 1 is always present. Key 2 is added only when the application runs under a SmartNet
        /// license, so the form offers that subscription type only in that case.
        /// </summary>
        private IDictionary<byte, string> GetPackageSubscriptionTypeDictionary()
        {
            var packageTypeDictionary = new Dictionary<byte, string> { { 1, Lang.Raw("IDS_PACKAGE_SUBSCRIPTIONTYPE_IS") } };

            if (Application.IsSmartNetLicense)
            {
                packageTypeDictionary[2] = Lang.Raw("IDS_PACKAGE_SUBSCRIPTIONTYPE_ES");
            }

            return packageTypeDictionary;
        }

        /// <summary>
        /// Keys are stored lifetime codes, not counts of months. For example, 9 is the fourteen-day
        /// label, 10 the five-year label and 8 unlimited, so no duration can be derived from a
        /// key's value or order.
        /// </summary>
        private Dictionary<int, string> GetPackagesSubscriptionPeriodDictionary()
        {
            return new Dictionary<int, string>
            {
                {0, Lang.Raw("IDS_LIFETIME_TRIAL")},
                {9, Lang.Raw("IDS_LIFETIME_14DAYS")},
                {1, Lang.Raw("IDS_LIFETIME_MONTH")},
                {2, Lang.Raw("IDS_LIFETIME_3MONTH")},
                {3, Lang.Raw("IDS_LIFETIME_6MONTH")},
                {4, Lang.Raw("IDS_LIFETIME_9MONTH")},
                {5, Lang.Raw("IDS_LIFETIME_YEAR")},
                {6, Lang.Raw("IDS_LIFETIME_2YEARS")},
                {7, Lang.Raw("IDS_LIFETIME_3YEARS")},
                {10, Lang.Raw("IDS_LIFETIME_5YEARS")},
                {8, Lang.Raw("IDS_LIFETIME_UNLIMITED")}
            };
        }

        /// <summary>
        /// Shared by Add and Edit through the common base model type. It collects every error it
        /// finds instead of stopping at the first one, and calls the service for uniqueness checks
        /// only once the basic format checks pass.
        /// </summary>
        private void ValidatePackageEntries(ModelStateDictionary modelErrors,
            ServicePackageModifyViewModel packageToValidate, IFormFile picture)
        {
            // The name checks form one chain: empty, longer than 50 characters, containing a
            // double quote, and only after those the uniqueness check. At most one name error is
            // recorded.
            if (string.IsNullOrEmpty(packageToValidate.Name))
            {
                modelErrors.AddModelError(nameof(packageToValidate.Name),
                    Lang.Raw("IDS_PACKAGES_ERROR_PACKAGENAME_IS_REQUIRED"));
            }
            else if (!string.IsNullOrEmpty(packageToValidate.Name) && packageToValidate.Name.Length > 50)
            {
                modelErrors.AddModelError(nameof(packageToValidate.Name),
                    Lang.Raw("IDS_PACKAGES_ERROR_PACKAGENAME_LENGTH_EXCEEDED"));
            }
            else if (packageToValidate.Name.Contains("\""))
            {
                modelErrors.AddModelError(nameof(packageToValidate.Name),
                    Lang.Raw("IDS_ERROR_USER_NAME_DOUBLE_QUOTES_ERROR"));
            }
            else
            {
                // The uniqueness lookup is by exact name. A null result means no other package
                // uses the name.
                var existingDefinitionWithSameName =
                    ApiRepository.GetServicePackageByName(packageToValidate.Name, SessionToken);
                var isExistingDefinitionValid = false;

                if (existingDefinitionWithSameName == null)
                {
                    isExistingDefinitionValid = true;
                }
                else
                {
                    // A package with the same name is accepted only when it is the one being
                    // edited. For a create model, any match is an error.
                    if (packageToValidate is ServicePackageEditViewModel editModel)
                    {
                        if (existingDefinitionWithSameName.Id == editModel.Id)
                        {
                            isExistingDefinitionValid = true;
                        }
                    }
                }

                if (!isExistingDefinitionValid)
                {
                    ModelState.AddModelError(nameof(packageToValidate.Name),
                        string.Format(Lang.Raw("IDS_ERROR_PACKAGE_NAME_MUST_BE_UNIQUE"), packageToValidate.Name));
                }
            }

            // The format check runs only when a file with a name was uploaded. The size check is
            // an else branch, so it is skipped when the format check fails. A picture restored
            // from imageHidden is still size-checked.
            if (picture != null && !string.IsNullOrEmpty(picture.FileName) &&
                !UsersUtility.IsImage(picture.ContentType))
            {
                modelErrors.AddModelError(nameof(packageToValidate.Picture),
                    Lang.Raw("IDS_USER_PROFILE_ERROR_PICTURE_INVALID_FORMAT"));
            }
            else if (packageToValidate.Picture != null &&
                     packageToValidate.Picture.Length > 52428800)
            {
                // The same byte limit that the check uses is passed into the message, so the two
                // cannot disagree.
                modelErrors.AddModelError(nameof(packageToValidate.Picture),
                    string.Format(Lang.Raw("IDS_PICTURE_TOO_BIG_ERROR"), 52428800));
            }

            // The article number is optional; an empty value skips both the length check and the
            // uniqueness check. A value longer than 20 characters is rejected before any service
            // lookup is made.
            if (!string.IsNullOrEmpty(packageToValidate.ArticleNumber))
            {
                if (packageToValidate.ArticleNumber.Length > 20)
                {
                    modelErrors.AddModelError(nameof(packageToValidate.ArticleNumber),
                        string.Format(Lang.Raw("IDS_PACKAGES_ERROR_ARTICLENUMBER_LENGTH_EXCEEDED")));
                }
                else
                {
                    var existingDefinitionWithSameName =
                        ApiRepository.GetServicePackageByArticleNumber(packageToValidate.ArticleNumber, SessionToken);
                    var isExistingDefinitionValid = false;

                    if (existingDefinitionWithSameName == null)
                    {
                        isExistingDefinitionValid = true;
                    }
                    else
                    {
                        // As with names, a matching article number is accepted only when it
                        // belongs to the package being edited.
                        if (packageToValidate is ServicePackageEditViewModel editModel)
                        {
                            if (existingDefinitionWithSameName.Id == editModel.Id)
                            {
                                isExistingDefinitionValid = true;
                            }
                        }
                    }

                    if (!isExistingDefinitionValid)
                    {
                        ModelState.AddModelError(nameof(packageToValidate.ArticleNumber),
                            string.Format(Lang.Raw("IDS_ERROR_ARTICLENUMBER_MUST_BE_UNIQUE"),
                                packageToValidate.ArticleNumber));
                    }
                }
            }

            // Description may be at most 600 characters and pricing at most 30. Null or empty
            // values pass both checks.
            if (!string.IsNullOrEmpty(packageToValidate.Description) && packageToValidate.Description.Length > 600)
            {
                modelErrors.AddModelError(nameof(packageToValidate.Description),
                    Lang.Raw("IDS_PACKAGES_ERROR_DESCRIPTION_LENGTH_EXCEEDED"));
            }

            if (!string.IsNullOrEmpty(packageToValidate.Pricing) && packageToValidate.Pricing.Length > 30)
            {
                modelErrors.AddModelError(nameof(packageToValidate.Pricing),
                    Lang.Raw("IDS_PACKAGES_ERROR_PRICING_LENGTH_EXCEEDED"));
            }

            // QuotaLimit must be at least 1 whenever a quota code other than Invalid is selected.
            if (packageToValidate.QuotaCode != QuotaCode.Invalid)
            {
                if (packageToValidate.QuotaLimit < 1)
                {
                    modelErrors.AddModelError(nameof(packageToValidate.QuotaLimit),
                        Lang.Raw("IDS_PACKAGES_ERROR_QUOTALIMIT_RANGE_ERR"));
                }
            }

            // The "is < 0" pattern is false for null, so a missing MaxConsumers passes and only a
            // negative value fails.
            if (packageToValidate.MaxConsumers is < 0)
            {
                modelErrors.AddModelError(nameof(packageToValidate.MaxConsumers),
                    Lang.Raw("IDS_PACKAGES_ERROR_MAXCONSUMERS_RANGE_ERR"));
            }

            // The simultaneous limit must lie between 0 and MaxConsumers. For example,
            // MaxConsumers 5 with 6 fails. When MaxConsumers is null, the upper comparison is
            // false and only a negative value fails. When MaxConsumers is set but this limit is
            // missing, that is an error too.
            if (packageToValidate.MaxSimultaneousConsumerConnections.HasValue)
            {
                if (packageToValidate.MaxSimultaneousConsumerConnections < 0 ||
                    packageToValidate.MaxSimultaneousConsumerConnections > packageToValidate.MaxConsumers)
                {
                    modelErrors.AddModelError(nameof(packageToValidate.MaxSimultaneousConsumerConnections),
                        Lang.Raw("IDS_PACKAGES_ERROR_SIMULTANEOUSLYCONSUMERSLIMIT_RANGE_ERR"));
                }
            }
            else if (packageToValidate.MaxConsumers.HasValue)
            {
                modelErrors.AddModelError(nameof(packageToValidate.MaxSimultaneousConsumerConnections),
                    Lang.Raw("IDS_PACKAGES_ERROR_SIMULTANEOUSLYCONSUMERSLIMIT_RANGE_ERR"));
            }

            // A null product list is replaced on the model itself, so ToDto later receives an
            // empty array rather than null. At least one product is required, and that error is
            // keyed "Members".
            packageToValidate.AssignedProductIds ??= Array.Empty<int>();
            if (!packageToValidate.AssignedProductIds.Any())
            {
                modelErrors.AddModelError("Members",
                    Lang.Raw("IDS_PACKAGES_ERROR_MEMBERS_EMPTY"));
            }

            // Catches the overrun-plus-aggregation combination for Transferable quotas before
            // saving, using the same message as the matching service fault in Add.
            if (packageToValidate.QuotaOverRun && packageToValidate.EnableQuotaAggregation &&
                packageToValidate.QuotaCode == QuotaCode.Transferable)
            {
                modelErrors.AddModelError("",
                    Lang.Raw("IDS_PACKAGES_ERROR_SELECTING_IGNORE_QUOTAOVERRUN_AND_TRANSFERQUOTA"));
            }

            // Only RestrictToSelectedRegions has region rules. RegionsPerSubscription must be
            // above 0 and not below the number of assigned regions. For example, 3 assigned
            // regions with RegionsPerSubscription 2 fails, while 2 regions with 3 passes.
            switch (packageToValidate.RestrictionType)
            {
                case ServicePackageRestrictionType.RestrictToSelectedRegions:
                    if (packageToValidate.RegionsPerSubscription <= 0)
                    {
                        modelErrors.AddModelError(nameof(packageToValidate.RegionsPerSubscription),
                            Lang.Raw("IDS_PACKAGES_ERROR_REGIONS_PER_SUBSCRIPTION_GREATER_THAN_ZERO"));
                    }
                    else if (packageToValidate.RegionsPerSubscription < packageToValidate.AssignedRegionIds.Length)
                    {
                        modelErrors.AddModelError(nameof(packageToValidate.RegionsPerSubscription),
                            Lang.Raw("IDS_PACKAGES_ERROR_REGIONS_PER_SUBSCRIPTION"));
                    }

                    break;
            }
        }
    }
}
