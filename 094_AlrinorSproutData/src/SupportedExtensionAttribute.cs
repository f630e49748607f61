/*
 * Attaches extension strings to a class; because AllowMultiple is true, several instances can be
 * stacked on the same class.
 */
using System;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Data
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class SupportedExtensionAttribute : Attribute
	{
		public string SupportExtensions
		{
			get;
			private set;
		}

		/// <summary>
		/// Stores the string exactly as given, with no splitting, trimming or null check.
		/// </summary>
		public SupportedExtensionAttribute(string supportExtensions)
		{
			SupportExtensions = supportExtensions;
		}
	}
}
