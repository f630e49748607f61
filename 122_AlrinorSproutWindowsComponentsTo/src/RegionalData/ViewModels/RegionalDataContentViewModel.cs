/*
 * Wraps one DataItem as a selectable entry with its name, id, size and modification time, and
 * raises a change notification only when Use actually changes. Derived types use SetProperties to
 * fill a string map from content entries, read it back with GetExpandoValue, and use GetEnumValue
 * to turn a name suffix into an enum value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Service.Localization.Contracts.Models;

namespace Alrinor.Sprout.Windows.Components.Tools.RegionalData.ViewModels
{
	internal class RegionalDataContentViewModel : BaseViewModel
	{
		public RegionalDataContentViewModel(DataItem item)
			: base(item.Name)
		{
			this.expandoObject = new Dictionary<string, string>();
			this.Id = item.Id;
			this.FileSize = item.FileSize;
			this.LastModified = item.LastModified;
		}

		private readonly Dictionary<string, string> expandoObject;

		private bool use;

		public long FileSize { get; }

		public int Id { get; }

		public DateTime LastModified { get; }

		public bool Use
		{
			get
			{
				return use;
			}
			set
			{
				if (value != use)
				{
					use = value;
					NotifyOfPropertyChange("Use");
				}
			}
		}

		protected EnumValue GetEnumValue<T>(string contentName, EnumValue defaultValue) where T : struct, IFormattable, IConvertible, IComparable
		{
			if (defaultValue == null)
			{
				throw new ArgumentNullException("defaultValue");
			}
			if (string.IsNullOrWhiteSpace(contentName))
			{
				return defaultValue;
			}
			try
			{
				// LastIndexOf gives -1 when there is no underscore, so num becomes 0 and the whole
				// name is parsed; for example "Format_Long" yields "Long".
				int num = contentName.LastIndexOf("_", StringComparison.Ordinal) + 1;
				T value;
				// If parsing fails, value stays default(T), and that default is what gets wrapped.
				Enum.TryParse<T>(contentName.Substring(num), out value);
				EnumValue enumValue = new EnumValue(value);
				// When the values are equal, the caller's own defaultValue instance is returned.
				return defaultValue.Equals(enumValue) ? defaultValue : enumValue;
			}
			catch
			{
			}
			return defaultValue;
		}

		protected string GetExpandoValue(string key)
		{
			string result;
			// A missing key leaves result null.
			expandoObject.TryGetValue(key, out result);
			return result;
		}

		protected void SetProperties(IEnumerable<DataItemContent> content)
		{
			// Each content item's Type becomes the key and its Name the value.
			expandoObject.AddRange(content.Select((DataItemContent item) => new KeyValuePair<string, string>(item.Type, item.Name)));
		}
	}
}
