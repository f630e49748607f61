/*
 * Exposes the version 11 user endpoints: listing, lookup by email, reading and updating GNSS
 * settings, create, update, delete or deactivate, and three password-reset triggers. Each action
 * forwards the session token from the base controller and the request data to the repository, then
 * shapes the outcome. User lists are projected inline into UserVM, GNSS settings go through the
 * shared Project method, and edit bodies and results go through the injected AutoMapper instance.
 * Every action with a try block rethrows not-authorized faults before its general catch, so these
 * faults are not turned into 404 or 409 responses.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary;
using Alrinor.Spider.BusinessCenter.FrontendApi.Documentation;
using Alrinor.Spider.BusinessCenter.FrontendApi.Model;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel;
using Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using AutoMapper;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Controllers.v11;

/// <summary>
/// Users.
/// </summary>
[ApiVersion("11.0")]
[Route("v{version:apiVersion}/users")]
public sealed class UserController : SbcBaseController
{
    /// <summary>
    /// Converts edit bodies to DTOs and user DTOs back to UserVM; the list endpoints do not use it.
    /// </summary>
    private readonly IMapper _mapper;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="sbcApiRepository">SBC API repository.</param>
    /// <param name="mapper">Mapper</param>
    public UserController(ISbcApiRepository sbcApiRepository, IMapper mapper)
        : base(sbcApiRepository)
    {
        // Rejected at construction, so a misconfigured container fails before any user request is
        // handled.
        _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    }

    /// <summary>
    /// Returns a list of users.
    /// </summary>
    [HttpGet("")]
    [SbcAuth]
    [SwaggerGroup("Users")]
    [SwaggerResponse(200, "Loading Users successful, obtain the list of users from the body.", typeof(UsersVM))]
    [SwaggerResponse(401, "Wrong session token.")]
    [SwaggerResponse(404, "No users found with the given request parameters.")]
    [SwaggerResponse(400, "The request is invalid. Please check input parameter values.")]
    public IActionResult GetUsers([FromQuery] QueryDetailsVM queryDetails)
    {
        var result = SbcApiRepository.GetUsers(SessionToken, queryDetails);
        // No null check precedes this, so a null or empty repository result is handled entirely by
        // FromResult. Surname and CompanyRef are renamed to FamilyName and CompanyReference in the
        // response.
        return FromResult(result, records => new UsersVM
        {
            Users = records.Select(x => new UserVM
            {
                Name = x.Name,
                FamilyName = x.Surname,
                Email = x.Email,
                Id = x.Id,
                Role = x.Role,
                CompanyReference = x.CompanyRef,
                CompanyId = x.CompanyId,
                ResellerShop = x.ResellerShop,
                Active = x.Active
            }).ToArray()
        });
    }

    /// <summary>
    /// Return user GNSS for given user id.
    /// </summary>
    [HttpGet("{userId:int}/gnss")]
    [SbcAuth]
    [SwaggerGroup("Users")]
    [SwaggerResponse(200, "User GNSS details were found. Read the response for the full user details.", typeof(UserGnssVM))]
    [SwaggerResponse(401, "Wrong session token.")]
    [SwaggerResponse(404, "User not found .")]
    public IActionResult GetUserGnss(
        [FromRoute] int userId)
    {
        var user = SbcApiRepository.GetUserGnss(SessionToken, userId);

        // Project is passed as the conversion to FromEntity and is used only for a non-null user;
        // null gives a 404 with a reason text.
        return user == null ? StatusCodeWithReason(404, "can't find a user") : FromEntity(user, Project);
    }

    /// <summary>
    /// Return a given user related to an email.
    /// </summary>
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
        // The repository returns a collection, so one email can yield several UserVM entries in
        // the same shape as the list endpoint.
        var result = SbcApiRepository.GetUsersByEmail(SessionToken, email);
        return FromResult(result, records => new UsersVM
        {
            Users = records.Select(x => new UserVM
            {
                Name = x.Name,
                FamilyName = x.Surname,
                Email = x.Email,
                Id = x.Id,
                Role = x.Role,
                CompanyReference = x.CompanyRef,
                CompanyId = x.CompanyId,
                ResellerShop = x.ResellerShop,
                Active = x.Active
            }).ToArray()
        });
    }


    /// <summary>
    /// Deletes a user.
    /// </summary>
    [HttpDelete("{userId:int}")]
    [SbcAuth]
    [SwaggerGroup("Users")]
    [SwaggerResponse(204, "User successfully deactivated / deleted.")]
    [SwaggerResponse(401, "Wrong session token.")]
    [SwaggerResponse(400, "User deactivation / deletion failed due to invalid input parameters.")]
    [SwaggerResponse(404, "User not found.")]
    [SwaggerResponse(409, "User was not deleted. It is required to delete all subscriptions of this user first.")]
    public IActionResult DeleteUser([FromRoute] int userId, [FromBody][SwaggerOptional] UserDeleteRequestVM? userDeleteRequestVm)
    {
        bool response;
        try
        {
            // A missing body, or a body whose Delete is not true, leads to deactivation; only an
            // explicit true deletes. For example, no body calls DeactivateUser, and a body with
            // Delete set to true calls DeleteUser.
            response = userDeleteRequestVm?.Delete == true
                ? SbcApiRepository.DeleteUser(SessionToken, userId)
                : SbcApiRepository.DeactivateUser(SessionToken, userId);
        }
        catch (SbcFaultException fe) when (fe.Code.Equals("CannotDeleteSubExists"))
        {
            // A fault reporting existing subscriptions maps to 409, matching the documented
            // requirement to delete the subscriptions first.
            return StatusCode(409, new ErrorMessageVM<string>(fe.Message));
        }
        catch (SbcFaultException fe) when (fe.Code.Equals("SelfDeletionOrDeactivationNotAllowed"))
        {
            // Self-deletion or self-deactivation is reported as invalid input rather than as a
            // missing user.
            return StatusCode(400, new ErrorMessageVM<string>(fe.Message));
        }
        catch (SbcFaultException fe) when (SBCFaultCodes.IsNotAuthorized(fe))
        {
            // Authorization faults must escape unchanged; without this filter the general catch
            // below would report them as 404.
            throw;
        }
        catch (Exception e)
        {
            // Every other failure, including fault codes not matched above, is reported as a
            // missing user with the exception message.
            return StatusCode(404, new ErrorMessageVM<string>(e.Message));
        }

        // Reached only when the repository call returned; FromDeleteResult turns the boolean
        // outcome into the response.
        return FromDeleteResult(response);
    }

    /// <summary>
    /// Updates an existing user.
    /// </summary>
    [HttpPut("{userId:int}")]
    [SbcAuth]
    [SwaggerGroup("Users")]
    [SwaggerResponse(200, "User successfully updated. Read the response for the full user detail.", typeof(UserVM))]
    [SwaggerResponse(400, "User update failed due to invalid input parameters.")]
    [SwaggerResponse(404, "User update failed. See error message for more information.")]
    [SwaggerResponse(401, "Wrong session token.")]
    public IActionResult UpdateUser([FromRoute] int userId, [FromBody] EditUserVM userInput)
    {
        UserDTO? user;
        try
        {
            // ModelState is handed to the repository together with the mapped DTO, and the null
            // check below reads it after the call.
            user = SbcApiRepository.UpdateUser(SessionToken, userId, _mapper.Map<EditUserDTO>(userInput), ModelState);
        }
        catch (SbcFaultException fe) when (fe.Code.Equals("DealerAdminCannotDowngradeDealerAdminToUser"))
        {
            // Both dealer-admin role changes become 400 through the private overload. For an
            // SbcFaultException argument, that overload is chosen over
            // ControllerBase.BadRequest(object).
            return BadRequest(fe);
        }
        catch (SbcFaultException fe) when (fe.Code.Equals("DealerAdminCannotUpgradeUserToDealerAdmin"))
        {
            return BadRequest(fe);
        }
        catch (SbcFaultException fe) when (SBCFaultCodes.IsNotAuthorized(fe))
        {
            // As in DeleteUser, authorization faults bypass the 404 translation below.
            throw;
        }
        catch (Exception ex)
        {
            // Any other exception becomes 404 carrying its message.
            return StatusCode(404, new ErrorMessageVM<string>(ex.Message));
        }

        // A null user is a 404 only when model state is still valid after the repository call.
        if (user == null && ModelState.IsValid)
        {
            return StatusCode(404, new ErrorMessageVM<string>("cannot update User"));
        }

        // Success returns 200 with the updated DTO mapped back to UserVM, not the submitted input.
        return Ok(_mapper.Map<UserVM>(user));
    }

    /// <summary>
    /// Wraps only the fault message, so the fault code does not appear in the 400 body.
    /// </summary>
    private IActionResult BadRequest(SbcFaultException fe)
    {
        return StatusCode(400, new ErrorMessageVM<string>(fe.Message));
    }

    /// <summary>
    /// Updates an existing user gnss and returns updated user gnss.
    /// </summary>
    [HttpPut("{userId:int}/gnss")]
    [SbcAuth]
    [SwaggerGroup("Users")]
    [SwaggerResponse(200, "User GNSS settings successfully updated. Read the response for the full detail.", typeof(UserGnssVM))]
    [SwaggerResponse(400, "User GNSS update failed due to invalid malformed syntax.")]
    [SwaggerResponse(404, "User GNSS update failed. See error message for more information.")]
    [SwaggerResponse(401, "Wrong session token.")]
    public IActionResult UpdateUserGnss([FromRoute] int userId, [FromBody] EditUserGnssVM gnssInput)
    {
        UserGnssDTO? user;
        try
        {
            // Unlike UpdateUser, ModelState is not passed to the repository here.
            user = SbcApiRepository.UpdateUserGnss(SessionToken, userId, _mapper.Map<EditUserGnssDTO>(gnssInput));
        }
        catch (SbcFaultException fe) when (SBCFaultCodes.IsNotAuthorized(fe))
        {
            throw;
        }
        catch (Exception e)
        {
            // Any non-authorization exception becomes 404 with its message, even faults unrelated
            // to a missing user.
            return NotFound(new ErrorMessageVM<string>(e.Message));
        }

        if (user == null && ModelState.IsValid)
        {
            return NotFound(new ErrorMessageVM<string>("cannot find User"));
        }

        // Project copies the eight GNSS settings into the response.
        return Ok(Project(user!));
    }

    /// <summary>
    /// Request new password for user
    /// </summary>
    [HttpDelete("email/{email}/password")]
    [SwaggerGroup("Users")]
    [SwaggerResponse(204, "E-mail sent.")]
    public IActionResult ForgottenUserPasswordByEmail([FromRoute] string email)
    {
        // No session token is used, and the response is 204 whenever this call returns, so it is
        // the same whether or not the email matched an account.
        SbcApiRepository.UserForgottenPasswordByEmail(email);
        return NoContent();
    }

    /// <summary>
    /// Request new password for user
    /// </summary>
    [HttpDelete("username/{userName}/password")]
    [SwaggerGroup("Users")]
    [SwaggerResponse(204, "E-mail sent.")]
    public IActionResult ForgottenUserPasswordByUserName([FromRoute] string userName)
    {
        // Looks the user up by user name instead, with the same unconditional 204.
        SbcApiRepository.UserForgottenPassword(userName);
        return NoContent();
    }

    /// <summary>
    /// Request new password for user
    /// </summary>
    [HttpDelete("{userId:int}/password")]
    [SwaggerGroup("Users")]
    [SwaggerResponse(204, "E-mail sent.")]
    public IActionResult ForgottenUserPassword([FromRoute] int userId)
    {
        // Integer-id overload of the same repository method; it returns 204 whenever the call
        // returns.
        SbcApiRepository.UserForgottenPassword(userId);
        return NoContent();
    }

    /// <summary>
    /// Create a new user.
    /// </summary>
    [HttpPost("")]
    [SbcAuth]
    [SwaggerGroup("Users")]
    [SwaggerResponse(201, "User successfully created. Read the response for the full user details.", typeof(UserVM))]
    [SwaggerResponse(400, "User create failed due to invalid input parameters.")]
    [SwaggerResponse(409, "User already exists.")]
    [SwaggerResponse(401, "Wrong session token.")]
    public IActionResult CreateUser([FromBody] EditUserVM userInput)
    {
        // EditUserVM is also the update body, so the password requirement is added here for create
        // only. The error lands in ModelState before the repository receives it.
        if (string.IsNullOrEmpty(userInput.Password)) { ModelState.AddModelError("password", "missing value"); }

        try
        {
            // The result is mapped to UserVM and returned as 201 through Created.
            var result = SbcApiRepository.CreateUser(SessionToken, _mapper.Map<EditUserDTO>(userInput), ModelState);
            return Created(_mapper.Map<UserVM>(result));
        }
        catch (SbcFaultException fe) when (SBCFaultCodes.IsNotAuthorized(fe))
        {
            throw;
        }
        catch (Exception e)
        {
            // Every other failure is reported as 409, the documented code for an existing user,
            // with the exception message.
            return StatusCode(409, new ErrorMessageVM<string>(e.Message));
        }
    }

    /// <summary>
    /// Static because it uses no controller state; GetUserGnss and UpdateUserGnss share it, so both
    /// return the same UserGnssVM shape.
    /// </summary>
    private static UserGnssVM Project(UserGnssDTO x)
    {
        return new UserGnssVM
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
    }
}
