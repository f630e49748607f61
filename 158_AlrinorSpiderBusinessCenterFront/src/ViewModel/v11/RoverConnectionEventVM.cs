/*
 * Records one event on a rover connection: its time with offset, event type id and loosely typed
 * metadata.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.FrontendApi.ViewModel.v11
{
    public sealed class RoverConnectionEventVM
    {
        public DateTimeOffset Time { get; set; }
        public int EventTypeId { get; set; }
        public Dictionary<string, Object> MetaData { get; set; }
    }
}
