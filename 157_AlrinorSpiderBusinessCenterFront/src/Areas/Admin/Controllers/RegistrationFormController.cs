/*
 * Lets administrators list, add, edit, view and delete the entries of the user contact
 * (registration) form, storing every change through ApiRepository. Each action reloads the full
 * entry list from the repository and finds an entry by Id. Built-in entries (types
 * EnabledNotNullable and EnabledNullableUpdatable) do not display their stored label and tooltip:
 * GetSignUpName and GetSignUpToolTipName replace them with localized text chosen by Id or
 * OriginalLabel, either directly in List or through GetValueFromResourceFile before a form model
 * is built. Before saving, Add and Edit call ValidateFormEntries, which records problems in
 * ModelState. All three admin roles can read, but every action that changes data is restricted to
 * MasterAdmin.
 */
#pragma warning disable SA1652 // XML comment inserted
namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Alrinor.Spider.BusinessCenter.Core;
    using Alrinor.Spider.BusinessCenter.Frontend.Models;
    using Alrinor.Spider.BusinessCenter.Frontend.Utils;
    using Alrinor.Spider.BusinessCenter.Http;
    using Alrinor.Spider.BusinessCenter.WCFInterfaces;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.StaticFiles;

    /// <summary>
    /// The RegistrationFormController class.
    /// </summary>
    [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
    public class RegistrationFormController : SbcAdminControllerBase
    {
        /// <summary>
        /// Defines the <see cref="Index" />.
        /// </summary>
        /// <returns>The <see cref="ActionResult" />.</returns>
        public ActionResult Index()
        {
            // Passes the session's privileges to the list view through ViewBag.
            this.ViewBag.UserRole = Session.UserPrivileges;
            return View();
        }

        /// <summary>
        /// Defines the <see cref="List" />.
        /// </summary>
        /// <param name="parameters">The parameters<see cref="DataTableParameters"/>.</param>
        /// <returns>The <see cref="JsonResult" />.</returns>
        [HttpPost]
        public JsonResult List(DataTableParameters parameters)
        {
            // Translates grid column names into UserContactFormEntry property names before
            // ApplySortingAndPaging sorts, so "Status" sorts by IsPublished; any other column name
            // is passed through unchanged.
            switch (parameters.SortBy)
            {
                case "Status":
                    {
                        parameters.SortBy = "IsPublished";
                        break;
                    }

                case "Mandatory":
                    {
                        parameters.SortBy = "IsMandatory";
                        break;
                    }

                case "RTKFormat":
                    {
                        parameters.SortBy = "Format";
                        break;
                    }
            }

            // The whole list is loaded and then paged in memory, so TotalRecordCount reports
            // model.Count (every entry) while Records holds only the current page.
            IList<UserContactFormEntry> model = ApiRepository.GetUserContactFormEntries();
            var users = parameters.ApplySortingAndPaging(model);
            // Row numbers continue across pages: with StartIndex 20 the rows are numbered 21, 22
            // and so on.
            int sno = parameters.StartIndex + 1;
            List<UsersFieldDataViewHelper> returnList = new List<UsersFieldDataViewHelper>();
            foreach (var model1 in users)
            {
                // Built-in entry types get a localized label and tooltip chosen by Id; custom
                // entries keep their stored text. Mandatory carries localized yes/no text for
                // display, and IsMandatory keeps the raw flag.
                returnList.Add(
                    new UsersFieldDataViewHelper
                    {
                        SNo = sno++,
                        Id = model1.Id,
                        AssistanceText = (model1.Type == UserContactFormEntryType.EnabledNotNullable || model1.Type == UserContactFormEntryType.EnabledNullableUpdatable) ? this.GetSignUpToolTipName(model1) : model1.AssistanceText,
                        Mandatory = model1.IsMandatory ? Lang.Raw("IDS_CODE_SMOOTHING_YES") : Lang.Raw("IDS_CODE_SMOOTHING_NO"),
                        IsMandatory = model1.IsMandatory,
                        IsMultiline = model1.IsMultiline,
                        IsPublished = model1.IsPublished,
                        Label = (model1.Type == UserContactFormEntryType.EnabledNotNullable || model1.Type == UserContactFormEntryType.EnabledNullableUpdatable) ? this.GetSignUpName(model1) : model1.Label,
                        Length = model1.Length,
                        Type = (int)model1.Type,
                    });
            }

            // The grid reads Result, Records and TotalRecordCount from this anonymous object.
            var jsonResult = this.Json(new { Result = "OK", Records = returnList, TotalRecordCount = model.Count });
            return jsonResult;
        }

        /// <summary>
        /// Defines the <see cref="Add" />.
        /// </summary>
        /// <returns>The <see cref="ActionResult" />.</returns>
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Add()
        {
            // A new field starts as a published custom field (EnabledNullableNotUpdatable) with a
            // default length of "30".
            this.ViewBag.PublishedStatusListItems = this.GetPublishedStatusListItems();
            this.ViewBag.Mode = "Add";
            return this.View("AddOrEditField", new RegistrationForm() { Length = "30", Type = (int)UserContactFormEntryType.EnabledNullableNotUpdatable, IsPublished = true });
        }

        /// <summary>
        /// Defines the <see cref="Add" />.
        /// </summary>
        /// <param name="model">The model<see cref="RegistrationForm"/>.</param>
        /// <returns>The <see cref="ActionResult" />.</returns>
        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Add([FromForm]RegistrationForm model)
        {
            // Validates as a custom field so the label and tooltip rules apply, and passes isAdd
            // true so any existing entry with the same label counts as a duplicate.
            this.ValidateFormEntries(model, FieldType.EnabledNullableNotUpdatable, true);
            if (this.ModelState.IsValid)
            {
                // The current language is copied onto the model before it is converted to an entry
                // for the repository.
                model.CurrentLanguage = this.CurrentLanguage;
                ApiRepository.AddUserContactFormEntry(RegistrationForm.ToUserContactFormEntry(model), SessionToken);
                this.AddSuccessMessage(Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));
                // If the posted form contains a SaveAndClose key, the user returns to the list;
                // otherwise they are redirected to an empty Add form to enter another field.
                if (this.Request.Form.ContainsKey("SaveAndClose"))
                {
                    return this.RedirectToAction("Index");
                }

                return this.RedirectToAction("Add");
            }
            else
            {
                // ViewBag does not survive between requests, so the status list and mode are
                // rebuilt before the posted model is shown again with its errors.
                this.ViewBag.PublishedStatusListItems = this.GetPublishedStatusListItems();
                this.ViewBag.Mode = "Add";
            }

            return this.View("AddOrEditField", model);
        }

        /// <summary>
        /// Defines the <see cref="Edit" />.
        /// </summary>
        /// <param name="id">The id<see cref="int"/>.</param>
        /// <returns>The <see cref="ActionResult" />.</returns>
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Edit([FromRoute]int id)
        {
            // An unknown id or an EnabledNotNullable entry is not editable and sends the user back
            // to Index.
            UserContactFormEntry entry = ApiRepository.GetUserContactFormEntries().FirstOrDefault(x => x.Id == id);
            if (entry != null)
            {
                this.ViewBag.PublishedStatusListItems = this.GetPublishedStatusListItems();
                this.ViewBag.Mode = "Edit";
                // Puts the localized label and tooltip into built-in entries before the form model
                // is built from the entry.
                this.GetValueFromResourceFile(entry);
                if (entry.Type != UserContactFormEntryType.EnabledNotNullable)
                {
                    return this.View("AddOrEditField", RegistrationForm.ToRegistrationForm(entry));
                }
            }

            return this.RedirectToAction("Index");
        }

        /// <summary>
        /// Defines the <see cref="Edit" />.
        /// </summary>
        /// <param name="id">The id<see cref="int"/>.</param>
        /// <param name="model">The model<see cref="RegistrationForm"/>.</param>
        /// <returns>The <see cref="ActionResult" />.</returns>
        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Edit([FromRoute]int id, [FromForm]RegistrationForm model)
        {
            UserContactFormEntry entry = ApiRepository.GetUserContactFormEntries().FirstOrDefault(x => x.Id == id);
            if (entry != null)
            {
                // Validation uses the stored entry's type, so the label rules apply only to fields
                // stored as custom; the cast keeps the numeric enum value. The posted Type is
                // still checked separately inside ValidateFormEntries.
                this.ValidateFormEntries(model, (FieldType)entry.Type, false);
                if (this.ModelState.IsValid)
                {
                    // Length, publish state and mandatory flag are updated for every editable
                    // type. Label, tooltip and multiline are changed only for custom entries, so
                    // built-in entries keep their stored text.
                    entry.Length = Convert.ToInt32(model.Length);
                    entry.IsPublished = model.IsPublished;
                    entry.IsMandatory = model.IsMandatory;
                    if (entry.Type == UserContactFormEntryType.EnabledNullableNotUpdatable)
                    {
                        entry.Label = model.Label;
                        // A missing tooltip is stored as an empty string rather than null.
                        entry.AssistanceText = model.AssistanceText ?? string.Empty;
                        entry.IsMultiline = model.IsMultiline;
                    }

                    ApiRepository.ModifyUserContactFormEntry(entry, SessionToken);
                    this.AddSuccessMessage(Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));

                    // Without SaveAndClose, execution falls through and the edit form is shown
                    // again. After a save it shows the updated entry.
                    if (this.Request.Form.ContainsKey("SaveAndClose"))
                    {
                        return this.RedirectToAction("Index");
                    }
                }

                // The form is rebuilt from the stored entry, not from the posted model. If
                // validation failed, no changes were applied to the entry, so it still holds the
                // stored values while ModelState carries the errors.
                this.ViewBag.PublishedStatusListItems = this.GetPublishedStatusListItems();
                this.ViewBag.Mode = "Edit";
                this.GetValueFromResourceFile(entry);
                return this.View("AddOrEditField", RegistrationForm.ToRegistrationForm(entry));
            }

            return this.RedirectToAction("Index");
        }

        /// <summary>
        /// Defines the <see cref="Delete" />.
        /// </summary>
        /// <param name="ids">The ids<see cref="int[]"/>.</param>
        /// <returns>The <see cref="JsonResult" />.</returns>
        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public JsonResult Delete([FromBody]int[] ids)
        {
            // Each id is deleted on its own. An SbcFaultException is recorded as id to message and
            // the loop continues with the next id; any other exception type is not caught.
            Dictionary<string, string> errors = new Dictionary<string, string>();
            foreach (var id in ids)
            {
                try
                {
                    ApiRepository.DeleteUserContactFormEntry(id, SessionToken);
                }
                catch (SbcFaultException e)
                {
                    errors.Add(id.ToString(CultureInfo.InvariantCulture), e.Message);
                }
            }

            // Result is "OK" only if every deletion succeeded, so an empty ids array also returns
            // "OK". If anything failed, Result is an empty string and Errors holds the failures
            // keyed by invariant-culture id.
            var jsonResult = this.Json(new { Result = errors.Any() ? string.Empty : "OK", Errors = errors });

            return jsonResult;
        }

        /// <summary>
        /// Defines the <see cref="View" />.
        /// </summary>
        /// <param name="id">The id<see cref="int"/>.</param>
        /// <returns>The <see cref="ActionResult" />.</returns>
        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public ActionResult View([FromRoute]int id)
        {
            // A read-only "Details" view open to all three roles, with the same exclusions as
            // Edit: unknown ids and EnabledNotNullable entries redirect to Index.
            UserContactFormEntry entry = ApiRepository.GetUserContactFormEntries().FirstOrDefault(x => x.Id == id);
            if (entry != null)
            {
                this.ViewBag.PublishedStatusListItems = this.GetPublishedStatusListItems();
                this.GetValueFromResourceFile(entry);
                if (entry.Type != UserContactFormEntryType.EnabledNotNullable)
                {
                    this.ViewBag.Mode = "Details";
                    this.ViewBag.UserRole = Session.UserPrivileges;
                    return this.View("AddOrEditField", RegistrationForm.ToRegistrationForm(entry));
                }
            }

            return this.RedirectToAction("Index");
        }

        /// <summary>
        /// Defines the <see cref="ValidateFormEntries" />.
        /// </summary>
        /// <param name="model">The model<see cref="RegistrationForm"/>.</param>
        /// <param name="fieldType">The fieldType<see cref="FieldType"/>.</param>
        /// <param name="isAdd">The isAdd<see cref="bool"/>.</param>
        private void ValidateFormEntries(RegistrationForm model, FieldType fieldType, bool isAdd)
        {
            // Reports problems only through ModelState errors, which callers check through
            // ModelState.IsValid. Together with the greater-than-zero check below, this pattern
            // limits length to 1 to 999.
            Regex regexLength = new Regex("^[0-9]{1,3}$");
            // The posted Type must be one of the two nullable types, so EnabledNotNullable or any
            // other value is rejected.
            if (model.Type != (int)UserContactFormEntryType.EnabledNullableUpdatable && model.Type != (int)UserContactFormEntryType.EnabledNullableNotUpdatable)
            {
                this.ModelState.AddModelError("Type", Lang.Raw("IDS_REGISTRATION_FORM_ADD_NEW_INVALID_TYPE"));
            }

            // Label and tooltip rules apply only to custom fields; built-in entries take their
            // text from localized strings.
            if (fieldType == FieldType.EnabledNullableNotUpdatable)
            {
                if (string.IsNullOrEmpty(model.Label))
                {
                    this.ModelState.AddModelError("Label", Lang.Raw("IDS_REGISTRATION_FORM_ADD_NEW_LABEL_IS_REQUIRED"));
                }
                else if (model.Label.Length > 30)
                {
                    this.ModelState.AddModelError("Label", string.Format(Lang.Raw("IDS_REGISTRATION_FORM_ADD_NEW_LABEL_LENGTH_EXCEEDED"), 30));
                }
                else
                {
                    // The duplicate check compares stored labels against the new label, ignoring
                    // case under the current culture. On add, any match is an error (an existing
                    // "Fax" blocks "fax"); on edit, a match is accepted only when it is the entry
                    // being edited (same Id).
                    UserContactFormEntry entry = ApiRepository.GetUserContactFormEntries().FirstOrDefault(x => string.Equals(x.Label, model.Label, StringComparison.CurrentCultureIgnoreCase));
                    bool canValue = false;
                    if (entry != null)
                    {
                        if (!isAdd && entry.Id == model.Id)
                        {
                            canValue = true;
                        }
                    }
                    else
                    {
                        canValue = true;
                    }

                    if (!canValue)
                    {
                        this.ModelState.AddModelError("Label", string.Format(Lang.Raw("IDS_REGISTRATION_FORM_ADD_NEW_ALREADY_EXIST"), model.Label));
                    }
                }

                // The tooltip is optional; when given, it may be at most 50 characters.
                if (!string.IsNullOrEmpty(model.AssistanceText) && model.AssistanceText.Length > 50)
                {
                    this.ModelState.AddModelError("AssistanceText", string.Format(Lang.Raw("IDS_REGISTRATION_FORM_ADD_NEW_TOOLTIP_LENGTH_EXCEEDED"), 50));
                }
            }

            // Length is not checked for Id 8, the Id that GetSignUpName maps to the picture label.
            if (model.Id != 8)
            {
                if (string.IsNullOrEmpty(model.Length))
                {
                    this.ModelState.AddModelError("Length", Lang.Raw("IDS_REGISTRATION_FORM_ADD_NEW_MAX_FIELD_LENGTH_IS_REQUIRED"));
                }
                else if (!regexLength.IsMatch(model.Length) || Convert.ToInt32(model.Length) <= 0)
                {
                    this.ModelState.AddModelError("Length", string.Format(Lang.Raw("IDS_REGISTRATION_FORM_ADD_NEW_MAX_FIELD_LENGTH_EXCEEDED"), 1, 999));
                }
            }
        }

        /// <summary>
        /// Defines the <see cref="GetPublishedStatusListItems" />.
        /// </summary>
        /// <returns>The <see cref="Dictionary{bool, string}"/>.</returns>
        private Dictionary<bool, string> GetPublishedStatusListItems()
        {
            // The dictionary keys are the bool values of the two PublishingStatus members. The two
            // statuses must convert to different bools, or the collection initializer throws on a
            // duplicate key.
            return new Dictionary<bool, string>()
            {
                { Convert.ToBoolean(PublishingStatus.Published), Lang.Raw("IDS_REGISTRATION_FORM_STATUS_PUBLIC") },
                { Convert.ToBoolean(PublishingStatus.NotPublished), Lang.Raw("IDS_REGISTRATION_FORM_STATUS_PRIVATE") },
            };
        }

        /// <summary>
        /// Defines the <see cref="GetSignUpName" />.
        /// </summary>
        /// <param name="entry">The entry<see cref="UserContactFormEntry"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        private string GetSignUpName(UserContactFormEntry entry)
        {
            // Ids 1 to 11 map to fixed localized label keys. Any other id is matched on
            // OriginalLabel with an exact, case-sensitive comparison; if nothing matches, the text
            // "Unknown " is returned, including its trailing space.
            switch (entry.Id)
            {
                case 1:
                    {
                        return Lang.Raw("IDS_USERS_VIEW_DF_USERID_LABEL");
                    }

                case 2:
                    {
                        return Lang.Raw("IDS_USERS_VIEW_DF_PASSWORD_LABEL");
                    }

                case 3:
                    {
                        return Lang.Raw("IDS_USERS_VIEW_DF_FIRST_NAME_LABEL");
                    }

                case 4:
                    {
                        return Lang.Raw("IDS_USERS_VIEW_DF_LAST_NAME_LABEL");
                    }

                case 5:
                    {
                        return Lang.Raw("IDS_USERS_VIEW_DF_EMAIL_LABEL");
                    }

                case 6:
                    {
                        return Lang.Raw("IDS_USERS_VIEW_DF_DIALIN_AUTHENTICATION_LABEL");
                    }

                case 7:
                    {
                        return Lang.Raw("IDS_USERS_VIEW_DF_HOSTADDRESS_AUTHENTICATION_LABEL");
                    }

                case 8:
                    {
                        return Lang.Raw("IDS_USERS_VIEW_DF_PICTURE_LABEL");
                    }

                case 9:
                    {
                        return Lang.Raw("IDS_USERS_VIEW_DF_COMPANY_LABEL");
                    }

                case 10:
                    {
                        return Lang.Raw("IDS_USERS_VIEW_DF_GPUID1_LABEL");
                    }

                case 11:
                    {
                        return Lang.Raw("IDS_USERS_VIEW_DF_GPUID2_LABEL");
                    }

                default:
                    {
                        switch (entry.OriginalLabel)
                        {
                            case "Mobile phone":
                                {
                                    return Lang.Raw("IDS_USERS_VIEW_DF_MOBILE_PHONE_LABEL");
                                }

                            case "JobTitle":
                                {
                                    return Lang.Raw("IDS_USERS_VIEW_DF_JOB_TITLE_LABEL");
                                }

                            case "NtripUsername":
                                {
                                    return Lang.Raw("IDS_USERS_VIEW_DF_NTRIPUSERNAME_LABEL");
                                }

                            case "NtripPassword":
                                {
                                    return Lang.Raw("IDS_USERS_VIEW_DF_NTRIPPASSWORD_LABEL");
                                }
                        }

                        return "Unknown ";
                    }
            }
        }

        /// <summary>
        /// Defines the <see cref="GetSignUpToolTipName" />.
        /// </summary>
        /// <param name="entry">The entry<see cref="UserContactFormEntry"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        private string GetSignUpToolTipName(UserContactFormEntry entry)
        {
            // Uses the same Id and OriginalLabel mapping as GetSignUpName, but for tooltips. Ids
            // 3, 4, 5, 8 and 9 have no tooltip and return an empty string.
            switch (entry.Id)
            {
                case 1:
                    {
                        return Lang.Raw("IDS_USERS_VIEW_DF_SBCUSERNAME_TOOLTIP");
                    }

                case 2:
                    {
                        return Lang.Raw("IDS_USERS_VIEW_DF_SBCPASSWORD_TOOLTIP");
                    }

                case 3:
                    {
                        return string.Empty;
                    }

                case 4:
                    {
                        return string.Empty;
                    }

                case 5:
                    {
                        return string.Empty;
                    }

                case 6:
                    {
                        return Lang.Raw("IDS_USERS_VIEW_DF_DIALIN_AUTHENTICATION_TOOLTIP");
                    }

                case 7:
                    {
                        return Lang.Raw("IDS_USERS_VIEW_DF_HOSTADDRESS_AUTHENTICATION_TOOLTIP");
                    }

                case 8:
                    {
                        return string.Empty;
                    }

                case 9:
                    {
                        return string.Empty;
                    }

                case 10:
                    {
                        return Lang.Raw("IDS_USERS_VIEW_DF_GPUID1_TOOLTIP");
                    }

                case 11:
                    {
                        return Lang.Raw("IDS_USERS_VIEW_DF_GPUID2_TOOLTIP");
                    }

                default:
                    {
                        switch (entry.OriginalLabel)
                        {
                            case "Mobile phone":
                                {
                                    return Lang.Raw("IDS_USERS_VIEW_DF_MOBILE_PHONE_TOOLTIP");
                                }

                            case "JobTitle":
                                {
                                    return Lang.Raw("IDS_USERS_VIEW_DF_JOB_TITLE_TOOLTIP");
                                }

                            case "NtripUsername":
                                {
                                    return Lang.Raw("IDS_USERS_VIEW_DF_NTRIPUSERNAME_TOOLTIP");
                                }

                            case "NtripPassword":
                                {
                                    return Lang.Raw("IDS_USERS_VIEW_DF_NTRIPPASSWORD_TOOLTIP");
                                }
                        }

                        return "Unknown ";
                    }
            }
        }

        /// <summary>
        /// Defines the <see cref="GetValueFromResourceFile" />.
        /// </summary>
        /// <param name="entry">The entry<see cref="UserContactFormEntry"/>.</param>
        private void GetValueFromResourceFile(UserContactFormEntry entry)
        {
            // Replaces the label and tooltip of built-in entries in place, on the entry object
            // passed in. Callers run it before RegistrationForm.ToRegistrationForm, so the form
            // shows the localized text.
            entry.Label = (entry.Type == UserContactFormEntryType.EnabledNotNullable || entry.Type == UserContactFormEntryType.EnabledNullableUpdatable) ? this.GetSignUpName(entry) : entry.Label;
            entry.AssistanceText = (entry.Type == UserContactFormEntryType.EnabledNotNullable || entry.Type == UserContactFormEntryType.EnabledNullableUpdatable) ? this.GetSignUpToolTipName(entry) : entry.AssistanceText;
        }
    }
}
#pragma warning restore SA1652 // Enable warning for XML comments
