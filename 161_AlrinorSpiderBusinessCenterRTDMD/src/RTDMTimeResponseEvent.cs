/*
 * Time response event that carries two DateTime values, Time0 and Time1.
 */
using System;

namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
	public class RTDMTimeResponseEvent: RTDMTimeEvent
	{
		public DateTime Time0 { get; set; }
		public DateTime Time1 { get; set; }
		
	}
}
