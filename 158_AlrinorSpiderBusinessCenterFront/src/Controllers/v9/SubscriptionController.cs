/*
 * Exposes the version 9 subscription endpoints over HTTP: create, read, list, update, delete and
 * claim. Each action maps the incoming view model to a DTO with AutoMapper and calls the shared
 * repository with the caller's session token. It then turns the outcome into a status code,
 * converting DTOs back to view models through Project. Most actions catch repository exceptions
 * and answer with a fixed status carrying the exception message, but rethrow not-authorized faults
 * so they leave the action unchanged. ClaimSubscription instead translates a result code from the
 * claim call into a status.
 */
#region

using System;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using SubscriptionClaimResultCode = Alrinor.Spider.BusinessCenter.WCFInterfaces.SubscriptionClaimResultCode;
using SubscriptionClaimRequest = Alrinor.Spider.BusinessCenter.WCFInterfaces.SubscriptionClaimRequest;

#endregion

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v9
{
    /// <summary>
    /// The class route only adds the version prefix, so each action's template is appended after
    /// "v{version}", and the apiVersion constraint ties those paths to version 9.0 of this
    /// controller.
    /// </summary>
    [ApiVersion("9.0")]
    [Route("v{version:apiVersion}")]
    public sealed class SubscriptionController : SbcBaseController
    {
        /// <summary>
        /// Used both for whole view-model-to-DTO mappings and for single enum conversions such as
        /// status and quota code inside Project.
        /// </summary>
        private readonly IMapper _mapper;

        public SubscriptionController(ISbcApiRepository sbcApiRepository, IMapper mapper)
            : base(sbcApiRepository)
        {
            // Failing here at construction means no action ever has to check the mapper for null.
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        [HttpPost]
        [Route("subscriptions")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(201, "Subscription successfully created. Read the response for the full subscription details.", typeof(SubscriptionVM))]
        [SwaggerResponse(400, "Subscription create failed due to invalid input parameters.")]
        [SwaggerResponse(401, "Wrong session token.")]
        [SwaggerResponse(409, "Subscription already exists.")]
        [SwaggerResponse(422, "Subscription creation failed.")]
        public IActionResult CreateSubscription([FromBody] CreateSubscriptionVM subscription)
        {
            SubscriptionDTO response;
            try
            {
                // The mapping runs inside the try, so an exception thrown while mapping the body
                // ends up in the 422 catch-all just like a repository failure.
                response = SbcApiRepository.CreateSubscription(SessionToken, _mapper.Map<CreateSubscriptionDTO>(subscription), ModelState);
            }
            catch (SbcFaultException ex) when (ex.Code.Equals("SubscriptionIdMustBeUnique"))
            {
                // The fault code is compared with string.Equals, which is ordinal and
                // case-sensitive, so only this exact code becomes 409 and every other fault falls
                // through to the clauses below.
                return StatusCode(409, new ResponseDetailsVM<string>(ex.Message));
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsNotAuthorized(ex)) 
            {
                // Catch clauses are tried in order, so this one must stay above the catch-all;
                // "throw;" keeps the original stack trace and lets the fault leave the action
                // instead of becoming a 422.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure, whatever its type, is answered with 422 and the exception's
                // own message as the body.
                return StatusCode(422, new ResponseDetailsVM<string>(ex.Message));
            }

            // A null result is only an error while ModelState is valid; if the repository added
            // model errors, Created answers them as a bad request and Project is not called.
            if (response == null && ModelState.IsValid)
            {
                return StatusCode(422, new ResponseDetailsVM<string>("Cannot create subscription"));
            } 
            return Created(response == null ? null : Project(response));
        }

        [HttpPost]
        [Route("subscriptions/{subscriptionId}")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(201, "Subscription successfully created. Read the response for the full subscription details.", typeof(SubscriptionVM))]
        [SwaggerResponse(400, "Subscription create failed due to invalid input parameters.")]
        [SwaggerResponse(401, "Wrong session token.")]
        [SwaggerResponse(409, "Subscription already exists.")]
        [SwaggerResponse(422, "Subscription creation failed.")]
        public IActionResult CreateSubscription([FromBody] CreateSubscriptionVM subscription,  [FromRoute] string subscriptionId)
        {
            SubscriptionDTO response;
            try
            {
                // Same flow as the body-only overload, except the id comes from the route and is
                // passed to the repository as an extra argument.
                response = SbcApiRepository.CreateSubscription(SessionToken, _mapper.Map<CreateSubscriptionDTO>(subscription), ModelState, subscriptionId);
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsNotAuthorized(ex)) 
            {
                throw;
            }
            catch (Exception ex)
            {
                // Unlike the other overload, every non-authorization failure here is answered with
                // 409, including failures unrelated to a duplicate id.
                return StatusCode(409, new ResponseDetailsVM<string>(ex.Message));
            }

            if (response == null && ModelState.IsValid)
            {
                return StatusCode(422, new ResponseDetailsVM<string>("Cannot create subscription"));
            }
            return Created(response == null ? null : Project(response));
        }

        private SubscriptionVM Project(SubscriptionDTO x)
        {
            // QuotaCode is nullable on the DTO: a value is converted with the mapper, and no value
            // becomes QuotaCodeVM.None, so the view model always carries a quota code. Status goes
            // through the mapper too, while the remaining fields are assigned directly, with
            // SubscriptionId exposed as Id and RegionsIds as Regions.
            return new SubscriptionVM
            {
                UserId = x.UserId,
                ArticleId = x.ArticleId,
                Status = _mapper.Map<SubscriptionStatusVM>(x.Status),
                StartDate = x.StartDate,
                ExpiryDate = x.ExpiryDate,
                Id = x.SubscriptionId,
                QuotaCode = x.QuotaCode.HasValue ? _mapper.Map<QuotaCodeVM>(x.QuotaCode.Value) : QuotaCodeVM.None,
                Regions = x.RegionsIds,
                Limit = x.Limit,
                Remaining = x.Remaining
            };
        }

        /// <summary>
        /// The int constraints mean only numeric segments match, so a path like subscriptions/12/34
        /// reaches this action with userId 12 and articleId 34.
        /// </summary>
        [HttpGet]
        [Route("subscriptions/{userId:int}/{articleId:int}")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(201, "Subscription was found. Read the response for the full subscription details.", typeof(SubscriptionVM))]
        [SwaggerResponse(401, "Wrong session token.")]
        [SwaggerResponse(404, "No subscription found using the given request parameters.")]
        public IActionResult GetSubscription([FromRoute] int userId, [FromRoute] int articleId)
        {
            SubscriptionDTO response;
            try
            {
                // Any failure other than a not-authorized fault becomes a 404 with the exception
                // message, so errors that are not lookups also surface as not found here.
                response = SbcApiRepository.GetSubscription(SessionToken, userId, articleId);
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsNotAuthorized(ex)) 
            {
                throw;
            }
            catch (Exception ex)
            {
                return StatusCode(404, new ResponseDetailsVM<string>(ex.Message));
            }
            if (response == null && ModelState.IsValid)
            {
                return StatusCode(404, new ResponseDetailsVM<string>("cannot get subscription details."));
            }
            // The found DTO is handed to the base helper together with Project as the conversion
            // to the view model.
            return FromEntity(response, (x) => Project(x));
        }

        [HttpGet]
        [Route("subscriptions")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(200, "Loading Subscriptions successful, obtain the list of Subscriptions from the body.", typeof(SubscriptionsVM))]
        [SwaggerResponse(401, "Wrong session token.")]
        [SwaggerResponse(404, "No subscription found with the given request parameters.")]
        [SwaggerResponse(400, "The request is invalid. Please check input parameter values.")]
        public IActionResult GetSubscriptions([FromQuery] QueryDetailsVM queryDetails)
        {
            QueryResult<SubscriptionDTO> response;
            try
            {
                // The query details from the query string are passed to the repository as they
                // are, without going through the mapper.
                response = SbcApiRepository.GetSubscriptions(SessionToken, queryDetails);
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsNotAuthorized(ex)) 
            {
                throw;
            }
            catch (Exception ex)
            {
                return StatusCode(404, new ResponseDetailsVM<string>(ex.Message));
            }

            if (response == null && ModelState.IsValid)
            {
                return StatusCode(404, new ResponseDetailsVM<string>("Subscriptions are not found. Possible reason could be that the requested Subscriptions does not exist."));
            }
            // Each record in the result is converted with Project and collected into an array
            // inside a single SubscriptionsVM before the base helper builds the response.
            return FromResult(response, (records) => new SubscriptionsVM { Subscriptions = records.Select(Project).ToArray() }, true);
        }

        /// <summary>
        /// With the int constraint, only a single numeric segment after "subscriptions" matches
        /// this GET route.
        /// </summary>
        [HttpGet]
        [Route("subscriptions/{userId:int}")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(200, "Subscription was found. Read the response for the full subscription details.", typeof(SubscriptionsVM))]
        [SwaggerResponse(401, "Wrong session token.")]
        [SwaggerResponse(404, "No subscription found using the given request parameters.")]
        [SwaggerResponse(400, "The request is invalid. Please check input parameter values.")]
        public IActionResult GetUserSubscriptions([FromRoute] int userId)
        {
            QueryResult<SubscriptionDTO> response;

            try
            {
                response = SbcApiRepository.GetUserSubscriptions(SessionToken, userId);
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsNotAuthorized(ex)) 
            {
                throw;
            }
            catch (Exception)
            {
                // The exception is discarded here, so callers get this fixed text instead of the
                // exception message.
                return StatusCode(404, new ResponseDetailsVM<string>("Subscriptions are not found. Possible reason could be that the requested Subscriptions does not exist."));
            }

            if (response == null && ModelState.IsValid)
            {
                return StatusCode(404, new ResponseDetailsVM<string>("No subscription found using the given request parameters."));
            }
            return FromResult(response, (records) => new SubscriptionsVM{ 
                Subscriptions = records.Select(Project).ToArray()
            }, true);
        }

        [HttpPatch]
        [Route("subscriptions/{userId:int}/{articleId:int}")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(200, "Subscription was updated.", typeof(SubscriptionVM))]
        [SwaggerResponse(400, "Subscription update failed due to invalid malformed syntax.")]
        [SwaggerResponse(404, "Subscription update failed. See error message for more information.")]
        [SwaggerResponse(401, "Wrong session token.")]
        public IActionResult UpdateSubscription([FromRoute] int userId, [FromRoute] int articleId, [FromBody] EditSubscriptionVM subscription)
        {
            SubscriptionDTO response;
            try
            {
                // The body is mapped to EditSubscriptionDTO and the subscription is located by the
                // user and article ids from the route.
                response = SbcApiRepository.UpdateSubscription(SessionToken, userId, articleId, _mapper.Map<EditSubscriptionDTO>(subscription));
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsNotAuthorized(ex)) 
            {
                throw;
            }
            catch (Exception ex)
            {
                return StatusCode(404, new ResponseDetailsVM<string>(ex.Message));
            }

            if (response == null && ModelState.IsValid)
            {
                return StatusCode(404, new ResponseDetailsVM<string>("cannot update subscription"));
            }
            // Success answers 200 with the updated subscription projected to its view model.
            return Ok(Project(response));
        }

        [HttpPatch]
        [Route("subscriptions/{subscriptionId}")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(200, "Subscription was updated.", typeof(SubscriptionVM))]
        [SwaggerResponse(400, "Subscription update failed due to invalid input parameters.")]
        [SwaggerResponse(401, "Wrong session token.")]
        [SwaggerResponse(404, "Subscription update failed. See error message for more information.")]
        public IActionResult UpdateSubscription([FromRoute] string subscriptionId, [FromBody] EditSubscriptionVM subscription)
        {
            SubscriptionDTO response;
            try
            {
                // Same as the overload above, except the subscription is addressed by its string
                // id.
                response = SbcApiRepository.UpdateSubscription(SessionToken, subscriptionId, _mapper.Map<EditSubscriptionDTO>(subscription));
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsNotAuthorized(ex))
            {
                throw;
            }
            catch (Exception ex)
            {
                return StatusCode(404, new ResponseDetailsVM<string>(ex.Message));
            }

            // Only the null check decides here; ModelState is not consulted, so any null result
            // becomes a 404.
            if (response == null)
            {
                return StatusCode(404, new ResponseDetailsVM<string>("cannot update subscription"));
            }
            return Ok(Project(response));
        }

        [HttpDelete]
        [Route("subscriptions/{userId:int}/{articleId:int}")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(204, "Subscription was deleted.")]
        [SwaggerResponse(401, "Wrong session token.")]
        [SwaggerResponse(404, "Subscription was not deleted. See error message for more information.")]
        public IActionResult DeleteSubscription([FromRoute] int userId, [FromRoute] int articleId)
        {
            bool response;
            try
            {
                // The repository reports the deletion as a boolean, which the base helper turns
                // into the response.
                response = SbcApiRepository.DeleteSubscription(SessionToken, userId, articleId);
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsNotAuthorized(ex)) 
            {
                throw;
            }
            catch (Exception ex)
            {
                // Failures are answered with 404 and the exception message, in the same way as the
                // other lookups.
                return StatusCode(404, new ResponseDetailsVM<string>(ex.Message));
            }
            return FromDeleteResult(response);
        }

        /// <summary>
        /// The maxlength(50) constraint means an id longer than 50 characters matches no route at
        /// all, so this action is not entered for it.
        /// </summary>
        [HttpDelete]
        [Route("subscriptions/{subscriptionId:maxlength(50)}")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(204, "Subscription successfully deleted.")]
        [SwaggerResponse(401, "Wrong session token.")]
        [SwaggerResponse(404, "Subscription was not deleted. See error message for more information.")]
        public IActionResult DeleteSubscription([FromRoute] string subscriptionId)
        {
            // No try/catch surrounds this call, so any exception from the repository propagates
            // out of the action.
            var response = SbcApiRepository.DeleteSubscription(SessionToken, subscriptionId);
            return FromDeleteResult(response);
        }

        [HttpDelete]
        [Route("users/{userId:int}/subscriptions")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(204, "Subscriptions successfully deleted.")]
        [SwaggerResponse(401, "Wrong session token.")]
        [SwaggerResponse(404, "Subscriptions are not deleted. See error message for more information.")]
        public IActionResult DeleteSubscriptions([FromRoute] int userId)
        {
            // Removes the subscriptions of the given user in one repository call; as above,
            // exceptions are not caught in this action.
            var response = SbcApiRepository.DeleteSubscriptions(SessionToken, userId);
            return FromDeleteResult(response);
        }

        [HttpPost]
        [Route("subscriptions/{subscriptionId:maxlength(50)}/claim")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(200, "Subscription successfully claimed.", typeof(SubscriptionClaimResultVM))]
        [SwaggerResponse(400, "No user with the given ID found.", typeof(SubscriptionClaimResultVM))]
        [SwaggerResponse(401, "Wrong session token.")]
        [SwaggerResponse(403, "Claiming is not allowed. See response for details", typeof(SubscriptionClaimResultVM))]
        [SwaggerResponse(404, "No subscription with the given ID found", typeof(SubscriptionClaimResultVM))]
        [SwaggerResponse(409, "Claiming was not possible due to a conflict. See response for details.", typeof(SubscriptionClaimResultVM))]
        [SwaggerResponse(500, "Claiming was not possible due to an internal error. Contact the service operator.", typeof(SubscriptionClaimResultVM))]
        public IActionResult ClaimSubscription([FromRoute] string subscriptionId, [FromBody] SubscriptionClaimRequestVM request = null)
        {
            // The body is optional, so a missing body is replaced by an empty request; the mapping
            // and the HasValue check below then never dereference null.
            if(request == null)
            {
                request = new SubscriptionClaimRequestVM();
            }
            var requestDTO = _mapper.Map<SubscriptionClaimRequest>(request);

            // When the caller names no new owner, the user behind the current session token
            // becomes the owner, so a bare claim assigns the subscription to the caller.
            if (!request.NewSubscriptionOwnerUserId.HasValue)
            {
                requestDTO.NewSubscriptionOwnerUserId = SbcApiRepository.GetCurrentUserId(SessionToken);
            }
            // This is set after mapping, so the id in the route always wins over anything the
            // mapper put into the DTO.
            requestDTO.SubscriptionId = subscriptionId;
            var result = SbcApiRepository.ClaimSubscription(SessionToken, requestDTO);
            // Each claim result code is sent to a fixed status with the mapped result as the body;
            // for example CannotClaimAfterSubscriptionExpired yields 403, and either limit code
            // yields 409.
            switch(result.ResultCode)
            {
                case SubscriptionClaimResultCode.Successful:
                    return Ok(_mapper.Map<SubscriptionClaimResultVM>(result));
                case SubscriptionClaimResultCode.CannotClaimAfterSubscriptionExpired:
                case SubscriptionClaimResultCode.CannotClaimBeforeSubscriptionStarted:
                case SubscriptionClaimResultCode.SubscriptionClaimingNotActive:
                    return StatusCode(403, _mapper.Map<SubscriptionClaimResultVM>(result));
                case SubscriptionClaimResultCode.NewSubscriptionLimitExceedsMaximumAllowedLimitOfRemaining:
                case SubscriptionClaimResultCode.NewSubscriptionLimitExceedsOldHitCount:
                    return StatusCode(409, _mapper.Map<SubscriptionClaimResultVM>(result));
                case SubscriptionClaimResultCode.SubscriptionNotFound:
                    return NotFound(_mapper.Map<SubscriptionClaimResultVM>(result));
                case SubscriptionClaimResultCode.UserNotFound:
                    return StatusCode(400, _mapper.Map<SubscriptionClaimResultVM>(result));
                case SubscriptionClaimResultCode.InternalError:
                    return StatusCode(500, _mapper.Map<SubscriptionClaimResultVM>(result));             
            }
            // Codes not listed in the switch end here as 500 with the view model's UnknownReason,
            // and the service result is not included in the body.
            return StatusCode(500, new SubscriptionClaimResultVM { ResultCode = ViewModel.v9.SubscriptionClaimResultCode.UnknownReason });
        }
    }
}
