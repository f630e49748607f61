using System;
using System.Globalization;
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// One value under one key, for binding the items of a split list one by one (the framework's
	/// own class of this kind is no longer public).
	/// </summary>
	internal sealed class ElementalValueProvider : IValueProvider
	{
		public ElementalValueProvider(string key, string value, CultureInfo culture)
		{
			Key = key;
			Value = value;
			Culture = culture;
		}

		public string Key { get; }

		public string Value { get; }

		public CultureInfo Culture { get; }

		public bool ContainsPrefix(string prefix) => ModelStateDictionary.StartsWithPrefix(prefix, Key);

		public ValueProviderResult GetValue(string key) =>
			string.Equals(key, Key, StringComparison.OrdinalIgnoreCase) ? new ValueProviderResult(Value, Culture) : ValueProviderResult.None;
	}
}
