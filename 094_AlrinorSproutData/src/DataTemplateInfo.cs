/*
 * Pairs a data type with an optional WPF DataTemplate; both are set once at construction and are
 * read-only afterwards.
 */
using System;
using System.Windows;

using Alrinor.Sprout.Core;

namespace Alrinor.Sprout.Data
{
	public sealed class DataTemplateInfo
	{
		private readonly Type _dataType;

		private readonly DataTemplate _template;

		/// <summary>
		/// With this overload the template stays null, so callers must allow for Template being
		/// null.
		/// </summary>
		public DataTemplateInfo(Type dataType)
		{
			_dataType = dataType;
		}

		public DataTemplateInfo(Type dataType, DataTemplate template)
		{
			_dataType = dataType;
			_template = template;
		}

		public Type DataType
		{
			get
			{
				return _dataType;
			}
		}

		public DataTemplate Template
		{
			get
			{
				return _template;
			}
		}
	}
}
