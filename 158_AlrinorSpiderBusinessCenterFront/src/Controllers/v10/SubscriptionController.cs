/*
 * Exposes version 10.0 HTTP endpoints for creating, reading, updating, deleting and claiming
 * subscriptions, with the StyleCop file-header rule switched off for this file. Each action calls
 * the repository inherited from SbcBaseController and passes the caller's session token with each
 * call. Request bodies are turned into repository DTOs with AutoMapper, and returned
 * SubscriptionDTO objects become SubscriptionVM through the private Project method, which the
 * create, read and update paths share. Most actions follow one pattern: call the repository inside
 * a try, rethrow authorization faults unchanged, turn any other exception into a status code with
 * an ErrorMessageVM, and treat a null result with a valid ModelState as a failure. The claim
 * action instead translates a WCF result code into an HTTP status. That action and two of the
 * delete actions call the repository without a try block.
 */
#pragma warning disable SA1633

using System;
using AutoMapper;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using System.Linq;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v10;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using Model = Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Newtonsoft.Json;
using SubscriptionClaimResultCode = Alrinor.Spider.BusinessCenter.WCFInterfaces.SubscriptionClaimResultCode;
using SubscriptionClaimRequest = Alrinor.Spider.BusinessCenter.WCFInterfaces.SubscriptionClaimRequest;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v10
{
    /// <summary>
    /// Class for the subscription endpoints.
    /// </summary>
    [ApiVersion("10.0")]
    [Route("v{version:apiVersion}")]
    public sealed class SubscriptionController : SbcBaseController
    {
        /// <summary>
        /// Shared AutoMapper instance for every view-model and DTO conversion here, including the
        /// enum mappings for status, quota code and claim results; it is set once in the
        /// constructor and never reassigned.
        /// </summary>
        private readonly IMapper _mapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="SubscriptionController"/> class.
        /// </summary>
        /// <param name="sbcApiRepository">
        /// Implementation of the <see cref="ISbcApiRepository"/> interface.
        /// </param>
        /// <param name="mapper">Implementation of the <see cref="IMapper"/> interface.</param>
        public SubscriptionController(ISbcApiRepository sbcApiRepository, IMapper mapper)
            : base(sbcApiRepository)
        {
            // Construction fails at once on a null mapper, so no action has to guard against it;
            // the repository argument goes to the base constructor without a check here.
            this._mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        /// <summary>
        /// Creates a new subscription.
        /// </summary>
        /// <param name="subscription">The subscription that needs to be created.</param>
        /// <returns>The <see cref="IActionResult"/> interface.</returns>
        [HttpPost]
        [Route("subscriptions")]
        [SbcAuth]
        [SwaggerResponse(
            StatusCodes.Status201Created,
            "Subscription successfully created. Read the response for the full subscription details.",
            typeof(SubscriptionVM))]
        [SwaggerResponse(
            StatusCodes.Status400BadRequest,
            "Subscription create failed due to invalid input parameters.")]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status409Conflict, "Subscription already exists.")]
        [SwaggerResponse(StatusCodes.Status422UnprocessableEntity, "Subscription creation failed.")]
        [SwaggerGroup("Subscriptions")]
        public IActionResult CreateSubscription([FromBody] CreateSubscriptionVM subscription)
        {
            // Declared outside the try so the result can be used after it; each catch either
            // returns or rethrows, which is why the compiler accepts model as assigned past the
            // try block.
            Model.SubscriptionDTO model;
            try
            {
                // The repository receives ModelState as well as the mapped DTO, so input problems
                // it finds can be recorded there instead of being thrown.
                model = this.SbcApiRepository.CreateSubscription(
                    this.SessionToken,
                    this._mapper.Map<Model.CreateSubscriptionDTO>(subscription),
                    this.ModelState);
            }
            catch (SbcFaultException fex) when (fex.Code.Equals("SubscriptionIdMustBeUnique"))
            {
                // Exception filters are tried in order, so a fault coded
                // SubscriptionIdMustBeUnique is answered with 409 and its message before the
                // generic catch can turn it into 422.
                return this.StatusCode(StatusCodes.Status409Conflict, new ErrorMessageVM(fex.Message));
            }
            catch (SbcFaultException fex) when (SBCFaultCodes.IsNotAuthorized(fex))
            {
                // Authorization faults are rethrown unchanged with their stack intact, so the
                // generic catch below never rewrites a bad session into an error body; their
                // response is produced outside this action.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure, including SbcFaultException with other codes, becomes 422
                // with the raw exception message as the error text.
                return this.StatusCode(StatusCodes.Status422UnprocessableEntity, new ErrorMessageVM(ex.Message));
            }

            // A null result with an invalid model state falls through to Created, so the
            // repository is expected to report validation problems through ModelState, and Created
            // is relied on to turn that into a 400; Project is skipped for a null model, since it
            // reads x.UserId and would fail on null.
            if ((model == null) && this.ModelState.IsValid)
            {
                // Reached when the repository returned nothing and recorded no validation error,
                // so only a fixed message can be reported.
                return this.StatusCode(StatusCodes.Status422UnprocessableEntity, new ErrorMessageVM("Cannot create subscription"));
            }

            return this.Created(model == null ? null : this.Project(model));
        }

        /// <summary>
        /// Creates a new subscription with a user defined Subscription ID.
        /// </summary>
        /// <param name="subscription">The subscription that needs to be created.</param>
        /// <param name="subscriptionId">Id for the subscription.</param>
        /// <returns>The <see cref="IActionResult"/> interface.</returns>
        [HttpPost]
        [Route("subscriptions/{subscriptionId}")]
        [SbcAuth]
        [SwaggerResponse(
            StatusCodes.Status201Created,
            "Subscription successfully created. Read the response for the full subscription details.",
            typeof(SubscriptionVM))]
        [SwaggerResponse(
            StatusCodes.Status400BadRequest,
            "Subscription create failed due to invalid input parameters.")]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status409Conflict, "Subscription already exists.")]
        [SwaggerResponse(StatusCodes.Status422UnprocessableEntity, "Subscription creation failed.")]
        [SwaggerGroup("Subscriptions")]
        public IActionResult CreateSubscription([FromBody] CreateSubscriptionVM subscription, [FromRoute] string subscriptionId)
        {
            Model.SubscriptionDTO model;
            try
            {
                // Same call as the create without an ID, with the route value appended as the
                // caller-chosen subscription ID; no check is made on that value before the backend
                // call.
                model = this.SbcApiRepository.CreateSubscription(
                    this.SessionToken,
                    this._mapper.Map<Model.CreateSubscriptionDTO>(subscription),
                    this.ModelState, subscriptionId);
            }
            catch (SbcFaultException fex) when (SBCFaultCodes.IsNotAuthorized(fex))
            {
                throw;
            }
            catch (Exception ex)
            {
                // In this variant every non-authorization failure is answered with 409, not only a
                // duplicate ID, so a backend error of another kind also reaches the caller as a
                // conflict carrying its message.
                return this.StatusCode(StatusCodes.Status409Conflict, new ErrorMessageVM(ex.Message));
            }

            // Same rule as the create without an ID: null plus invalid ModelState is left to
            // Created, which handles the invalid state; Project never sees a null model.
            if ((model == null) && this.ModelState.IsValid)
            {
                return this.StatusCode(StatusCodes.Status422UnprocessableEntity, new ErrorMessageVM("Cannot create subscription"));
            }

            return this.Created(model == null ? null : this.Project(model));
        }

        /// <summary>
        /// Builds the response field by field rather than through the mapper, with only the two
        /// enums going through AutoMapper. SubscriptionId becomes Id and RegionsIds becomes
        /// Regions. A DTO whose QuotaCode has no value yields QuotaCodeVM.None, so a subscription
        /// without a quota code still carries an explicit enum value. The argument must not be
        /// null, because every property is read from it directly.
        /// </summary>
        private SubscriptionVM Project(Model.SubscriptionDTO x) => new SubscriptionVM
        {
            UserId = x.UserId,
            ArticleId = x.ArticleId,
            Status = this._mapper.Map<SubscriptionStatusVM>(x.Status),
            StartDate = x.StartDate,
            ExpiryDate = x.ExpiryDate,
            RenewalDate = x.RenewalDate,
            Id = x.SubscriptionId,
            Limit = x.Limit,
            Remaining = x.Remaining,
            QuotaCode = x.QuotaCode.HasValue ? this._mapper.Map<QuotaCodeVM>(x.QuotaCode.Value) : QuotaCodeVM.None,
            Regions = x.RegionsIds
        };

        /// <summary>
        /// Gets a subscription.
        /// </summary>
        /// <param name="userId">User ID.</param>
        /// <param name="articleId">Article ID.</param>
        /// <returns>The <see cref="IActionResult"/> interface.</returns>
        [HttpGet]
        [Route("subscriptions/{userId:int}/{articleId:int}")]
        [SbcAuth]
        [SwaggerResponse(
            StatusCodes.Status201Created,
            "Subscription was found. Read the response for the full subscription details.",
            typeof(SubscriptionVM))]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(
            StatusCodes.Status404NotFound,
            "No subscription found using the given request parameters.")]
        [SwaggerGroup("Subscriptions")]
        public IActionResult GetSubscription([FromRoute] int userId, [FromRoute] int articleId)
        {
            Model.SubscriptionDTO model;
            try
            {
                // Lookup by the composite key of user and article, both taken from
                // integer-constrained route segments, so non-numeric values never reach this
                // action.
                model = this.SbcApiRepository.GetSubscription(this.SessionToken, userId, articleId);
            }
            catch (SbcFaultException fex) when (SBCFaultCodes.IsNotAuthorized(fex))
            {
                throw;
            }
            catch (Exception ex)
            {
                // Every non-authorization failure is reported as 404 with the exception message,
                // so a backend error and a missing subscription look alike to the caller.
                return this.StatusCode(StatusCodes.Status404NotFound, new ErrorMessageVM(ex.Message));
            }

            // A null result with a valid ModelState means nothing was found; a null result with an
            // invalid ModelState goes on to FromEntity unchanged.
            if ((model == null) && this.ModelState.IsValid)
            {
                return this.StatusCode(StatusCodes.Status404NotFound, new ErrorMessageVM("cannot get subscription details."));
            }

            // FromEntity receives Project as a converter rather than a finished view model, so the
            // projection is left to that helper and never runs here on a possibly null model.
            return this.FromEntity(model, this.Project);
        }

        /// <summary>
        /// Gets a subscriptions using a custom subscription ID.
        /// </summary>
        /// <param name="subscriptionId">Subscription ID.</param>
        /// <returns>Action result.</returns>
        [HttpGet]
        [Route("subscriptions/{subscriptionId}")]
        [SbcAuth]
        [SwaggerResponse(
            StatusCodes.Status201Created,
            "Subscription was found. Read the response for the full subscription details.",
            typeof(SubscriptionVM))]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(
            StatusCodes.Status404NotFound,
            "No subscription found using the given request parameters.")]
        [SwaggerGroup("Subscriptions")]
        public IActionResult GetSubscriptionById([FromRoute] string subscriptionId)
        {
            Model.SubscriptionDTO model;
            try
            {
                // Lookup by the caller-chosen string ID. A numeric segment fits the
                // integer-constrained routes as well, and GetUserSubscriptions forwards such a
                // value here when no user with that number exists.
                model = this.SbcApiRepository.GetSubscription(this.SessionToken, subscriptionId);
            }
            catch (SbcFaultException fex) when (SBCFaultCodes.IsNotAuthorized(fex))
            {
                throw;
            }
            catch (Exception ex)
            {
                // Same rule as the other reads: any non-authorization failure becomes 404 with the
                // exception text.
                return this.StatusCode(StatusCodes.Status404NotFound, new ErrorMessageVM(ex.Message));
            }

            if ((model == null) && this.ModelState.IsValid)
            {
                return this.StatusCode(StatusCodes.Status404NotFound, new ErrorMessageVM("cannot get subscription details."));
            }

            return this.FromEntity(model, this.Project);
        }

        /// <summary>
        /// Gets all the subscriptions.
        /// </summary>
        /// <param name="queryDetails">The query details.</param>
        /// <returns>The <see cref="IActionResult"/> interface.</returns>
        [HttpGet]
        [Route("subscriptions")]
        [SbcAuth]
        [SwaggerResponse(
            StatusCodes.Status200OK,
            "Loading Subscriptions successful, obtain the list of Subscriptions from the body.",
            typeof(SubscriptionsVM))]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "No subscription found with the given request parameters.")]
        [SwaggerResponse(
            StatusCodes.Status400BadRequest,
            "The request is invalid. Please check input parameter values.")]
        [SwaggerGroup("Subscriptions")]
        public IActionResult GetSubscriptions([FromQuery] QueryDetailsVM queryDetails)
        {
            Model.QueryResult<Model.SubscriptionDTO> response;
            try
            {
                // queryDetails is passed through in its view-model form with no mapper step; the
                // repository decides how its values are interpreted.
                response = this.SbcApiRepository.GetSubscriptions(this.SessionToken, queryDetails);
            }
            catch (SbcFaultException fex) when (SBCFaultCodes.IsNotAuthorized(fex))
            {
                throw;
            }
            catch (Exception ex)
            {
                // Any non-authorization failure ends as 404 carrying the exception message.
                return this.StatusCode(StatusCodes.Status404NotFound, new ErrorMessageVM(ex.Message));
            }

            // Only a null QueryResult wrapper is treated as not found here; a wrapper holding an
            // empty record list goes on to FromResult.
            if ((response == null) && this.ModelState.IsValid)
            {
                return this.StatusCode(
                    StatusCodes.Status404NotFound,
                    new ErrorMessageVM(
                        "Subscriptions are not found. Possible reason could be that the requested Subscriptions does not exist."));
            }

            // The converter calls ToArray, so the lazy Select over the records runs as soon as
            // FromResult invokes the converter, not later during serialisation.
            return this.FromResult(response, records => new SubscriptionsVM
            {
                Subscriptions = records.Select(this.Project).ToArray()
            });
        }

        /// <summary>
        /// Gets User subscriptions by userId.
        /// </summary>
        /// <param name="userId">The user ID.</param>
        /// <returns>The <see cref="IActionResult"/> interface.</returns>
        [HttpGet]
        [Route("subscriptions/{userId:int}")]
        [SbcAuth]
        [SwaggerResponse(
            StatusCodes.Status200OK,
            "Subscription was found. Read the response for the full subscription details.",
            typeof(SubscriptionsVM))]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(
            StatusCodes.Status404NotFound,
            "No subscription found using the given request parameters.")]
        [SwaggerResponse(
            StatusCodes.Status400BadRequest,
            "The request is invalid. Please check input parameter values.")]
        [SwaggerGroup("Subscriptions")]
        public IActionResult GetUserSubscriptions([FromRoute] int userId)
        {
            Model.QueryResult<Model.SubscriptionDTO> response;
            try
            {
                // The user lookup only decides whether the number names a user at all; its result
                // is not used otherwise.
                var record = this.SbcApiRepository.GetUser(this.SessionToken, userId);

                // A numeric segment such as subscriptions/42 fits this integer route and the
                // string-ID route alike. When no user 42 exists, the number is retried as the
                // custom subscription ID "42", and the response then comes from
                // GetSubscriptionById instead of a list.
                if (record == null)
                {
                    return this.GetSubscriptionById(userId.ToString());
                }
            }
            catch
            {
                // ignored
            }

            // The bare catch above discards any exception from the user lookup, so a failed
            // lookup, authorization faults included, still leads to this query, where the usual
            // rethrow of authorization faults applies.
            try
            {
                // Reached when the user exists or when the user lookup threw.
                response = this.SbcApiRepository.GetUserSubscriptions(this.SessionToken, userId);
            }
            catch (SbcFaultException fex) when (SBCFaultCodes.IsNotAuthorized(fex))
            {
                throw;
            }
            catch (Exception)
            {
                // The exception is dropped here and a fixed message is returned instead of its
                // text, unlike the other read actions.
                return this.StatusCode(
                    StatusCodes.Status404NotFound,
                    new ErrorMessageVM("Subscriptions are not found. Possible reason could be that the requested Subscriptions does not exist."));
            }

            if ((response == null) && this.ModelState.IsValid)
            {
                return this.StatusCode(StatusCodes.Status404NotFound, new ErrorMessageVM("No subscription found using the given request parameters."));
            }

            // Same projection as GetSubscriptions, so the body is a SubscriptionsVM even though it
            // holds one user's subscriptions.
            return this.FromResult(response, records => new SubscriptionsVM
            {
                Subscriptions = records.Select(this.Project).ToArray()
            });
        }

        /// <summary>
        /// Updates a subscription.
        /// </summary>
        /// <param name="userId">User ID.</param>
        /// <param name="articleId">Article ID.</param>
        /// <param name="subscription">Subscription details.</param>
        /// <returns>The <see cref="IActionResult"/> interface.</returns>
        [HttpPatch]
        [Route("subscriptions/{userId:int}/{articleId:int}")]
        [SbcAuth]
        [SwaggerResponse(StatusCodes.Status200OK, "Subscription was updated.", typeof(SubscriptionVM))]
        [SwaggerResponse(StatusCodes.Status400BadRequest, "Subscription update failed due to invalid malformed syntax.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Subscription update failed. See error message for more information.")]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerGroup("Subscriptions")]
        public IActionResult UpdateSubscription([FromRoute] int userId, [FromRoute] int articleId, [FromBody] EditSubscriptionVM subscription)
        {
            Model.SubscriptionDTO model;
            try
            {
                // EditSubscriptionVM is mapped to EditSubscriptionDTO before the call; no
                // ModelState is passed here, so the repository cannot record input errors through
                // it in this action.
                model = this.SbcApiRepository.UpdateSubscription(
                    this.SessionToken,
                    userId,
                    articleId,
                    this._mapper.Map<Model.EditSubscriptionDTO>(subscription));
            }
            catch (SbcFaultException fex) when (SBCFaultCodes.IsNotAuthorized(fex))
            {
                throw;
            }
            catch (Exception ex)
            {
                // Any non-authorization failure, whatever its cause, is returned as 404 with its
                // message.
                return this.StatusCode(StatusCodes.Status404NotFound, new ErrorMessageVM(ex.Message));
            }

            if ((model == null) && this.ModelState.IsValid)
            {
                return this.StatusCode(StatusCodes.Status404NotFound, new ErrorMessageVM("cannot update subscription"));
            }

            // A successful update answers 200 with the projected subscription in the body.
            return this.Ok(this.Project(model));
        }

        /// <summary>
        /// Updates a subscription using subscription ID.
        /// </summary>
        /// <param name="subscriptionId">Subscripiton ID.</param>
        /// <param name="subscription">Subscription details.</param>
        /// <returns>Action result.</returns>
        [HttpPatch]
        [Route("subscriptions/{subscriptionId}")]
        [SbcAuth]
        [SwaggerResponse(StatusCodes.Status200OK, "Subscription was updated.", typeof(SubscriptionVM))]
        [SwaggerResponse(StatusCodes.Status400BadRequest, "Subscription update failed due to invalid input parameters.")]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Subscription update failed. See error message for more information.")]
        [SwaggerGroup("Subscriptions")]
        public IActionResult UpdateSubscription([FromRoute] string subscriptionId, [FromBody] EditSubscriptionVM subscription)
        {
            Model.SubscriptionDTO model;
            try
            {
                // Same update, addressed by the custom string ID instead of the user and article
                // pair.
                model = this.SbcApiRepository.UpdateSubscription(
                    this.SessionToken,
                    subscriptionId,
                    this._mapper.Map<Model.EditSubscriptionDTO>(subscription));
            }
            catch (SbcFaultException fex) when (SBCFaultCodes.IsNotAuthorized(fex))
            {
                throw;
            }
            catch (Exception ex)
            {
                return this.StatusCode(StatusCodes.Status404NotFound, new ErrorMessageVM(ex.Message));
            }

            // This null check ignores ModelState, so any null result gives 404 and Project below
            // is only reached with a non-null model.
            if (model == null)
            {
                return this.StatusCode(StatusCodes.Status404NotFound, new ErrorMessageVM("cannot update subscription"));
            }

            return this.Ok(this.Project(model));
        }

        /// <summary>
        /// Deletes a subscription.
        /// </summary>
        /// <param name="userId">User ID.</param>
        /// <param name="articleId">Article ID.</param>
        /// <returns>The <see cref="IActionResult"/> interface.</returns>
        [HttpDelete]
        [Route("subscriptions/{userId:int}/{articleId:int}")]
        [SbcAuth]
        [SwaggerResponse(StatusCodes.Status204NoContent, "Subscription was deleted.")]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(
            StatusCodes.Status404NotFound,
            "Subscription was not deleted. See error message for more information.")]
        [SwaggerGroup("Subscriptions")]
        public IActionResult DeleteSubscription([FromRoute] int userId, [FromRoute] int articleId)
        {
            bool result;
            try
            {
                // The repository returns a plain success flag rather than an entity, so there is
                // no null case to handle afterwards.
                result = this.SbcApiRepository.DeleteSubscription(
                    this.SessionToken,
                    userId,
                    articleId);
            }
            catch (SbcFaultException fex) when (SBCFaultCodes.IsNotAuthorized(fex))
            {
                throw;
            }
            catch (Exception ex)
            {
                return this.StatusCode(StatusCodes.Status404NotFound, new ErrorMessageVM(ex.Message));
            }

            // FromDeleteResult turns the flag into the response; the status codes for true and
            // false are chosen there.
            return this.FromDeleteResult(result);
        }

        /// <summary>
        /// Deletes a subscription using a custom subscription ID.
        /// </summary>
        /// <param name="subscriptionId">Subscription ID.</param>
        /// <returns>Action result.</returns>
        [HttpDelete]
        [Route("subscriptions/{subscriptionId:maxlength(50)}")]
        [SbcAuth]
        [SwaggerResponse(StatusCodes.Status204NoContent, "Subscription successfully deleted.")]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Subscription was not deleted. See error message for more information.")]
        [SwaggerGroup("Subscriptions")]
        public IActionResult DeleteSubscription([FromRoute] string subscriptionId)
        {
            // There is no try block, so any exception from the repository, authorization faults
            // included, leaves this action as thrown. The maxlength(50) route constraint keeps
            // longer IDs from reaching this action at all.
            var result = this.SbcApiRepository.DeleteSubscription(this.SessionToken, subscriptionId);
            return this.FromDeleteResult(result);
        }

        /// <summary>
        /// Deletes subscription(s) via operational user access. This endpoint requires an operational user access with the respective right.
        /// </summary>
        /// <param name="userId">User ID.</param>
        /// <returns>The <see cref="IActionResult"/> interface.</returns>
        [HttpDelete]
        [Route("users/{userId:int}/subscriptions")]
        [SbcAuth]
        [SwaggerResponse(StatusCodes.Status204NoContent, "Subscriptions successfully deleted.")]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Subscriptions are not deleted. See error message for more information.")]
        [SwaggerGroup("Subscriptions")]
        public IActionResult DeleteSubscriptions([FromRoute] int userId)
        {
            // Removes the user's subscriptions in one repository call. This action checks no right
            // itself and sends the session token as is, and exceptions propagate as thrown.
            var result = this.SbcApiRepository.DeleteSubscriptions(this.SessionToken, userId);

            return this.FromDeleteResult(result);
        }

        /// <summary>
        /// Claims a subscription which is owned by a technical user but part of a well-defined subscription group.
        /// The claim could be triggered indipendently from considering the applicable subscription group(s) or can be
        /// validated against the subscription group(s). In the latter case, the claiming is taken only if all of the
        /// claimable subscriptions are currently below their associated limit. The subscriptions are allocated using
        /// an internal quota allocation algorithm (FIFO, weighted, remaining products, etc.).
        /// If no subscription group has been configured, the ubsription will be claimed directly.
        /// </summary>
        /// <param name="subscriptionId">Valid subscription ID of the subscription to claim.</param>
        /// <param name="request">Claim request metadata, optional. Can be used to validate the claim or request the claim
        /// for a specific user.</param>
        /// <returns>The action result.</returns>
        [HttpPost]
        [Route("subscriptions/{subscriptionId:maxlength(50)}/claim")]
        [SbcAuth]
        [SwaggerResponse(StatusCodes.Status200OK, "Subscription successfully claimed.", typeof(SubscriptionClaimResultVM))]
        [SwaggerResponse(StatusCodes.Status400BadRequest, "No user with the given ID found.", typeof(SubscriptionClaimResultVM))]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status403Forbidden, "Claiming is not allowed. See response for details", typeof(SubscriptionClaimResultVM))]
        [SwaggerResponse(StatusCodes.Status404NotFound, "No subscription with the given ID found", typeof(SubscriptionClaimResultVM))]
        [SwaggerResponse(StatusCodes.Status409Conflict, "Claiming was not possible due to a conflict. See response for details.", typeof(SubscriptionClaimResultVM))]
        [SwaggerResponse(StatusCodes.Status500InternalServerError, "Claiming was not possible due to an internal error. Contact the service operator.", typeof(SubscriptionClaimResultVM))]
        [SwaggerGroup("Subscriptions")]
        public IActionResult ClaimSubscription([FromRoute]string subscriptionId, [FromBody]SubscriptionClaimRequestVM request = null)
        {
            // The body is optional; a missing body becomes an empty request so the mapper and the
            // owner check below always have an object to read.
            if (request == null)
            {
                request = new SubscriptionClaimRequestVM();
            }

            // The aliases at the top bind SubscriptionClaimRequest and SubscriptionClaimResultCode
            // to the WCF interface types, so the mapping target and the switch below always use
            // the service contract.
            var claimReq = this._mapper.Map<SubscriptionClaimRequest>(request);

            // Without an explicit new owner, the claim is made for the caller, whose user ID the
            // repository resolves from the session token; an owner given in the body is kept as
            // mapped.
            if (!request.NewSubscriptionOwnerUserId.HasValue)
            {
                claimReq.NewSubscriptionOwnerUserId = this.SbcApiRepository.GetCurrentUserId(this.SessionToken);
            }

            // Set after mapping, so the route value overwrites whatever the mapper produced and
            // the ID in the URL always decides which subscription is claimed.
            claimReq.SubscriptionId = subscriptionId;

            // The outcome arrives as a result code rather than an exception; the call has no try
            // block, so exceptions propagate as thrown.
            var claimResponse = this.SbcApiRepository.ClaimSubscription(this.SessionToken, claimReq);
            switch (claimResponse.ResultCode)
            {
                // Only Successful yields 200; every other listed code maps to an error status with
                // the mapped result as the body.
                case SubscriptionClaimResultCode.Successful:
                    return this.Ok(this._mapper.Map<SubscriptionClaimResultVM>(claimResponse));

                // FormalError is grouped with the permission cases and answered with 403, not 400.
                case SubscriptionClaimResultCode.FormalError:
                case SubscriptionClaimResultCode.SubscriptionNotClaimable:
                case SubscriptionClaimResultCode.CallerNotAuthorized:
                    return this.StatusCode(StatusCodes.Status403Forbidden, this._mapper.Map<SubscriptionClaimResultVM>(claimResponse));

                // Quota and group-blocking refusals are treated as conflicts with the current
                // state, hence 409.
                case SubscriptionClaimResultCode.ClaimingWouldIncreaseQuotaRequest:
                case SubscriptionClaimResultCode.SubscriptionGroupBlocked:
                    return this.StatusCode(StatusCodes.Status409Conflict, this._mapper.Map<SubscriptionClaimResultVM>(claimResponse));

                case SubscriptionClaimResultCode.SubscriptionNotFound:
                    return this.NotFound(this._mapper.Map<SubscriptionClaimResultVM>(claimResponse));

                // An unknown target user is answered with 400, while an unknown subscription above
                // gets 404.
                case SubscriptionClaimResultCode.UserNotFound:
                    return this.StatusCode(StatusCodes.Status400BadRequest, this._mapper.Map<SubscriptionClaimResultVM>(claimResponse));

                case SubscriptionClaimResultCode.InternalError:
                    return this.StatusCode(StatusCodes.Status500InternalServerError, this._mapper.Map<SubscriptionClaimResultVM>(claimResponse));

                // Any code without a case here gives 500 with a new view model carrying only
                // UnknownReason; the backend response is not mapped in this branch.
                default:
                    return this.StatusCode(StatusCodes.Status500InternalServerError, new SubscriptionClaimResultVM
                    {
                        ResultCode = ViewModel.v10.SubscriptionClaimResultCode.UnknownReason
                    });
            }
        }
    }
}
