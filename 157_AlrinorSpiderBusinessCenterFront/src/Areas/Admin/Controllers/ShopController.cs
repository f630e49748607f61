/*
 * Admin-area shop actions: listing the packages published for the current distribution channel,
 * keeping a chosen package id in a cookie, showing one package's order page, subscribing to it,
 * and serving the terms-of-use PDF. OrderArticle and AddSubscription work as a pair.
 * AddSubscription rejects a bad region selection by storing a message in TempData["ErrorMessage"]
 * and redirecting to OrderArticle, which shows that message in a notification box. Service data
 * comes from ApiRepository, using the session token, user id and language supplied by the base
 * controller.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models;
using Alrinor.Spider.BusinessCenter.Core;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    [Authorize]
    public sealed class ShopController : SbcAdminControllerBase
    {
        /// <summary>
        /// GET method to get service packages.
        /// </summary>
        /// <returns>Index display view.</returns>
        [Authorize(Roles = "SupportViewer")]
        public ActionResult Index()
        {
            // retrieves the package information for all the customer package
            var customerPackage = ApiRepository.GetPublishedServicePackagesToShopForDC(SessionToken, DistributionChannelId, CurrentLanguage);

            // The mapped package list is materialized before it reaches the view.
            return View(ServicePackageFilterHelper.ToPackageViewModel(customerPackage).ToList());
        }

        /// <summary>
        /// Stores the package id in cookie.
        /// </summary>
        /// <param name="packageId">Package id.</param>
        [AllowAnonymous]
        [HttpPost]
        public void BuyNow(int? packageId)
        {
            // A null id sets no cookie; the action returns nothing in either case.
            if (packageId != null)
            {
                // Keeps the id for one month from now; HttpOnly keeps it out of reach of
                // client-side script.
                Response.Cookies.Append("selectedpackageId", packageId.ToString(), new CookieOptions()
                {
                    Expires = DateTimeOffset.Now.AddMonths(1),
                    HttpOnly = true
                });
            }
        }

        /// <summary>
        /// Get method to Order Article.
        /// </summary>
        /// <param name="id">Package id.</param>
        /// <returns>Return to the oder article view.</returns>
        public ActionResult OrderArticle([FromRoute] int id)
        {
            // Id 0 shows the order view with an empty article and both flags false, and makes no
            // service calls.
            if (id == 0)
            {
                return View("~/Views/Shop/OrderArticle.cshtml", new OrderViewModel
                {
                    IsAlreadySubscribed = false,
                    IsUnavailablePackage = false,
                    SelectedPackage = new Areas.User.Models.ArticleViewModel()
                });
            }
            else
            {
                // These defaults are what the view gets if the lookup below fails before assigning
                // them.
                var articleDetails = new ArticleViewModel();
                var packageNotAvailableForCustomer = false;
                bool isUserAlreadySubscribedForService = false;
                try
                {
                    // Get the requested service package details based on service package id
                    var requestedServicePackage = ApiRepository.GetServicePackage(id, SessionToken);
                    // Any existing subscription for this user and package marks the user as
                    // already subscribed.
                    var subscription = ApiRepository.GetSubscriptionByUserIdAndPackageId(SessionToken, CurrentUserId, requestedServicePackage.Id);
                    isUserAlreadySubscribedForService = subscription != null;

                    // A picture that is present is embedded as a base64 PNG data URI; without one
                    // the value is an empty string. Lifetime is translated into the current
                    // language.
                    articleDetails = new ArticleViewModel
                    {
                        ArticleId = requestedServicePackage.Id,
                        ArticleNumber = requestedServicePackage.ArticleNumber,
                        ArticleName = requestedServicePackage.Name,
                        Lifetime = requestedServicePackage.Lifetime.TranslateLifetime(Lang),
                        QuotaLimit = requestedServicePackage.QuotaLimit,                                                
                        Description = requestedServicePackage.Description,
                        Pricing = requestedServicePackage.Pricing,
                        ArticlePicture = requestedServicePackage.Picture != null ? "data:image/png;base64," + Convert.ToBase64String(requestedServicePackage.Picture) : string.Empty,
                        RegionsPerSubscription = requestedServicePackage.RegionsPerSubscription,
                        RestrictionType = requestedServicePackage.RestrictionType,
                        Regions = requestedServicePackage.Regions,                       
                        QuotaCode = requestedServicePackage.Quota?.Code,                       
                    };

                    // List of regions assigned for the package, if regions are not assigned then region list will be empty.
                    var assignedRegions = new List<Region>();

                    // Region geometry is fetched only when the package has regions, and the query
                    // is filtered to exactly those ids.
                    if (requestedServicePackage.Regions.Any())
                    {
                        assignedRegions.AddRange(ApiRepository.GetRegionsInMemory(
                            SessionToken,
                            new WcfQueryDetails
                            {
                                IdFilter = requestedServicePackage.Regions.Select(x => x.Id).ToArray()
                            }).Entries);
                    }

                    // Maps each region id to GeoJSON built from its WKB geography; ToDictionary
                    // throws on a repeated region id, and the dictionary is empty when there are
                    // no regions.
                    articleDetails.RegionGeography = assignedRegions.ToDictionary(c => c.Id, c => Frontend.Controllers.SbcControllerBase.GetGeoJsonFromWkbGeography(c.WcfGeography));
                }
                catch (SbcFaultException faultException)
                {
                    // Only a reason containing "wrong DC/dealer" marks the package unavailable.
                    // Any other fault is also caught, leaving the flags false and keeping whatever
                    // article details were set before it.
                    if (faultException.Reason.Contains("wrong DC/dealer"))
                    {
                        packageNotAvailableForCustomer = true;
                    }
                }

                // Shows the message that AddSubscription left before redirecting back here.
                if (TempData["ErrorMessage"] != null)
                {
                    NotificationBoxes.AddErrorMessage(this, Convert.ToString(TempData["ErrorMessage"]));
                }

                return View("~/Views/Shop/OrderArticle.cshtml", new OrderViewModel
                {
                    SelectedPackage = articleDetails,
                    IsAlreadySubscribed = isUserAlreadySubscribedForService,
                    IsUnavailablePackage = packageNotAvailableForCustomer
                });
            }
        }

        /// <summary>
        /// Add service package to the user's subscription.
        /// </summary>
        /// <param name="articleDetails">Service package details.</param>
        /// <returns>Returns redirect to edit individual user profile page with message.</returns>
        public ActionResult AddSubscription([FromForm] Areas.User.Models.SubscribedArticleViewModel articleDetails)
        {
            // An article id of 0 skips all processing and falls through to the final redirect.
            if (articleDetails.ArticleId != 0)
            {
                var currentUserId = CurrentUserId;
                var requestedArticleRegions = new Dictionary<int, int[]>();
                // The ids arrive as one comma-separated string, so "4,9" becomes [4, 9] under the
                // article id. A non-numeric or empty part makes Convert.ToInt32 throw.
                if (!string.IsNullOrEmpty(articleDetails.AssignedRegionIds))
                {
                    var assignedRegionsArray = new List<int>();
                    var assignedRegions = articleDetails.AssignedRegionIds.Split(',');
                    assignedRegionsArray.AddRange(assignedRegions.Select(id => Convert.ToInt32(id)));
                    requestedArticleRegions[articleDetails.ArticleId] = assignedRegionsArray.ToArray();

                    // Selecting more regions than the package allows, such as two ids with
                    // RegionsPerSubscription 1, sends the user back with an error.
                    if (articleDetails.RegionsPerSubscription < requestedArticleRegions[articleDetails.ArticleId].Length)
                    {
                        TempData["ErrorMessage"] = Lang.Raw("IDS_SUBSCRIPTIONS_REGIONS_SELECTION_ERROR_MESSAGE");
                        return this.RedirectToAction("OrderArticle", "Shop", new { Id = (articleDetails.ArticleId) });
                    }
                }
                else if (articleDetails.RestrictionType == ServicePackageRestrictionType.QuotaRestricted)
                {
                    // A quota-restricted package needs at least one region, so an empty selection
                    // is rejected in the same way.
                    TempData["ErrorMessage"] = Lang.Raw("IDS_SHOP_ERROR_SELECT_ANY_REGION");
                    return this.RedirectToAction("OrderArticle", "Shop", new { Id = (articleDetails.ArticleId) });
                }

                try
                {
                    // Only one article is requested and only the first returned subscription is
                    // used; an empty result falls through to the final redirect.
                    var subscriptionView = ApiRepository.CreateSubscriptionsFromShop(SessionToken, new[] { articleDetails.ArticleId }, currentUserId, requestedArticleRegions).FirstOrDefault();

                    if(subscriptionView != null)
                    {
                        // The new subscription id fills the localized text's placeholder; the text
                        // and the package id stay in TempData for the next request.
                        var confirmationMessage = string.Format(Lang.Raw("IDS_SHOP_SUBSCRIPTION_CONFIRMATION_MESSAGE"), subscriptionView.SubscriptionId);
                        TempData["confirmationMessage"] = confirmationMessage;
                        TempData["SubscribedPackageId"] = articleDetails.ArticleId;
                        return Redirect("~/Admin/IndividualUsers/MyProfile#usersubscriptions");
                    }
                }
                catch (SbcFaultException exception) when (exception.Code.Equals("NonUserPrivilegeEnterpriseSubscriptionException"))
                {
                    // Only this exact fault code is handled, and its message is shown on the order
                    // page; any other exception propagates.
                    TempData["ErrorMessage"] = exception.Message;
                    return this.RedirectToAction("OrderArticle", "Shop", new { Id = (articleDetails.ArticleId) });
                }
            }

            // Reached when the article id is 0 or the service returns no subscription, and the
            // user is sent back to the order page.
            return this.RedirectToAction("OrderArticle", "Shop", new { Id = (articleDetails.ArticleId) });
        }
        
        /// <summary>
        /// Get method to get tthe document to the view.
        /// </summary>
        /// <returns>Returns documents to the view pdf.</returns>
        public ActionResult ViewDocument()
        {
            var termsOfUseDocument = ApiRepository.GetDocumentByDocumentType(DocumentContentType.TermsOfUse);
            // Discards anything already buffered before the file or the text replaces it.
            Response.Clear();
            if (termsOfUseDocument != null)
            {
                var memoryStream = new System.IO.MemoryStream(termsOfUseDocument.Content);
                // Streams the stored bytes as a PDF; the file result disposes the stream once it
                // has been written.
                return this.File(memoryStream, "application/pdf");
            }

            // Without a document, a localized plain-text message is returned instead of a PDF.
            return this.Content(Lang.Raw("IDS_NO_TERMS_OF_USE_DOCUEMENT_NOT_FOUND"));
        }
    }
}
