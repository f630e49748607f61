using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.Auxilary
{
	/// <summary>
	/// An error that can be serialized and returned to API callers.
	/// </summary>
	public sealed class SbcApiError : Dictionary<string, object>
	{
		/// <summary>
		/// Key names match the property names, and the dictionary ignores case, so "modelstate" and
		/// "ModelState" are the same entry.
		/// </summary>
		private const string MessageDetailKey = "MessageDetail";
		private const string ModelStateKey = "ModelState";
		private const string ExceptionMessageKey = "ExceptionMessage";
		private const string ExceptionTypeKey = "ExceptionType";
		private const string StackTraceKey = "StackTrace";
		private const string InnerExceptionKey = "InnerException";

		/// <summary>
		/// A detailed description of the error.
		/// </summary>
		public string MessageDetail
		{
			get => GetPropertyValue<string>(key: MessageDetailKey);
			set => this[MessageDetailKey] = value;
		}

		/// <summary>
		/// A string describing the exception that caused the error.
		/// </summary>
		public string ExceptionMessage
		{
			get => GetPropertyValue<string>(ExceptionMessageKey);
			set => this[ExceptionMessageKey] = value;
		}

		/// <summary>
		/// The exception type that caused the error.
		/// </summary>
		public string ExceptionType
		{
			get => GetPropertyValue<string>(ExceptionTypeKey);
			set => this[ExceptionTypeKey] = value;
		}

		/// <summary>
		/// The error representing any inner exception.
		/// </summary>
		public SbcApiError InnerException => GetPropertyValue<SbcApiError>(InnerExceptionKey);
		
		/// <summary>
		/// If the error represents a model error then the result will contain the model state.
		/// </summary>
		public SbcApiError ModelState => GetPropertyValue<SbcApiError>(ModelStateKey);

		/// <summary>
		/// The stack trace identifying the exception location.
		/// </summary>
		public string StackTrace
		{
			get => GetPropertyValue<string>(StackTraceKey);
			set => this[StackTraceKey] = value;
		}

		/// <summary>
		/// A helper method for retrieving a property value with a specific type.
		/// </summary>
		/// <typeparam name="TValue">The type of the property value.</typeparam>
		/// <param name="key">The property name.</param>
		/// <returns>The value of the key, if it exists, otherwise the default value for the specified type.</returns>
		public TValue GetPropertyValue<TValue>(string key)
		{
			// A missing key or a value of another type both give default(TValue), never an
			// exception.
			return TryGetValue(key, out var value) && value is TValue ? (TValue)value : default(TValue);
		}

		/// <summary>
		/// Initializes a new default instance of the <see cref="SbcApiError"/> class.
		/// </summary>
		public SbcApiError()
			: base(StringComparer.OrdinalIgnoreCase)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SbcApiError"/> class for the specified exception.
		/// </summary>
		/// <param name="exception">The exception.</param>
		/// <param name="includeErrorDetail">true to include exception detail; otherwise, false.</param>
		public SbcApiError(Exception exception, bool includeErrorDetail)
			: this()
		{
			if (exception == null)
			{
				throw new ArgumentNullException(nameof(exception));
			}

			// Without detail the error stays empty, so nothing about the exception reaches the
			// caller.
			if (!includeErrorDetail)
			{
				return;
			}

			Add(ExceptionMessageKey, exception.Message);
			Add(ExceptionTypeKey, exception.GetType().FullName);
			Add(StackTraceKey, exception.StackTrace);

			if (exception.InnerException == null)
			{
				return;
			}

			// Inner exceptions are always added with full detail; this branch runs only when the
			// outer call already asked for detail.
			Add(InnerExceptionKey, new SbcApiError(exception.InnerException, true));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SbcApiError"/> class for the specified model state dictionary.
		/// </summary>
		/// <param name="modelState">A model state dictionary.</param>
		/// <param name="includeErrorDetail">true to include validation error message details; otherwise, false.</param>
		public SbcApiError(ModelStateDictionary modelState, bool includeErrorDetail)
			: this()
		{
			if (modelState == null)
			{
				throw new ArgumentNullException(nameof(modelState));
			}

			// Only an invalid model state has anything to report, so a valid one is rejected.
			if (modelState.IsValid)
			{
				throw new ArgumentException("The model state is valid.", nameof(modelState));
			}

			var invalidModelState = new SbcApiError();

			foreach (var item in modelState)
			{
				var key = item.Key;
				var errorCollection = item.Value.Errors;
				
				// Entries with no errors are skipped, so valid fields never show up in the output.
				if (errorCollection == null || errorCollection.Count <= 0)
				{
					continue;
				}
				
				// Exception text replaces the error message only when detail is requested; an
				// empty message becomes a generic one.
				var validationErrors = errorCollection.Select(error =>
				{
					if (includeErrorDetail && error.Exception != null)
					{
						return error.Exception.Message;
					}
					
					return !string.IsNullOrEmpty(error.ErrorMessage)
						? error.ErrorMessage
						: "An error has occurred.";
				}).ToArray();

				// Add throws on a duplicate key, but model state keys are already unique.
				invalidModelState.Add(key, validationErrors);
			}

			Add(ModelStateKey, invalidModelState);
		}
	}
}
