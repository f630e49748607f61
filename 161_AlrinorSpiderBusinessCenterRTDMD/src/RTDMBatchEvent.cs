/*
 * Event that wraps a list of events, which the client dispatches one by one.
 */
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
	[Serializable]
	public class RTDMBatchEvent : RTDMEvent
	{
		public List<RTDMEvent> Events { get; set; }
	}
}
