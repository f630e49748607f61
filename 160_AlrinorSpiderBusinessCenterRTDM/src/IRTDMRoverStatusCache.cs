/*
 * Contract for a startable cache of rover states: it counts and lists rovers, looks one up by job
 * id, applies rover events and reports each rover it cleans out.
 */
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using System;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.RTDM
{
	public interface IRTDMRoverStatusCache : IRTDMProcessComponent
	{
		int RoverCount { get; }
		IEnumerable<RTDMRoverUpdateEvent> Rovers { get; }

		RTDMRoverUpdateEvent GetRoverByJobID(Guid jobId);
		void UpdateRover(RTDMRoverEvent roverEvent);

		event Action<RTDMRoverUpdateEvent> RoverCleanedFromCache;
	}
}
