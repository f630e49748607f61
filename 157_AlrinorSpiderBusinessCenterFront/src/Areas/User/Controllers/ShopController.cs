/*
 * Lets a user browse the service packages for their distribution channel, view one package and
 * subscribe to it. AddSubscription checks the chosen regions against the package; on failure it
 * redirects to OrderArticle with an error stored in TempData, which OrderArticle shows on its next
 * render. OrderArticle assembles the package details, region shapes and subscription state for the
 * order page, and treats a wrong-channel fault as an unavailable package. ReadTermsOfUse serves
 * the terms document as a PDF.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.User.Controllers
{
   [Authorize(Roles = "User")]
   public sealed class ShopController : SbcUserControllerBase
   {
      #region actions

      public ActionResult Index()
      {
         var items = ApiRepository.GetPublishedServicePackagesToShopForDC(SessionToken, DistributionChannelId, CurrentLanguage).ToList();
         return View(items.ToPackageViewModel().ToList());
      }

      [HttpPost]
      public ActionResult AddSubscription([FromForm] SubscribedArticleViewModel articleDetails)
      {
         // An ArticleId of 0 means nothing was chosen; it ends in the redirect at the bottom.
         if (articleDetails.ArticleId != default(int))
         {
            var userId = this.CurrentUserId;
            var package = ApiRepository.GetServicePackage(articleDetails.ArticleId, SessionToken);
            var articles = new Dictionary<int, int[]>();
            if (!string.IsNullOrEmpty(articleDetails.AssignedRegionIds))
            {
               List<int> regionIds = new List<int>();
               // Each comma-separated entry must be an integer, because Convert.ToInt32 throws on
               // text or on an empty entry, so "3,,7" fails.
               var assRegionIds = articleDetails.AssignedRegionIds.Split(',');
               regionIds.AddRange(assRegionIds.Select(id => Convert.ToInt32(id)));
               articles[articleDetails.ArticleId] = regionIds.ToArray();
               // Example: a package allowing 2 regions with ids "4,9,12" has 3 entries and is
               // rejected; 2 or fewer entries pass.
               if (package.RegionsPerSubscription < articles[articleDetails.ArticleId].Length)
               {
                  TempData["ErrorMessage"] = Lang.Raw("IDS_SUBSCRIPTIONS_REGIONS_SELECTION_ERROR_MESSAGE");
                  return RedirectToAction("OrderArticle", "Shop", new { id = articleDetails.ArticleId });
               }
            }
            else
            {
               // Without region ids, only custom-region packages are refused; other packages
               // continue with an empty region map.
               if (package.RestrictionType == ServicePackageRestrictionType.CustomRegions)
               {
                  TempData["ErrorMessage"] = Lang.Raw("IDS_SHOP_ERROR_SELECT_ANY_REGION");
                  return RedirectToAction("OrderArticle", "Shop", new { id = articleDetails.ArticleId });
               }
            }

            // A single package id is sent, and only the first returned subscription is used for
            // the confirmation.
            var subscriptions = ApiRepository.CreateSubscriptionsFromShop(SessionToken, new int[] { articleDetails.ArticleId }, userId, articles);
            var subscription = subscriptions.FirstOrDefault();
            if (subscription != null)
            {
               var confirmationMessage = string.Format(Lang.Raw("IDS_SHOP_SUBSCRIPTION_CONFIRMATION_MESSAGE"), subscription.SubscriptionId);
               this.TempData["confirmationMessage"] = confirmationMessage;
               this.TempData["SubscribedPackageId"] = articleDetails.ArticleId;
               return RedirectToAction("MySubscriptions", "IndividualUsers");
            }
         }

         // Reached for ArticleId 0, and also when the API returns no subscription; in that second
         // case no error message is set.
         return RedirectToAction("OrderArticle", "Shop", new { id = articleDetails.ArticleId });
      }

      public ActionResult OrderArticle([FromRoute] int id)
      {
         // Id 0 renders the page with an empty package and makes no API call.
         if (id == 0)
         {
            return this.View("~/Views/Shop/OrderArticle.cshtml", new OrderViewModel { IsAlreadySubscribed = false, IsUnavailablePackage = false, SelectedPackage = new ArticleViewModel() });
         }

         var selectedPackage = new ArticleViewModel();
         var isBelongToDC = false;
         var isAlreadySubscribed = false;
         try
         {
            var package = ApiRepository.GetServicePackage(id, SessionToken);
            // Any existing subscription of this user to the package marks it as already
            // subscribed.
            isAlreadySubscribed = ApiRepository.GetSubscriptionByUserIdAndPackageId(SessionToken, CurrentUserId, package.Id) != null;

            selectedPackage = new ArticleViewModel
            {
               ArticleId = package.Id,
               ArticleNumber = package.ArticleNumber,
               ArticleName = package.Name,
               Lifetime = UsersUtility.TranslateLifetime(package.Lifetime, Lang),
               QuotaLimit = package.QuotaLimit,
               Description = package.Description,
               Pricing = package.Pricing,
               ArticlePicture = package.Picture != null ? "data:image/png;base64," + Convert.ToBase64String(package.Picture) : string.Empty,
               RegionsPerSubscription = package.RegionsPerSubscription,
               RestrictionType = package.RestrictionType,
               Regions = package.Regions,
               QuotaCode = package.Quota?.Code,
            };
            var myRegions = new List<Region>();
            // Geometries are fetched only for the package's own regions, filtered by their ids.
            if (package.Regions.Any())
            {
               myRegions.AddRange(ApiRepository.GetRegionsInMemory(SessionToken, new WcfQueryDetails
               {
                  IdFilter = package.Regions.Select(x => x.Id).ToArray(),
               }).Entries);
            }

            // ToDictionary throws if two returned regions share an id.
            selectedPackage.RegionGeography = myRegions.ToDictionary(c => c.Id, c => GetGeoJsonFromWkbGeography(c.WcfGeography));
         }
         catch (SbcFaultException sbcFaultException)
         {
            // Every SbcFaultException is caught. Only a reason containing this text flags the
            // package as unavailable; other faults just render whatever was built before the
            // fault.
            if (sbcFaultException.Reason.Contains("wrong DC/dealer"))
            {
               isBelongToDC = true;
            }
         }

         // Reading this entry consumes the message AddSubscription stored before redirecting here.
         if (TempData["ErrorMessage"] != null)
         {
            this.AddErrorMessage(Convert.ToString(TempData["ErrorMessage"]));
         }

         return this.View("~/Views/Shop/OrderArticle.cshtml", new OrderViewModel { SelectedPackage = selectedPackage, IsAlreadySubscribed = isAlreadySubscribed, IsUnavailablePackage = isBelongToDC });
      }

      public ActionResult ReadTermsOfUse()
      {
         var document = ApiRepository.GetDocumentByDocumentType(DocumentContentType.TermsOfUse);
         // If no terms document exists, a plain-text message is returned instead of a file.
         if (document == null)
            return Content(Lang.Raw("IDS_NO_TERMS_OF_USE_DOCUEMENT_NOT_FOUND"));
         return File(document.Content, "application/pdf");
      }

      #endregion actions
   }
}
