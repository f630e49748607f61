/*
 * Input for a general connection log report: a start and end with offsets, the lines to include
 * and an optional user id.
 */
using System;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	public sealed class GenerateGeneralConnectionLogReportViewModel
	{
		public DateTimeOffset StartDate { get; set; }

		public DateTimeOffset EndDate { get; set; }

		public IList<ReportAggregateInputLine> Lines { get; set; }

		public int? UserId { get; set; }
	}
}
