using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.ViewFeatures;

using System.Collections;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Utils
{
    /// <summary>
    /// The notification boxes.
    /// </summary>
    public static class NotificationBoxes
    {
#pragma warning disable SA1310 // Field name must not contain underscore
#pragma warning disable SA1312 // Variable names must begin with lower-case letter
        /// <summary>
        /// The success box key.
        /// </summary>
        public const string SuccessBoxKey = "Success";

        /// <summary>
        /// The error box key.
        /// </summary>
        public const string ErrorBoxKey = "Error";

        #region Message extensions for Razor pages and controllers
#pragma warning restore SA1312 // Variable names must begin with lower-case letter
#pragma warning restore SA1310 // Field name must not contain underscore
        /// <summary>
        /// The get success messages.
        /// </summary>
        /// <param name="view">The razor page.</param>
        /// <returns>The list of all success messages.</returns>
        public static IList<string> GetSuccessMessages(this RazorPage view)
        {
            // TempData survives one redirect, so messages added before a redirect are shown on the
            // following page.
            return GetOrCreateMessageContainer(view.TempData, NotificationBoxes.SuccessBoxKey);
        }

        /// <summary>
        /// The get success messages.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <returns>The list of all success messages.</returns>
        public static IList<string> GetSuccessMessages(this Controller controller)
        {
            return GetOrCreateMessageContainer(controller.TempData, NotificationBoxes.SuccessBoxKey);
        }

        /// <summary>
        /// Add success message to a controller.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="message">The message to display.</param>
        public static void AddSuccessMessage(this Controller controller, string message)
        {
            // Adding mutates the list held in TempData, relying on the container returned being
            // the stored instance.
            GetOrCreateMessageContainer(controller.TempData, NotificationBoxes.SuccessBoxKey).Add(message);
        }

        /// <summary>
        /// The get error messages.
        /// </summary>
        /// <param name="view">The razor page.</param>
        /// <returns>The list of all error messages.</returns>
        public static IList<string> GetErrorMessages(this RazorPage view)
        {
            return GetOrCreateMessageContainer(view.TempData, NotificationBoxes.ErrorBoxKey);
        }

        /// <summary>
        /// The get error messages.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <returns>The list of all error messages.</returns>
        public static IList<string> GetErrorMessages(this Controller controller)
        {
            return GetOrCreateMessageContainer(controller.TempData, NotificationBoxes.ErrorBoxKey);
        }

        /// <summary>
        /// Add error message to a controller.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="message">The message to display.</param>
        public static void AddErrorMessage(this Controller controller, string message)
        {
            GetOrCreateMessageContainer(controller.TempData, NotificationBoxes.ErrorBoxKey).Add(message);
        }
        #endregion

        /// <summary>
        /// The get or create message container.
        /// </summary>
        /// <param name="dataDictionary">The data dictionary.</param>
        /// <param name="key">The key.</param>
        /// <returns> The <see cref="IList{String}"/>. </returns>
        internal static IList<string> GetOrCreateMessageContainer(ITempDataDictionary dataDictionary, string key)
        {
            // The list is created on first access, so reading messages also stores an empty list
            // under the key.
            if (!dataDictionary.ContainsKey(key))
            {
                dataDictionary[key] = new List<string>();
            }
            else if (dataDictionary[key] is string[] stored)
            {
                // Read back from the session the list comes as an array, which takes no new message.
                dataDictionary[key] = new List<string>(stored);
            }

            // If the key holds a value that is not an IList of string, for example after TempData
            // was serialized and read back, the cast gives null and callers adding to it will
            // throw.
            return dataDictionary[key] as IList<string>;
        }
    }
}
