/*
 * Exposes version 11.0 HTTP endpoints that create, read, update, delete and claim subscriptions.
 * Each request is forwarded with the inherited SessionToken to the injected repository, and the
 * result or exception is turned into a status code. Request view models become repository DTOs
 * through AutoMapper, and returned SubscriptionDTOs are shaped for the response by the private
 * Project method. The guarded actions rethrow faults that SBCFaultCodes classes as not authorized
 * and map other exceptions to one fixed status per action. Subscriptions are addressed either by a
 * numeric user and article pair or by a string id, and the numeric single-segment GET route falls
 * back to the id lookup when no user matches.
 */
using AutoMapper;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Linq;
using Swashbuckle.AspNetCore.Annotations;
using SubscriptionClaimRequest = Alrinor.Spider.BusinessCenter.WCFInterfaces.SubscriptionClaimRequest;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v11
{
    /// <summary>
    /// The route template puts every action below under a "v" plus API version segment, and
    /// ApiVersion binds the controller to version 11.0.
    /// </summary>
    [ApiVersion("11.0")]
    [Route("v{version:apiVersion}")]
    public sealed class SubscriptionController : SbcBaseController
    {
        /// <summary>
        /// Used for request conversions (view model to DTO or WCF request) and for the enum and
        /// claim-result mappings in Project and ClaimSubscription.
        /// </summary>
        private readonly IMapper _mapper;

        public SubscriptionController(ISbcApiRepository sbcApiRepository, IMapper mapper)
            : base(sbcApiRepository)
        {
            // A missing mapper fails construction at once instead of surfacing later on the first
            // mapped request.
            _mapper = mapper ?? throw new ArgumentNullException("mapper");
        }

        [HttpPost]
        [Route("subscriptions")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(StatusCodes.Status201Created, "Subscription successfully created. Read the response for the full subscription details.", typeof(SubscriptionVM))]
        [SwaggerResponse(StatusCodes.Status400BadRequest, "Subscription create failed due to invalid input parameters.")]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status409Conflict, "Subscription already exists.")]
        [SwaggerResponse(StatusCodes.Status422UnprocessableEntity, "Subscription creation failed.")]
        public IActionResult CreateSubscription([FromBody] CreateSubscriptionVM subscription)
        {
            // Assigned only inside the try; every catch branch returns or rethrows, so the read
            // after the block is always of an assigned value.
            SubscriptionDTO subscriptionDTO;
            try
            {
                // ModelState is handed to the repository with the mapped DTO, and the result check
                // at the end reads ModelState.IsValid after this call.
                subscriptionDTO = SbcApiRepository.CreateSubscription(SessionToken, _mapper.Map<CreateSubscriptionDTO>(subscription), ModelState);
            }
            catch (SbcFaultException ex) when (ex.Code.Equals("SubscriptionIdMustBeUnique"))
            {
                // Catch clauses are tried in order, so this filter must stay ahead of the general
                // Exception catch; an SbcFaultException with any other Code falls through to the
                // next filter.
                return StatusCode(StatusCodes.Status409Conflict, new DataVM<string>(ex.Message));
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsNotAuthorized(ex))
            {
                // A bare throw keeps the original stack and lets authorization faults leave the
                // action instead of becoming a 422 below.
                throw;
            }
            catch (Exception ex)
            {
                // Every remaining failure, including SbcFaultExceptions with other codes, becomes
                // 422 with the exception message as the body.
                return StatusCode(StatusCodes.Status422UnprocessableEntity, new DataVM<string>(ex.Message));
            }
            // A null DTO while ModelState is still valid gets 422; otherwise the Created helper is
            // called with the projected view model, or with null when no DTO came back.
            return subscriptionDTO == null && ModelState.IsValid ? StatusCode(StatusCodes.Status422UnprocessableEntity, new DataVM<string>("Cannot create subscription")) : (IActionResult)Created(subscriptionDTO == null ? null : Project(subscriptionDTO));
        }
        
        [HttpPost]
        [Route("subscriptions/{subscriptionId}")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(StatusCodes.Status201Created, "Subscription successfully created. Read the response for the full subscription details.", typeof(SubscriptionVM))]
        [SwaggerResponse(StatusCodes.Status400BadRequest, "Subscription create failed due to invalid input parameters.")]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status409Conflict, "Subscription already exists.")]
        [SwaggerResponse(StatusCodes.Status422UnprocessableEntity, "Subscription creation failed.")]
        public IActionResult CreateSubscription([FromBody] CreateSubscriptionVM subscription, [FromRoute] string subscriptionId)
        {
            SubscriptionDTO subscriptionDTO;
            try
            {
                // Same flow as the body-only create, except that the route id is passed as an
                // extra repository argument.
                subscriptionDTO = SbcApiRepository.CreateSubscription(SessionToken, _mapper.Map<CreateSubscriptionDTO>(subscription), ModelState, subscriptionId);
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsNotAuthorized(ex))
            {
                throw;
            }
            catch (Exception ex)
            {
                // There is no code filter in this overload: every non-authorization exception,
                // whatever its cause, is answered with 409 and its message.
                return StatusCode(StatusCodes.Status409Conflict, new DataVM<string>(ex.Message));
            }
            return subscriptionDTO == null && ModelState.IsValid ? StatusCode(StatusCodes.Status422UnprocessableEntity, new DataVM<string>("Cannot create subscription")) : (IActionResult)Created(subscriptionDTO == null ? null : Project(subscriptionDTO));
        }
        /// <summary>
        /// Copies the DTO field by field. SubscriptionId becomes Id, RegionsIds becomes Regions and
        /// Status goes through AutoMapper. A null QuotaCode is reported as QuotaCodeVM.None instead
        /// of being mapped.
        /// </summary>
        private SubscriptionVM Project(SubscriptionDTO x)
        {
            return new SubscriptionVM()
            {
                UserId = x.UserId,
                ArticleId = x.ArticleId,
                Status = _mapper.Map<SubscriptionStatusVM>(x.Status),
                StartDate = x.StartDate,
                ExpiryDate = x.ExpiryDate,
                RenewalDate = x.RenewalDate,
                Id = x.SubscriptionId,
                Limit = x.Limit,
                Remaining = x.Remaining,
                QuotaCode = x.QuotaCode.HasValue ? _mapper.Map<QuotaCodeVM>(x.QuotaCode.Value) : QuotaCodeVM.None,
                Regions = x.RegionsIds
            };
        }

        /// <summary>
        /// Both int constraints must hold for this route to match, e.g. subscriptions/12/34; a
        /// non-numeric segment skips this action.
        /// </summary>
        [HttpGet]
        [Route("subscriptions/{userId:int}/{articleId:int}")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(StatusCodes.Status201Created, "Subscription was found. Read the response for the full subscription details.", typeof(SubscriptionVM))]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "No subscription found using the given request parameters.")]
        public IActionResult GetSubscription([FromRoute] int userId, [FromRoute] int articleId)
        {
            SubscriptionDTO subscriptionDTO;
            try
            {
                subscriptionDTO = SbcApiRepository.GetSubscription(SessionToken, userId, articleId);
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsNotAuthorized(ex))
            {
                throw;
            }
            catch (Exception ex)
            {
                // Any non-authorization exception is answered as 404 with its message, whatever
                // the repository's actual failure was.
                return StatusCode(StatusCodes.Status404NotFound, new DataVM<string>(ex.Message));
            }
            // Project converts to Func<SubscriptionDTO, object> because SubscriptionVM is a
            // reference type; FromEntity receives the DTO together with this projection.
            return subscriptionDTO == null && ModelState.IsValid ? StatusCode(StatusCodes.Status404NotFound, new DataVM<string>("cannot get subscription details.")) : FromEntity(subscriptionDTO, new Func<SubscriptionDTO, object>(Project));
        }

        /// <summary>
        /// ASP.NET Core attribute routing ranks int-constrained parameters above unconstrained
        /// ones. An all-digit segment such as subscriptions/42 therefore goes to
        /// GetUserSubscriptions, which may forward it here, while other strings arrive directly.
        /// </summary>
        [HttpGet]
        [Route("subscriptions/{subscriptionId}")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(StatusCodes.Status201Created, "Subscription was found. Read the response for the full subscription details.", typeof(SubscriptionVM))]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "No subscription found using the given request parameters.")]
        public IActionResult GetSubscriptionById([FromRoute] string subscriptionId)
        {
            SubscriptionDTO subscriptionDTO;
            try
            {
                subscriptionDTO = SbcApiRepository.GetSubscription(SessionToken, subscriptionId);
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsNotAuthorized(ex))
            {
                throw;
            }
            catch (Exception ex)
            {
                return StatusCode(StatusCodes.Status404NotFound, new DataVM<string>(ex.Message));
            }
            return subscriptionDTO == null && ModelState.IsValid ? StatusCode(StatusCodes.Status404NotFound, new DataVM<string>("cannot get subscription details.")) : FromEntity(subscriptionDTO, new Func<SubscriptionDTO, object>(Project));
        }

        [HttpGet]
        [Route("subscriptions")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(StatusCodes.Status200OK, "Loading Subscriptions successful, obtain the list of Subscriptions from the body.", typeof(SubscriptionsVM))]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "No subscription found with the given request parameters.")]
        [SwaggerResponse(StatusCodes.Status400BadRequest, "The request is invalid. Please check input parameter values.")]
        
        public IActionResult GetSubscriptions([FromQuery] QueryDetailsVM queryDetails)
        {
            QueryResult<SubscriptionDTO> subscriptionResult;
            try
            {
                // The query string is bound into QueryDetailsVM and passed to the repository
                // unchanged.
                subscriptionResult = SbcApiRepository.GetSubscriptions(SessionToken, queryDetails);
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsNotAuthorized(ex))
            {
                throw;
            }
            catch (Exception ex)
            {
                // Non-authorization failures become 404 carrying the exception message.
                return StatusCode(StatusCodes.Status404NotFound, new DataVM<string>(ex.Message));
            }
            // A null result with valid ModelState yields 404; otherwise FromResult gets the query
            // result and a lambda that projects each DTO through Project into the SubscriptionsVM
            // array.
            return subscriptionResult == null && ModelState.IsValid ? StatusCode(StatusCodes.Status404NotFound, new DataVM<string>("Subscriptions are not found. Possible reason could be that the requested Subscriptions does not exist.")) : FromResult<SubscriptionDTO>(subscriptionResult, res => new SubscriptionsVM()
            {
                Subscriptions = res.Select<SubscriptionDTO, SubscriptionVM>(new Func<SubscriptionDTO, SubscriptionVM>(Project)).ToArray<SubscriptionVM>()
            }, true);
        }

        [HttpGet]
        [Route("subscriptions/{userId:int}")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(StatusCodes.Status200OK, "Subscription was found. Read the response for the full subscription details.", typeof(SubscriptionsVM))]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "No subscription found using the given request parameters.")]
        [SwaggerResponse(StatusCodes.Status400BadRequest, "The request is invalid. Please check input parameter values.")]
        public IActionResult GetUserSubscriptions([FromRoute] int userId)
        {
            QueryResult<SubscriptionDTO> subscriptionResult;
            // check ID
            try
            {
                // The number is first tried as a user id; only a null user result reinterprets it
                // as a subscription id, e.g. subscriptions/42 with no user 42 is answered by
                // GetSubscriptionById("42").
                var userResult = SbcApiRepository.GetUser(SessionToken, userId);
                // try as subscription
                if (userResult == null)
                {
                    // This return sits inside the try, so an exception thrown by the forwarded
                    // lookup is also caught by the empty catch below, and execution continues to
                    // the user-subscription query.
                    return GetSubscriptionById(userId.ToString());
                }
            }
            catch { }

            // Reached when a user was found or when the block above threw, because the empty catch
            // discards every exception from it.
            try
            {
                subscriptionResult = SbcApiRepository.GetUserSubscriptions(SessionToken, userId);
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsNotAuthorized(ex))
            {
                throw;
            }
            catch (Exception)
            {
                // The exception message is not exposed here; every non-authorization failure gets
                // the same fixed text.
                return StatusCode(StatusCodes.Status404NotFound, new DataVM<string>("Subscriptions are not found. Possible reason could be that the requested Subscriptions does not exist."));
            }

            return subscriptionResult == null && ModelState.IsValid ? StatusCode(StatusCodes.Status404NotFound, new DataVM<string>("No subscription found using the given request parameters.")) : FromResult<SubscriptionDTO>(subscriptionResult, res => new SubscriptionsVM()
            {
                Subscriptions = res.Select<SubscriptionDTO, SubscriptionVM>(new Func<SubscriptionDTO, SubscriptionVM>(Project)).ToArray<SubscriptionVM>()
            }, true);
        }


        [HttpPatch]
        [Route("subscriptions/{userId:int}/{articleId:int}")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(StatusCodes.Status200OK, "Subscription was updated.", typeof(SubscriptionVM))]
        [SwaggerResponse(StatusCodes.Status400BadRequest, "Subscription update failed due to invalid malformed syntax.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Subscription update failed. See error message for more information.")]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        
        public IActionResult UpdateSubscription([FromRoute] int userId, [FromRoute] int articleId, [FromBody] EditSubscriptionVM subscription)
        {
            SubscriptionDTO subscriptionDTO;
            try
            {
                // The route pair identifies the subscription and the mapped EditSubscriptionDTO
                // carries the changes; non-authorization exceptions become 404 with their message.
                subscriptionDTO = SbcApiRepository.UpdateSubscription(SessionToken, userId, articleId, _mapper.Map<EditSubscriptionDTO>(subscription));
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsNotAuthorized(ex))
            {
                throw;
            }
            catch (Exception ex)
            {
                return StatusCode(StatusCodes.Status404NotFound, new DataVM<string>(ex.Message));
            }
            // Returns 404 only when the repository gave null while ModelState is valid; otherwise
            // Project is applied to the returned DTO and sent with 200.
            return subscriptionDTO == null && ModelState.IsValid ? StatusCode(StatusCodes.Status404NotFound, new DataVM<string>("cannot update subscription")) : (IActionResult)Ok(Project(subscriptionDTO));
        }

        [HttpPatch]
        [Route("subscriptions/{subscriptionId}")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(StatusCodes.Status200OK, "Subscription was updated.", typeof(SubscriptionVM))]
        [SwaggerResponse(StatusCodes.Status400BadRequest, "Subscription update failed due to invalid input parameters.")]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Subscription update failed. See error message for more information.")]
        public IActionResult UpdateSubscription([FromRoute] string subscriptionId, [FromBody] EditSubscriptionVM subscription)
        {
            SubscriptionDTO subscriptionDTO;
            try
            {
                subscriptionDTO = SbcApiRepository.UpdateSubscription(SessionToken, subscriptionId, _mapper.Map<EditSubscriptionDTO>(subscription));
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsNotAuthorized(ex))
            {
                throw;
            }
            catch (Exception ex)
            {
                return StatusCode(StatusCodes.Status404NotFound, new DataVM<string>(ex.Message));
            }
            // Unlike the numeric overload, this check ignores ModelState, so any null DTO yields
            // 404.
            return subscriptionDTO == null ? StatusCode(StatusCodes.Status404NotFound, new DataVM<string>("cannot update subscription")) : (IActionResult)Ok(Project(subscriptionDTO));
        }

        [HttpDelete]
        [Route("subscriptions/{userId:int}/{articleId:int}")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(StatusCodes.Status204NoContent, "Subscription was deleted.")]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Subscription was not deleted. See error message for more information.")]
        public IActionResult DeleteSubscription([FromRoute] int userId, [FromRoute] int articleId)
        {
            bool result;

            try
            {
                result = SbcApiRepository.DeleteSubscription(SessionToken, userId, articleId);
            }
            catch (SbcFaultException ex) when (SBCFaultCodes.IsNotAuthorized(ex))
            {
                throw;
            }
            catch (Exception ex)
            {
                return StatusCode(StatusCodes.Status404NotFound, new DataVM<string>(ex.Message));
            }

            // Exceptions are mapped above, and FromDeleteResult decides the response from the
            // repository's boolean.
            return FromDeleteResult(result);
        }

        /// <summary>
        /// maxlength(50) keeps ids longer than 50 characters from matching. A numeric id still
        /// lands here because the int-keyed delete needs two segments.
        /// </summary>
        [HttpDelete]
        [Route("subscriptions/{subscriptionId:maxlength(50)}")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(StatusCodes.Status204NoContent, "Subscription successfully deleted.")]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Subscription was not deleted. See error message for more information.")]
        public IActionResult DeleteSubscription([FromRoute] string subscriptionId)
        {
            // There is no try block here, so repository exceptions of every kind propagate out of
            // the action.
            bool result = SbcApiRepository.DeleteSubscription(SessionToken, subscriptionId);
            return FromDeleteResult(result);
        }



        [HttpDelete]
        [Route("users/{userId:int}/subscriptions")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(StatusCodes.Status204NoContent, "Subscriptions successfully deleted.")]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status404NotFound, "Subscriptions are not deleted. See error message for more information.")]
        public IActionResult DeleteSubscriptions([FromRoute] int userId)
        {
            // One repository call covers the user's subscriptions; as in the id-based delete,
            // exceptions are not caught.
            bool result = SbcApiRepository.DeleteSubscriptions(SessionToken, userId);
            return FromDeleteResult(result);
        }

        [HttpPost]
        [Route("subscriptions/{subscriptionId:maxlength(50)}/claim")]
        [SbcAuth]
        [SwaggerGroup("Subscriptions")]
        [SwaggerResponse(StatusCodes.Status200OK, "Subscription successfully claimed.", typeof(SubscriptionClaimResultVM))]
        [SwaggerResponse(StatusCodes.Status400BadRequest, "No user with the given ID found.", typeof(SubscriptionClaimResultVM))]
        [SwaggerResponse(StatusCodes.Status401Unauthorized, "Wrong session token.")]
        [SwaggerResponse(StatusCodes.Status403Forbidden, "Claiming is not allowed. See response for details", typeof(SubscriptionClaimResultVM))]
        [SwaggerResponse(StatusCodes.Status404NotFound, "No subscription with the given ID found", typeof(SubscriptionClaimResultVM))]
        [SwaggerResponse(StatusCodes.Status409Conflict, "Claiming was not possible due to a conflict. See response for details.", typeof(SubscriptionClaimResultVM))]
        [SwaggerResponse(StatusCodes.Status500InternalServerError, "Claiming was not possible due to an internal error. Contact the service operator.", typeof(SubscriptionClaimResultVM))]
        public IActionResult ClaimSubscription([FromRoute] string subscriptionId, [FromBody] SubscriptionClaimRequestVM request = null)
        {
            // The body is optional; a missing one becomes an empty view model so the mapping and
            // the HasValue check below never receive null.
            if (request == null)
            {
                request = new SubscriptionClaimRequestVM();
            }

            // The using alias binds SubscriptionClaimRequest to the WCFInterfaces type, so this
            // builds the repository-level request.
            var claimRequest = _mapper.Map<SubscriptionClaimRequest>(request);

            // When the caller names no new owner, the user behind the session token becomes the
            // owner.
            if (!request.NewSubscriptionOwnerUserId.HasValue)
            {
                claimRequest.NewSubscriptionOwnerUserId = SbcApiRepository.GetCurrentUserId(SessionToken);
            }

            // Set after mapping so the route id always overrides anything the mapper copied from
            // the body.
            claimRequest.SubscriptionId = subscriptionId;

            var result = SbcApiRepository.ClaimSubscription(SessionToken, claimRequest);

            // Each listed result code selects a status while the mapped result stays the body, so
            // the detailed reason remains readable on failures too.
            switch(result.ResultCode)
            {
                case WCFInterfaces.SubscriptionClaimResultCode.Successful:
                    return Ok(_mapper.Map<SubscriptionClaimResultVM>(result));
                // These three outcomes are refusals based on current ownership or quota and share
                // 403.
                case WCFInterfaces.SubscriptionClaimResultCode.OwnedByOtherUser:
                case WCFInterfaces.SubscriptionClaimResultCode.AlreadyClaimedByCurrentUser:
                case WCFInterfaces.SubscriptionClaimResultCode.NotClaimableAsPartOfAdditionalQuota:
                    return StatusCode(StatusCodes.Status403Forbidden, _mapper.Map<SubscriptionClaimResultVM>(result));
                // Status and perpetual-license conflicts share 409.
                case WCFInterfaces.SubscriptionClaimResultCode.WrongSubscriptionStatus:
                case WCFInterfaces.SubscriptionClaimResultCode.ObsoletePerpetualpLicenseConflict:
                    return StatusCode(StatusCodes.Status409Conflict, _mapper.Map<SubscriptionClaimResultVM>(result));
                case WCFInterfaces.SubscriptionClaimResultCode.SubscriptionNotFound:
                    return NotFound(_mapper.Map<SubscriptionClaimResultVM>(result));
                case WCFInterfaces.SubscriptionClaimResultCode.UserNotFound:
                    // A missing target user is a 400, keeping 404 for a missing subscription.
                    return StatusCode (StatusCodes.Status400BadRequest, _mapper.Map<SubscriptionClaimResultVM> (result));
                case WCFInterfaces.SubscriptionClaimResultCode.InternalError:
                    return StatusCode(StatusCodes.Status500InternalServerError, _mapper.Map<SubscriptionClaimResultVM>(result));
                default:
                    // Unlisted codes are not passed through the mapper; a new view model carrying
                    // UnknownReason is returned with 500.
                    return StatusCode(StatusCodes.Status500InternalServerError, new SubscriptionClaimResultVM { ResultCode = ViewModel.v11.SubscriptionClaimResultCode.UnknownReason });
            }
        }
    }
}
