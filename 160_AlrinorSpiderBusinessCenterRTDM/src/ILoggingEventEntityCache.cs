/*
 * Contract for a startable cache of SpiderRoverEventStatus entries that takes entries one at a
 * time and returns those matching a caller's predicate.
 */
using Alrinor.Spider.SpiderBasics;
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.RTDM
{
	public interface ILoggingEventEntityCache : IRTDMProcessComponent
	{
		void AddLoggingEvent(SpiderRoverEventStatus loggingEvent);

		IEnumerable<SpiderRoverEventStatus> GetLoggingEvents(Predicate<SpiderRoverEventStatus> filterPredicate);
	}
}
