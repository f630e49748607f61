/*
 * Exposes the version 9.0 user endpoints: listing and email lookup, reading and updating GNSS
 * settings, updating, creating, deleting or deactivating a user, and three password-reminder
 * requests. Every call goes to the shared repository with the session token. Request view models
 * are turned into DTOs, and results are turned back into view models, partly by hand and partly
 * through the injected AutoMapper instance. The write endpoints share one error scheme: specific
 * SbcFaultException codes map to 400 or 409, faults that SBCFaultCodes.IsNotAuthorized recognises
 * are rethrown untouched, and any other exception becomes a status code carrying an
 * SbcErrorMessage with the exception's message.
 */
using System;
using System.Linq;
using System.Net;
using AutoMapper;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v9;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v9
{
	/// <summary>
	/// Provides methods for user related requests.
	/// </summary>
	[ApiVersion("9.0")]
	[Route("v{version:apiVersion}/users")]
	public sealed class UserController : SbcBaseController
	{
		/// <summary>
		/// Used for enum conversions in the list projections and for whole-object mapping between
		/// view models and DTOs in the update and create paths.
		/// </summary>
		private readonly IMapper _mapper;

		/// <summary>
		/// Initializes a new instance of UserController with the given IoC container.
		/// </summary>
		/// <param name="sbcApiRepository">The repository to use.</param>
		/// <param name="mapper">The automapper instance to use.</param>
		public UserController(ISbcApiRepository sbcApiRepository, IMapper mapper) : base(sbcApiRepository)
		{
			// Guarding at construction means none of the action methods needs to check the mapper.
			_mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
		}

		/// <summary>
		/// Load users. Results are paged
		/// </summary>
		/// <remarks>Load users. Results are paged</remarks>
		/// <param name="queryDetails"></param>
		/// <returns></returns>
		[HttpGet]
		[Route("")]
		[SbcAuth]
		[SwaggerGroup("Users")]
		[SwaggerResponse(200, "Loading Users successful, obtain the list of users from the body.", typeof(UsersVM))]
		[SwaggerResponse(401, "Wrong session token.")]
		[SwaggerResponse(404, "No users found with the given request parameters.")]
		[SwaggerResponse(400,
			"The request is invalid. Please check input parameter values.")]
		public IActionResult GetUsers([FromQuery] QueryDetailsVM queryDetails)
		{
			// Unlike the v11 controllers there is no null-to-404 branch here; whatever the
			// repository returns, including null, goes straight to FromResult.
			var result = SbcApiRepository.GetUsers(SessionToken, queryDetails);
			// The projection builds a fresh UserGnssVM from x.Gnss field by field and sets
			// Password to null, so the password is never part of a list response whatever the DTO
			// carries.
			return FromResult(result,
				cb => new UsersVM
				{
					Users = cb.Select(x => new UserVM()
					{
						UserId = x.UserId,
						Created = x.Created,
						Gnss = new UserGnssVM()
						{
							DisconnectTime = x.Gnss.DisconnectTime,
							FtpPushForDetailedConnectionLogs = x.Gnss.FtpPushForDetailedConnectionLogs,
							GenerateDetailedConnectionLog = x.Gnss.GenerateDetailedConnectionLog,
							GenerateNmeaDataLogs = x.Gnss.GenerateNmeaDataLogs,
							IncludeInConnectionLog = x.Gnss.IncludeInConnectionLog,
							IncognitoLiveView = x.Gnss.IncognitoLiveView,
							IncognitoReporting = x.Gnss.IncognitoReporting,
							MaxSimultaneousAccess = x.Gnss.MaxSimultaneousAccess
						},
						Owner = _mapper.Map<OwnerVM>(x.Owner),
						LastLogonTime = x.LastLogonTime,
						LastActionTime = x.LastActionTime,
						LastActionType = _mapper.Map<LastActionTypeVM>(x.LastActionType),
						ExpiryTime = x.ExpiryTime,
						Organization = x.Organization,
						UserName = x.UserName,
						Password = null,
						Email = x.Email,
						Role = _mapper.Map<UserRoleVM>(x.Role),
						Status = _mapper.Map<UserStatusVM>(x.Status),
						AuthenticationMode = _mapper.Map<AuthenticationModeVM>(x.AuthenticationMode),
						AlertIfBelowLimit = x.AlertIfBelowLimit,
						GrantListAccess = x.GrantListAccess,
						GrantDownloadAccess = x.GrantDownloadAccess,
						GrantSubscriptionView = x.GrantSubscriptionView,
						GrantSubscriptionCreation = x.GrantSubscriptionCreation,
						GrantGeoFenceCreation = x.GrantGeoFenceCreation,
						GrantSubscriptionManagement = x.GrantSubscriptionManagement,
						BreakReason = x.BreakReason,
						PasswordMustBeChanged = x.PasswordMustBeChanged
					}).ToArray()
				});
		}

		/// <summary>
		/// Gets Gnss settings for the given user.
		/// </summary>
		/// <param name="userId"></param>
		/// <returns></returns>
		[HttpGet]
		[Route("{userId:int}/gnss")]
		[SbcAuth]
		[SwaggerGroup("Users")]
		[SwaggerResponse(200, "User GNSS details were found. Read the response for the full user details.", typeof(UserGnssVM))]
		[SwaggerResponse(401, "Wrong session token.")]
		[SwaggerResponse(404, "User not found .")]
		public IActionResult GetUserGnss(
			[FromRoute] int userId)
		{
			// This endpoint checks for null itself, so a missing user becomes a 404 before
			// FromEntity is called and Project never receives null on this path.
			var result = SbcApiRepository.GetUserGnss(SessionToken, userId);
			if (result == null)
			{
				return StatusCodeWithReason((int)HttpStatusCode.NotFound, "can't find a user");
			}
			return FromEntity(result, Project);
		}

		/// <summary>
		/// Shared by GetUserGnss and UpdateUserGnss so both endpoints return the same eight GNSS
		/// settings in the same shape; it reads every property of x, so x must not be null.
		/// </summary>
		private static UserGnssVM Project(UserGnssDTO x) =>
			new UserGnssVM
			{
				IncludeInConnectionLog = x.IncludeInConnectionLog,
				MaxSimultaneousAccess = x.MaxSimultaneousAccess,
				DisconnectTime = x.DisconnectTime,
				GenerateDetailedConnectionLog = x.GenerateDetailedConnectionLog,
				FtpPushForDetailedConnectionLogs = x.FtpPushForDetailedConnectionLogs,
				GenerateNmeaDataLogs = x.GenerateNmeaDataLogs,
				IncognitoLiveView = x.IncognitoLiveView,
				IncognitoReporting = x.IncognitoReporting,
			};

		/// <summary>
		/// Search for a user with the given email.
		/// </summary>
		/// <remarks>Search for a user with the given email.</remarks>
		/// <param name="email">The email of the user to be requested.</param>
		/// <returns></returns>
		[HttpGet]
		[ActionName("users/email")]
		[Route("email/{email}")]
		[SbcAuth]
		[SwaggerGroup("Users")]
		[SwaggerResponse(200, "User was found. Read the response for the full user details.", typeof(UsersVM))]
		[SwaggerResponse(401, "Wrong session token.")]
		[SwaggerResponse(404, "User not found .")]
		public IActionResult GetUserByEmail(
			[FromRoute] string email)
		{
			// The repository returns a collection instead of a single user, so the response is a
			// UsersVM that can hold several matches. It is built with the same projection as
			// GetUsers, including the nulled Password.
			var result = SbcApiRepository.GetUsersByEmail(SessionToken, email);
			return FromResult(result,
				cb => new UsersVM
				{
					Users = cb.Select(x => new UserVM()
					{
						UserId = x.UserId,
						Created = x.Created,
						Gnss = new UserGnssVM()
						{
							DisconnectTime = x.Gnss.DisconnectTime,
							FtpPushForDetailedConnectionLogs = x.Gnss.FtpPushForDetailedConnectionLogs,
							GenerateDetailedConnectionLog = x.Gnss.GenerateDetailedConnectionLog,
							GenerateNmeaDataLogs = x.Gnss.GenerateNmeaDataLogs,
							IncludeInConnectionLog = x.Gnss.IncludeInConnectionLog,
							IncognitoLiveView = x.Gnss.IncognitoLiveView,
							IncognitoReporting = x.Gnss.IncognitoReporting,
							MaxSimultaneousAccess = x.Gnss.MaxSimultaneousAccess
						},
						Owner = _mapper.Map<OwnerVM>(x.Owner),
						LastLogonTime = x.LastLogonTime,
						LastActionTime = x.LastActionTime,
						LastActionType = _mapper.Map<LastActionTypeVM>(x.LastActionType),
						ExpiryTime = x.ExpiryTime,
						Organization = x.Organization,
						UserName = x.UserName,
						Password = null,
						Email = x.Email,
						Role = _mapper.Map<UserRoleVM>(x.Role),
						Status = _mapper.Map<UserStatusVM>(x.Status),
						AuthenticationMode = _mapper.Map<AuthenticationModeVM>(x.AuthenticationMode),
						AlertIfBelowLimit = x.AlertIfBelowLimit,
						GrantListAccess = x.GrantListAccess,
						GrantDownloadAccess = x.GrantDownloadAccess,
						GrantSubscriptionView = x.GrantSubscriptionView,
						GrantSubscriptionCreation = x.GrantSubscriptionCreation,
						GrantGeoFenceCreation = x.GrantGeoFenceCreation,
						GrantSubscriptionManagement = x.GrantSubscriptionManagement,
						BreakReason = x.BreakReason,
						PasswordMustBeChanged = x.PasswordMustBeChanged
					}).ToArray()
				});
		}

		/// <summary>
		/// Delete a user, or deactivate a user.
		/// </summary>
		/// <remarks>Deactivate a user, or delete the user completely from the system, if the optional parameters are not provided then it will only deactivate the user. 
		/// The Requesting user can't deactivate/delete it's own account.
		/// The 'UserdeleteRequest' object is not completely optional, it should be set to null if the delete request is not required (i.e only deactivate the account).
		/// The flag is optional only when the object is set to null, if the object is set the delete flag is a mandatory flag 
		/// </remarks>
		/// <param name="userId">The user id of the user to be deactivated / deleted.</param>
		/// <param name="userDeleteRequestVm">Use this flag set to 'true' in order to completely delete the user. Use this flag only if you want to delete the user, else set the object to null for channel upgrade.</param>
		/// <returns></returns>
		[HttpDelete]
		[Route("{userId:int}")]
		[SbcAuth]
		[SwaggerGroup("Users")]
		[SwaggerResponse(204, "User successfully deactivated / deleted.")]
		[SwaggerResponse(401, "Wrong session token.")]
		[SwaggerResponse(400, "User deactivation / deletion failed due to invalid input parameters.")]
		[SwaggerResponse(404, "User not found.")]
		[SwaggerResponse(409, "User was not deleted. It is required to delete all subscriptions of this user first.")]
		public IActionResult DeleteUser(
			[FromRoute] int userId, [FromBody, SwaggerOptional] UserDeleteRequestVM userDeleteRequestVm)
		{
			bool result;
			try
			{
				// A missing body, or a Delete value that is not true, fails the comparison with
				// true, so only an explicit true deletes and every other case deactivates. For
				// example, a DELETE on user 42 with no body calls DeactivateUser(token, 42).
				result = userDeleteRequestVm?.Delete == true
					? this.SbcApiRepository.DeleteUser(SessionToken, userId)
					: this.SbcApiRepository.DeactivateUser(SessionToken, userId);
			}
			catch (SbcFaultException exception) when (exception.Code.Equals("CannotDeleteSubExists"))
			{
				// The catch filters are tried in order, so these specific fault codes are handled
				// before the general clauses below; CannotDeleteSubExists maps to 409, matching
				// the documented case of remaining subscriptions.
				return StatusCode((int)HttpStatusCode.Conflict, new SbcErrorMessage(exception.Message));
			}
			catch (SbcFaultException exception) when (exception.Code.Equals("SelfDeletionOrDeactivationNotAllowed"))
			{
				// The fault code SelfDeletionOrDeactivationNotAllowed is reported as 400 and not
				// as 409 or 404.
				return StatusCode((int)HttpStatusCode.BadRequest, new SbcErrorMessage(exception.Message));
			}
			catch (SbcFaultException e) when (SBCFaultCodes.IsNotAuthorized(e)) 
			{ 
				// Authorization faults are rethrown with their original stack trace so they leave
				// this method instead of being caught by the general clause below and reported as
				// 404.
				throw;
			}
			catch (Exception exception)
			{
				// Any other failure, including faults with codes not listed above, is reported as
				// 404 carrying the exception's message.
				return StatusCode((int)HttpStatusCode.NotFound, new SbcErrorMessage(exception.Message));
			}

			// Reached only when the repository call returned normally; the boolean it returned is
			// turned into the response by FromDeleteResult.
			return FromDeleteResult(result);
		}

		/// <summary>
		/// Updates a given user and returns the updated user.
		/// </summary>
		/// <remarks>Updates a given user and returns the updated user.
		/// 
		/// 
		/// Please make sure to always provide all properties for AddOn `PropertyValues`.</remarks>
		/// <param name="userInput"></param>
		/// <param name="userId">Id of user to be updated.</param>
		/// <returns></returns>
		[HttpPut]
		[Route("{userId:int}")]
		[SbcAuth]
		[SwaggerGroup("Users")]
		[SwaggerResponse(200, "User successfully updated. Read the response for the full user detail.", typeof(UserVM))]
		[SwaggerResponse(400, "User update failed due to invalid input parameters.")]
		[SwaggerResponse(404, "User update failed. See error message for more information.")]
		[SwaggerResponse(401, "Wrong session token.")]
		public IActionResult UpdateUser(
			[FromRoute] int userId,
			[FromBody] EditUserVM userInput)
		{
			UserDTO user;
			try
			{
				// The input is mapped to EditUserDTO before the call, and the same ModelState
				// instance is passed in, so the IsValid check below reads it after the repository
				// call.
				user = SbcApiRepository.UpdateUser(SessionToken, userId, _mapper.Map<EditUserDTO>(userInput), ModelState);
			}
			catch (SbcFaultException exception) when (exception.Code.Equals("DealerAdminCannotDowngradeDealerAdminToUser"))
			{
				// Both dealer-admin role-change faults resolve through the private BadRequest
				// overload to a 400 with the fault's message.
				return BadRequest(exception);
			}
			catch (SbcFaultException exception) when (exception.Code.Equals("DealerAdminCannotUpgradeUserToDealerAdmin"))
			{
				return BadRequest(exception);
			}
			catch (SbcFaultException e) when (SBCFaultCodes.IsNotAuthorized(e))
			{
				// As in DeleteUser, authorization faults skip the general 404 clause.
				throw;
			}
			catch (Exception e)
			{
				return StatusCode((int)HttpStatusCode.NotFound, new SbcErrorMessage(e.Message));
			}
			// A null user counts as not found only when the model state is still valid; with
			// invalid model state the null is passed on to the mapper and Ok.
			if (user == null && ModelState.IsValid)
			{
				return StatusCode((int)HttpStatusCode.NotFound, new SbcErrorMessage("cannot update User"));
			}
			return Ok(_mapper.Map<UserVM>(user));
		}

		/// <summary>
		/// For an SbcFaultException argument, overload resolution picks this private method over
		/// ControllerBase.BadRequest(object), so the response body holds only the fault's message
		/// wrapped in an SbcErrorMessage.
		/// </summary>
		private IActionResult BadRequest(SbcFaultException fe)
		{
			return StatusCode((int)HttpStatusCode.BadRequest, new SbcErrorMessage(fe.Message));
		}

		/// <summary>
		/// Updates a given user's Gnss and returns the updated user.
		/// </summary>
		/// <remarks>Updates a given user's Gnss and returns the updated user.</remarks>
		/// <param name="gnssInput"></param>
		/// <param name="userId">Id of user to be updated.</param>
		/// <returns></returns>
		[HttpPut]
		[Route("{userId:int}/gnss")]
		[SbcAuth]
		[SwaggerGroup("Users")]
		[SwaggerResponse(200, "User GNSS settings successfully updated. Read the response for the full detail.", typeof(UserGnssVM))]
		[SwaggerResponse(400, "User GNSS update failed due to invalid malformed syntax.")]
		[SwaggerResponse(404, "User GNSS update failed. See error message for more information.")]
		[SwaggerResponse(401, "Wrong session token.")]
		public IActionResult UpdateUserGnss(
			[FromRoute] int userId,
			[FromBody] EditUserGnssVM gnssInput)
		{
			UserGnssDTO userGnss;
			try
			{
				// The GNSS input goes through AutoMapper to EditUserGnssDTO, while the response
				// uses the hand-written Project, so the request and response mappings are defined
				// in different places.
				userGnss = SbcApiRepository.UpdateUserGnss(SessionToken, userId, _mapper.Map<EditUserGnssDTO>(gnssInput));
			}
			catch (SbcFaultException e) when (SBCFaultCodes.IsNotAuthorized(e))
			{
				throw;
			}
			catch (Exception e)
			{
				// Every non-authorization failure, whatever its cause, becomes a 404 with the
				// exception's message.
				return NotFound(new SbcErrorMessage(e.Message));
			}
			// ModelState is not passed to this repository call, so it reflects model binding of
			// gnssInput only; a null result counts as not found only when binding succeeded.
			if (userGnss == null && ModelState.IsValid)
			{
				return NotFound(new SbcErrorMessage("cannot find User"));
			}
			return Ok(Project(userGnss));
		}

		/// <summary>
		/// Request to send, by email, the user password for the provided email address.
		/// </summary>
		/// <remarks>Request to send, by email, the user password for the provided email address.</remarks>
		/// <param name="email"></param>
		/// <returns></returns>
		[HttpDelete]
		[Route("email/{email}/password")]
		[SwaggerGroup("Users")]
		[SwaggerResponse(204, "E-mail sent.")]
		public IActionResult ForgottenUserPasswordByEmail(
			[FromRoute] string email)
		{
			// None of the three password-reminder endpoints carries SbcAuth. Each answers 204 once
			// the repository call returns, without reporting whether the email matched a user, and
			// an exception from the call is not caught here.
			SbcApiRepository.UserForgottenPasswordByEmail(email);
			return NoContent();
		}

		/// <summary>
		/// Request to send, by email, the user password for the provided user name.
		/// </summary>
		/// <remarks>Request to send, by email, the user password for the provided user name.</remarks>
		/// <param name="userName"></param>
		/// <returns></returns>
		[HttpDelete]
		[Route("username/{userName}/password")]
		[SwaggerGroup("Users")]
		[SwaggerResponse(204, "E-mail sent.")]
		public IActionResult ForgottenUserPasswordByUserName(
			[FromRoute] string userName)
		{
			// Same pattern keyed by user name; the string overload of UserForgottenPassword is
			// chosen by the argument type.
			SbcApiRepository.UserForgottenPassword(userName);
			return NoContent();
		}

		/// <summary>
		/// Request to send, by email, the user password for the provided user Id.
		/// </summary>
		/// <remarks>Request to send, by email, the user password for the provided user Id.</remarks>
		/// <param name="userId"></param>
		/// <returns></returns>
		[HttpDelete]
		[Route("{userId:int}/password")]
		[SwaggerGroup("Users")]
		[SwaggerResponse(204, "E-mail sent.")]
		public IActionResult ForgottenUserPassword(
			[FromRoute] int userId)
		{
			// The int overload of UserForgottenPassword handles the id route; the :int route
			// constraint keeps non-numeric ids from reaching this action.
			SbcApiRepository.UserForgottenPassword(userId);
			return NoContent();
		}

		/// <summary>
		/// Creates a new user.
		/// </summary>
		/// <remarks>Creates a new user.
		/// 
		/// Required are those properties whose AddIn are not marked as optional, namely: `UserName, Password, Role, Owner, Organization, AuthenticationMode, and 5 required bools`.
		/// 
		/// Also note that `Password` must be in the correct format.
		/// 
		/// To see accepted formats, see `Alrinor.Spider.Backoffice.frmNewUser`.
		/// 
		/// Please make sure to always provide all properties for AddOn `PropertyValues`.</remarks>
		/// <param name="userInput">Details for the user to be created.</param>
		/// <returns></returns>
		[HttpPost]
		[Route("")]
		[SbcAuth]
		[SwaggerGroup("Users")]
		[SwaggerResponse(201, "User successfully created. Read the response for the full user details.", typeof(UserVM))]
		[SwaggerResponse(400, "User create failed due to invalid input parameters.")]
		[SwaggerResponse(409, "User already exists.")]
		[SwaggerResponse(401, "Wrong session token.")]
		public IActionResult CreateUser([FromBody] EditUserVM userInput)
		{
			// A null or empty password is recorded as a model error before the repository call,
			// without returning early; the same ModelState instance is passed to CreateUser below,
			// so the error travels into that call.
			if (string.IsNullOrEmpty(userInput.Password))
			{
				ModelState.AddModelError("password", "missing value");
			}

			try
			{
				// The created DTO is mapped back to UserVM and returned through Created, which is
				// documented as 201.
				var user = SbcApiRepository.CreateUser(SessionToken, _mapper.Map<EditUserDTO>(userInput), ModelState);
				return Created(_mapper.Map<UserVM>(user));
			}
			catch (SbcFaultException e) when (SBCFaultCodes.IsNotAuthorized(e))
			{
				throw;
			}
			catch (Exception e)
			{
				// Every exception other than an authorization fault is reported as 409 with its
				// message, whatever its actual cause.
				return StatusCode((int)HttpStatusCode.Conflict, new SbcErrorMessage(e.Message));
			}
		}
	}
}
