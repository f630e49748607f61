/*
 * Represents one filter entry: a display text plus a set of supported file types, and decides
 * whether a file name passes it. Matching is delegated to each supported type. When any of those
 * types is an all-files type, names whose extension is in a fixed exclusion list are rejected even
 * though a type accepted them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Caliburn.Micro;
using Alrinor.Sprout.Data;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
	public sealed class FileExtensionViewModel : PropertyChangedBase
	{
		public const string AllFilesFilterPattern = "*.*";

		private static readonly Regex AllFilesExclusionFilter;

		private readonly SupportedFileType[] supportedFileTypes;

		private string automationId;

		private readonly bool isAllFilesFilter;

		private readonly bool isAllRawDataFilter;

		private readonly string text;

		static FileExtensionViewModel()
		{
			string text = "\\.(ava|AVA|" + "cba|CBA|cff|CFF|cor|COR|crd|CRD|cri|CRI|cs1|CS1|cs5|CS5|csv|CSV|fbk|FBK|gnd|GND|gp3|GP3|gpf|GPF|gpr|GPR|" + "gsi|GSI|ifm|IFM|ig_|IG_|iif|IIF|im_|IM_|itg|ITG|ire|IRE|iwv|IWV|jbk|JBK|" + "jxl|JXL|lv2|LV2|mgn|MGN|mtw|MTW|mv_|MV_|ni|NI|out|OUT|rcd|RCD|rdf|RDF|rec|REC|" + "rpt|RPT|run|RUN|siq|SIQ|slk|SLK|sp1|SP1|srf|SRF|srw|SRW|tmp|TMP|tpni|TPNI|twp|TWP|ui_|UI_|w01|W01|" + "w02|W02|xml|XML)";
			// Rebuilds the pattern as a literal dot followed by the alternation; the closing
			// parenthesis from the original string is kept.
			text = "\\.(" + text.Replace("\\.(", string.Empty).Trim('|') + string.Empty;
			// Matching ignores case and is not anchored, so the extension can appear anywhere in
			// the name.
			AllFilesExclusionFilter = new Regex(text, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
		}

		public FileExtensionViewModel(string text, bool isAllRawDataFilter, IEnumerable<SupportedFileType> supportedFileTypes)
		{
			if (string.IsNullOrEmpty(text))
			{
				throw new ArgumentNullException("text");
			}
			if (supportedFileTypes == null)
			{
				throw new ArgumentNullException("supportedFileTypes");
			}
			this.text = text;
			// Copied to an array so every IsMatch call walks the same fixed list.
			this.supportedFileTypes = supportedFileTypes.ToArray();
			// Set once at construction: a single all-files type in the list turns on exclusion for
			// this whole entry.
			isAllFilesFilter = this.supportedFileTypes.Any((SupportedFileType f) => f.IsAllFilesFilter);
			this.isAllRawDataFilter = isAllRawDataFilter;
			if (isAllRawDataFilter)
			{
				AutomationId = "AllRawDataFilter";
			}
		}

		public string AutomationId
		{
			get
			{
				return automationId;
			}
			set
			{
				automationId = value;
			}
		}

		public bool IsAllFilesFilter => isAllFilesFilter;

		public bool IsAllRawDataFilter => isAllRawDataFilter;

		public string Text => text;

		public bool IsMatch(string filename)
		{
			if (string.IsNullOrEmpty(filename))
			{
				return false;
			}
			if (supportedFileTypes.Any((SupportedFileType f) => f.IsMatch(filename)))
			{
				if (IsAllFilesFilter)
				{
					// For example, "a.csv" or "a.csv.bak" contains ".csv", so it is rejected here
					// even if a type matched it.
					return !IsMatchAllFilesExclusionFilter(filename);
				}
				return true;
			}
			return false;
		}

		private static bool IsMatchAllFilesExclusionFilter(object extension)
		{
			if (string.IsNullOrEmpty((string)extension))
			{
				return false;
			}
			return AllFilesExclusionFilter.IsMatch((string)extension);
		}
	}
}
