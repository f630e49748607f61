/*
 * Serves the page and JSON endpoints for managing enterprise consumers under one subscription
 * owner and service package. Every read goes through
 * ApiRepository.GetEnterpriseConsumerByOwnerIdAndPackageId with the session token. The save and
 * migrate actions read that list again afterwards, so the client receives the backend's current
 * state. Saving first validates all added and updated entries into ModelState against the stored
 * consumers, then sends adds before updates. Failures are reported as a Result "ERROR" object
 * carrying the ModelState errors, while username checks, deletion and listing users for migration
 * are single-call endpoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Authorization;

namespace Alrinor.Spider.BusinessCenter.Frontend.Controllers
{
    [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator, User")]
    public sealed class EnterpriseConsumersController : SbcControllerBase
    {
        /// <summary>
        /// Builds the consumer list view. IsConsumptionDataAvailable is taken from the first
        /// consumer only, so an owner with no consumers gets false.
        /// </summary>
        public ActionResult Index([FromQuery] int packageId, [FromQuery] string subId, [FromQuery] int subOwnerId)
        {
            var consumersResult = ApiRepository.GetEnterpriseConsumerByOwnerIdAndPackageId(SessionToken, subOwnerId, packageId);
            var consumers = new EnterpriseConsumers
            {
                SubscriptionId = subId,
                UserId = subOwnerId,
                PackageId = packageId,
                Consumers = consumersResult.Consumers.Select(x => x.ToViewModel()).ToList(),
                IsConsumptionDataAvailable = consumersResult.Consumers.Select(x => x.IsConsumptionDataAvailable).FirstOrDefault(),
                MaxSupportedConsumers = consumersResult.MaxSupportedConsumers,
                MaxSimultaneousConsumerConnections = consumersResult.MaxSimultaneousConsumerConnections,
                OwnerCompany = consumersResult.OwnerCompany
            };

            // Combines the area name into a rooted path, so an area named Admin gives "~/Admin/".
            ViewBag.RootDir = "~/" + GetAreaName() + "/";
            return View("EnterpriseConsumers", consumers);
        }

        [HttpPost]
        public JsonResult EnterpriseConsumers([FromBody] EditEnterpriseConsumersViewModel model)
        {
            // The stored list is read before validation so ValidateEntries can compare each
            // incoming entry with the stored names of the consumer that has the same Id.
            var result = ApiRepository.GetEnterpriseConsumerByOwnerIdAndPackageId(SessionToken, model.SubOwnerId, model.PackageId);
            ValidateEntries(result.Consumers, model.AddedConsumers, model.UpdatedConsumers);
            if (ModelState.IsValid)
            {
                // Any exception from an add or update stops the remaining calls and is reported as
                // the consumer-count-exceeded message. Calls made before it are not undone here,
                // and the list is still read again below.
                try
                {
                    foreach (var consumer in model.AddedConsumers)
                    {
                        var coreConsumer = consumer.ToCoreModel();
                        // Added entries always go out with Id 0, whatever Id the client sent, and
                        // with the package and owner taken from the request rather than the entry.
                        // An empty NTRIP user name is sent as null.
                        coreConsumer.Id = 0;

                        coreConsumer.ServicePackageId = model.PackageId;
                        coreConsumer.OwnerId = model.SubOwnerId;
                        coreConsumer.UserName = consumer.UserName;
                        coreConsumer.NtripUserName = string.IsNullOrEmpty(consumer.NtripUserName) ? null : consumer.NtripUserName;
                        ApiRepository.AddEnterpriseConsumerWithCredentials(SessionToken, coreConsumer);
                    }

                    foreach (var consumer in model.UpdatedConsumers)
                    {
                        var coreConsumer = consumer.ToCoreModel();
                        coreConsumer.ServicePackageId = model.PackageId;
                        coreConsumer.OwnerId = model.SubOwnerId;
                        coreConsumer.UserName = consumer.UserName;
                        coreConsumer.NtripUserName = string.IsNullOrEmpty(consumer.NtripUserName) ? null : consumer.NtripUserName;
                        ApiRepository.UpdateEnterpriseConsumer(SessionToken, coreConsumer);
                    }
                }
                catch (Exception)
                {
                    ModelState.AddModelError("Consumers", Lang.Raw("IDS_ENTERPRISE_CONSUMER_COUNT_EXCEEDED_ERROR"));
                }

                var updatedConsumers = ApiRepository.GetEnterpriseConsumerByOwnerIdAndPackageId(SessionToken, model.SubOwnerId, model.PackageId)
                    .Consumers.Select(x => x.ToViewModel()).ToList();
                // ModelState is checked again because the catch above may have added an error, and
                // the refreshed list is returned only on success.
                if (ModelState.IsValid)
                {
                    return Json(new { Result = "OK", Consumers = updatedConsumers });
                }
                else
                {
                    return Json(new { Result = "ERROR", Errors = ModelState.Values.SelectMany(v => v.Errors) });
                }
            }
            else
            {
                return Json(new { Result = "ERROR", Errors = ModelState.Values.SelectMany(v => v.Errors) });
            }
        }

        [HttpPost]
        public JsonResult DeleteEnterpriseConsumer([FromRoute] int id)
        {
            // Result carries the boolean returned by the backend, not the "OK" or "ERROR" strings
            // the other actions use.
            var success = ApiRepository.DeleteEnterpriseConsumer(SessionToken, id);
            return Json(new { Result = success });
        }
        
        [HttpPost]
        public bool IsUserNameValid([FromQuery] string userName)
        {
            // Returns true only for a non-empty name that no existing user has, and null or empty
            // yields false.
            if (!string.IsNullOrEmpty(userName))
            {
                return !ApiRepository.DoesUserExists(userName);
            }
            return false;
        }

        [HttpPost]
        [IgnoreAntiforgeryToken]
        [Authorize(Roles = "MasterAdmin, DistributionChannelAdministrator, Operator")]
        public JsonResult GetUsersForESMigration([FromRoute] int id, DataTableParameters parameters)
        {
            // Reads the owner id from the DataTables parameter subOwnerId, which defaults to 0
            // when absent.
            var ownerId = parameters.GetInt32("subOwnerId", 0);
            var queryDetails = parameters.ToQueryDetails();

            var result = this.ApiRepository.GetUsersForESMigration(this.SessionToken, queryDetails, ownerId);
            var viewModels = result.Users.Select(r => new UserESMigrationOverViewModel(r));

            return Json(new {Result = "OK", Users = viewModels, TotalRecordCount = result.TotalCount});
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public JsonResult MigrateUsersToEnterpriseConsumer([FromBody] MigrateUsersToEnterpriseConsumerViewModel model)
        {
            // A null or empty selection returns ERROR before any backend call.
            if (string.IsNullOrEmpty(model.SelectedUserIds))
            { 
                return Json(new { Result = "ERROR" });
            }

            // Ids arrive as one comma-separated string with empty pieces dropped, so "4,,9," gives
            // [4, 9]. A non-integer piece makes int.Parse throw.
            var selectedUserIds = model.SelectedUserIds.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => int.Parse(x, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture))
                .ToArray();

            this.ApiRepository.MigrateUsersToEnterpriseConsumer(selectedUserIds, model.OwnerId, model.PackageId, this.SessionToken);

            var updatedConsumers = ApiRepository.GetEnterpriseConsumerByOwnerIdAndPackageId(SessionToken, model.OwnerId, model.PackageId)
                .Consumers.Select(x => x.ToViewModel()).ToList();

            return Json(new { Result = "OK", Consumers = updatedConsumers });
            
        }

        /// <summary>
        /// Adds errors to ModelState for every added and updated entry. An entry whose Id matches a
        /// stored consumer is checked against that consumer's current user name and NTRIP user
        /// name. Any other entry, such as a new one with Id 0, is checked against empty strings.
        /// Stored Ids must be distinct, since ToDictionary throws on a duplicate key.
        /// </summary>
        private void ValidateEntries(IEnumerable<EnterpriseConsumer> existingConsumers, IEnumerable<ConsumerViewModel> newConsumersList, IEnumerable<ConsumerViewModel> updatedConsumerList)
        {
            var existingConsumersById = existingConsumers.ToDictionary(c => c.Id);
            var consumersList = new List<ConsumerViewModel>(newConsumersList);
            consumersList.AddRange(updatedConsumerList);
            foreach (var consumer in consumersList)
            {
                var userName = string.Empty;
                var ntripUsername = string.Empty;
                if (existingConsumersById.TryGetValue(consumer.Id, out var existingConsumer))
                {
                    userName = existingConsumer.UserName;
                    ntripUsername = existingConsumer.NtripUserName;
                }

                UsersUtility.ValidateUsername(ApiRepository, ModelState, consumer, userName, ntripUsername, Lang);
                UsersUtility.ValidatePassword(nameof(consumer.Password), ModelState, consumer.Id, consumer.Password, Lang);
                UsersUtility.ValidateEmailAddress(nameof(consumer.EmailAddress), ModelState, consumer.EmailAddress, false, Lang);
                // The NTRIP password is required only when the contact form entry labelled
                // NtripUsername is marked mandatory, and a missing entry counts as not mandatory.
                // The entries are fetched again for each consumer.
                UsersUtility.ValidateNtripPassword(nameof(consumer.NtripPassword), ModelState, consumer.NtripUserName, consumer.NtripPassword,
                    ApiRepository.GetUserContactFormEntries().FirstOrDefault(us => us.Label == "NtripUsername")?.IsMandatory ?? false, Lang);
            }
        }
    }
}
