/*
 * Holds a list of report aggregate input lines together with a start and end date offset.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models;

public sealed class UsageReportsGetConnectionViewModel
{
    public List<ReportAggregateInputLine> Lines { get; set; }

    public DateTimeOffset DateFrom { get; set; }

    public DateTimeOffset DateTo { get; set; }
}
