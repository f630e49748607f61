/*
 * Version 10.0 user endpoints, all routed under v{version}/users. Each action calls the repository
 * from the base controller, usually with the session token the base controller supplies, and turns
 * results into view models via AutoMapper or the local Project method. Failures are translated
 * into status codes with an ErrorVM message. Not-authorized SbcFaultExceptions are rethrown every
 * time so they leave the action unchanged. The three forgotten-password actions carry no SbcAuth
 * and use no session token.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using AutoMapper;
using JetBrains.Annotations;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;


namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v10
{
    [ApiVersion("10.0")]
    [Route("v{version:apiVersion}/users")]
    public sealed class UserController : SbcBaseController
    {
        /// <summary>
        /// Shared mapper injected from the container; it converts view models to DTOs on the way in
        /// and DTOs to view models on the way out.
        /// </summary>
        private readonly IMapper _mapper;

        public UserController(ISbcApiRepository sbcApiRepository, IMapper mapper)
            : base(sbcApiRepository)
        {
            // A null mapper fails construction at once instead of at the first request.
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }


        [HttpGet]
        [Route("")]
        [SbcAuth]
        [SwaggerGroup("Users")]
        [SwaggerResponse(
            (int) HttpStatusCode.OK,
            "Loading Users successful, obtain the list of users from the body.",
            typeof(ViewModel.v10.UsersVM))]
        [SwaggerResponse(
            (int) HttpStatusCode.Unauthorized,
            "Wrong session token.")]
        [SwaggerResponse(
            (int) HttpStatusCode.NotFound,
            "No users found with the given request parameters.")]
        [SwaggerResponse(
            (int) HttpStatusCode.BadRequest,
            "The request is invalid. Please check input parameter values.")]
        public IActionResult GetUsers([FromQuery] QueryDetailsVM queryDetails)
        {
            var queryResult = SbcApiRepository.GetUsers(SessionToken, queryDetails);
            // The repository result and a projector from UserDTO[] to UsersVM go to FromResult on
            // the base controller, which builds the response.
            return FromResult(queryResult, (UserDTO[] users) => new ViewModel.v10.UsersVM { Users = _mapper.Map<ViewModel.v10.UserVM[]>(users) }, true);
        }


        [HttpGet]
        [Route("{userId:int}/gnss")]
        [SbcAuth]
        [SwaggerGroup("Users")]
        [SwaggerResponse(
            (int) HttpStatusCode.OK,
            "User GNSS details were found. Read the response for the full user details.",
            typeof(ViewModel.v10.UserGnssVM))]
        [SwaggerResponse(
            (int) HttpStatusCode.Unauthorized,
            "Wrong session token.")]
        [SwaggerResponse(
            (int)HttpStatusCode.NotFound,
            "User not found .")]
        public IActionResult GetUserGnss([FromRoute] int userId)
        {
            var user = SbcApiRepository.GetUserGnss(SessionToken, userId);
            if (user == null)
            {
                // A null result means no user, answered with 404 and a reason.
                return StatusCodeWithReason((int)HttpStatusCode.NotFound, "can't find a user");
            }

            // Project is passed as a method group, so FromEntity applies it to the DTO.
            return FromEntity(user, Project);
        }


        [ActionName("users/email")]
        [HttpGet]
        [Route("email/{email}")]
        [SbcAuth]
        [SwaggerGroup("Users")]
        [SwaggerResponse(
            (int) HttpStatusCode.OK,
            "User was found. Read the response for the full user details.",
            typeof(ViewModel.v10.UsersVM))]
        [SwaggerResponse(
            (int) HttpStatusCode.Unauthorized,
            "Wrong session token.")]
        [SwaggerResponse(
            (int) HttpStatusCode.NotFound,
            "User not found .")]
        public IActionResult GetUserByEmail([FromRoute] string email)
        {
            var queryResult = SbcApiRepository.GetUsersByEmail(SessionToken, email);
            // Same projection as GetUsers, so even a single match comes back as a UsersVM list.
            return FromResult(queryResult, (UserDTO[] users) => new ViewModel.v10.UsersVM { Users = _mapper.Map<ViewModel.v10.UserVM[]>(users) }, true);
        }


        [HttpDelete]
        [Route("{userId:int}")]
        [SbcAuth]
        [SwaggerGroup("Users")]
        [SwaggerResponse(
            (int) HttpStatusCode.NoContent,
            "User successfully deactivated / deleted.")]
        [SwaggerResponse(
            (int) HttpStatusCode.Unauthorized,
            "Wrong session token.")]
        [SwaggerResponse(
            (int) HttpStatusCode.BadRequest,
            "User deactivation / deletion failed due to invalid input parameters.")]
        [SwaggerResponse(
            (int) HttpStatusCode.NotFound,
            "User not found.")]
        [SwaggerResponse(
            (int) HttpStatusCode.Conflict,
            "User was not deleted. It is required to delete all subscriptions of this user first.")]
        public IActionResult DeleteUser([FromRoute] int userId, [SwaggerOptional, FromBody] ViewModel.v10.UserDeleteRequestVM userDeleteRequestVm)
        {
            bool success;
            try
            {
                // The body is optional. Only an explicit Delete of true deletes the user, while a
                // missing body or a false or null Delete deactivates it.
                success = userDeleteRequestVm?.Delete == true ? SbcApiRepository.DeleteUser(SessionToken, userId) : SbcApiRepository.DeactivateUser(SessionToken, userId);
            }
            catch (SbcFaultException ex) when (ex.Code.Equals("CannotDeleteSubExists"))
            {
                // Catch clauses are tried in order, so the two known fault codes are matched
                // before the general rules below.
                return StatusCode((int) HttpStatusCode.Conflict, new ErrorVM<string>(ex.Message));
            }
            catch (SbcFaultException ex) when (ex.Code.Equals("SelfDeletionOrDeactivationNotAllowed"))
            {
                return StatusCode((int) HttpStatusCode.BadRequest, new ErrorVM<string>(ex.Message));
            }
            catch (SbcFaultException ex) when (ex.IsNotAuthorized())
            {
                // Not-authorized faults leave the action as they are instead of falling into the
                // 404 catch-all.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure, including other fault codes, becomes 404 with the exception
                // message.
                return StatusCode((int) HttpStatusCode.NotFound, new ErrorVM<string>(ex.Message));
            }

            // The repository's boolean is turned into the response by the base controller's
            // FromDeleteResult.
            return FromDeleteResult(success);
        }


        [HttpPut]
        [Route("{userId:int}")]
        [SbcAuth]
        [SwaggerGroup("Users")]
        [SwaggerResponse(
            (int) HttpStatusCode.OK,
            "User successfully updated. Read the response for the full user detail.",
            typeof(ViewModel.v10.UserVM))]
        [SwaggerResponse(
            (int) HttpStatusCode.BadRequest,
            "User update failed due to invalid input parameters.")]
        [SwaggerResponse(
            (int) HttpStatusCode.NotFound,
            "User update failed. See error message for more information.")]
        [SwaggerResponse(
            (int) HttpStatusCode.Unauthorized,
            "Wrong session token.")]
        public IActionResult UpdateUser([FromRoute] int userId, [FromBody] ViewModel.v10.EditUserVM userInput)
        {
            UserDTO output;
            try
            {
                // ModelState is handed to the repository along with the mapped EditUserDTO, so
                // ModelState is checked again after this call.
                output = SbcApiRepository.UpdateUser(SessionToken, userId, _mapper.Map<EditUserDTO>(userInput), ModelState);
            }
            catch (SbcFaultException ex) when (ex.Code.Equals("DealerAdminCannotDowngradeDealerAdminToUser"))
            {
                // Both dealer-admin role-change faults resolve to the private overload below,
                // giving 400 with the fault message.
                return BadRequest(ex);
            }
            catch (SbcFaultException ex) when (ex.Code.Equals("DealerAdminCannotUpgradeUserToDealerAdmin"))
            {
                return BadRequest(ex);
            }
            catch (SbcFaultException ex) when (ex.IsNotAuthorized())
            {
                throw;
            }
            catch (Exception ex)
            {
                return StatusCode((int) HttpStatusCode.NotFound, new ErrorVM<string>(ex.Message));
            }

            if (output == null && ModelState.IsValid)
            {
                // A null result with valid ModelState is treated as a user that could not be
                // updated.
                return StatusCode((int) HttpStatusCode.NotFound, new ErrorVM<string>("cannot update User"));
            }

            return Ok(_mapper.Map<ViewModel.v10.UserVM>(output));
        }

        /// <summary>
        /// For an SbcFaultException argument C# picks this overload over
        /// ControllerBase.BadRequest(object), so the reply is 400 with only the message in ErrorVM.
        /// </summary>
        private IActionResult BadRequest(SbcFaultException fe)
        {
            return StatusCode(400, new ErrorVM<string>(fe.Message));
        }


        [HttpPut]
        [Route("{userId:int}/gnss")]
        [SbcAuth]
        [SwaggerGroup("Users")]
        [SwaggerResponse(
            (int)HttpStatusCode.OK,
            "User GNSS settings successfully updated. Read the response for the full detail.",
            typeof(ViewModel.v10.UserGnssVM))]
        [SwaggerResponse(
            (int)HttpStatusCode.BadRequest,
            "User GNSS update failed due to invalid malformed syntax.")]
        [SwaggerResponse(
            (int)HttpStatusCode.NotFound,
            "User GNSS update failed. See error message for more information.")]
        [SwaggerResponse(
            (int)HttpStatusCode.Unauthorized,
            "Wrong session token.")]
        public IActionResult UpdateUserGnss([FromRoute] int userId, [FromBody] ViewModel.v10.EditUserGnssVM gnssInput)
        {
            UserGnssDTO output;
            try
            {
                // Unlike UpdateUser, ModelState is not given to the repository, though it is still
                // checked below.
                output = SbcApiRepository.UpdateUserGnss(SessionToken, userId, _mapper.Map<EditUserGnssDTO>(gnssInput));
            }
            catch (SbcFaultException ex) when (ex.IsNotAuthorized())
            {
                throw;
            }
            catch (Exception ex)
            {
                // Every failure other than not-authorized becomes 404 with the exception message.
                return NotFound(new ErrorVM<string>(ex.Message));
            }

            if (output == null && ModelState.IsValid)
            {
                return NotFound(new ErrorVM<string>("cannot find User"));
            }

            // The result goes through Project, not the mapper.
            return Ok(Project(output));
        }


        [HttpDelete]
        [Route("email/{email}/password")]
        [SwaggerGroup("Users")]
        [SwaggerResponse(
            (int) HttpStatusCode.NoContent,
            "E-mail sent.")]
        public IActionResult ForgottenUserPasswordByEmail([FromRoute] string email)
        {
            // No session token is involved. Unless the call throws, the reply is 204 whatever the
            // repository does.
            SbcApiRepository.UserForgottenPasswordByEmail(email);
            return NoContent();
        }


        [HttpDelete]
        [Route("username/{userName}/password")]
        [SwaggerGroup("Users")]
        [SwaggerResponse(
            (int) HttpStatusCode.NoContent,
            "E-mail sent.")]
        public IActionResult ForgottenUserPasswordByUserName([FromRoute] string userName)
        {
            // Same pattern as the e-mail variant, keyed by user name.
            SbcApiRepository.UserForgottenPassword(userName);
            return NoContent();
        }


        [HttpDelete]
        [Route("{userId:int}/password")]
        [SwaggerGroup("Users")]
        [SwaggerResponse(
            (int) HttpStatusCode.NoContent,
            "E-mail sent.")]
        public IActionResult ForgottenUserPassword([FromRoute] int userId)
        {
            // Same pattern, keyed by numeric user id.
            SbcApiRepository.UserForgottenPassword(userId);
            return NoContent();
        }


        [HttpPost]
        [Route("")]
        [SbcAuth]
        [SwaggerGroup("Users")]
        [SwaggerResponse(
            (int) HttpStatusCode.Created,
            "User successfully created. Read the response for the full user details.",
            typeof(ViewModel.v10.UserVM))]
        [SwaggerResponse(
            (int) HttpStatusCode.BadRequest,
            "User create failed due to invalid input parameters.")]
        [SwaggerResponse(
            (int) HttpStatusCode.Conflict,
            "User already exists.")]
        [SwaggerResponse(
            (int) HttpStatusCode.Unauthorized,
            "Wrong session token.")]
        public IActionResult CreateUser([FromBody] ViewModel.v10.EditUserVM userInput)
        {
            if (string.IsNullOrEmpty(userInput.Password))
            {
                // An empty password only adds a model error. The call still goes ahead with this
                // ModelState passed along.
                ModelState.AddModelError("password", "missing value");
            }

            try
            {
                var output = SbcApiRepository.CreateUser(SessionToken, _mapper.Map<EditUserDTO>(userInput), ModelState);
                // Created is a helper from the base controller.
                return Created(_mapper.Map<ViewModel.v10.UserVM>(output));
            }
            catch (SbcFaultException ex) when (ex.IsNotAuthorized())
            {
                throw;
            }
            catch (Exception ex)
            {
                // Every failure other than not-authorized is answered with 409, whatever its
                // cause.
                return StatusCode((int) HttpStatusCode.Conflict, new ErrorVM<string>(ex.Message));
            }
        }


        /// <summary>
        /// Copies the eight GNSS fields by hand instead of through the mapper, so a new GNSS field
        /// has to be added here as well. It is static, which lets GetUserGnss pass it as a method
        /// group.
        /// </summary>
        [NotNull, Pure]
        private static ViewModel.v10.UserGnssVM Project([NotNull] UserGnssDTO x) =>
            new ViewModel.v10.UserGnssVM
            {
                IncludeInConnectionLog = x.IncludeInConnectionLog,
                MaxSimultaneousAccess = x.MaxSimultaneousAccess,
                DisconnectTime = x.DisconnectTime,
                GenerateDetailedConnectionLog = x.GenerateDetailedConnectionLog,
                FtpPushForDetailedConnectionLogs = x.FtpPushForDetailedConnectionLogs,
                GenerateNmeaDataLogs = x.GenerateNmeaDataLogs,
                IncognitoLiveView = x.IncognitoLiveView,
                IncognitoReporting = x.IncognitoReporting
            };
    }
}
