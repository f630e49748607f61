/*
 * Plain nested result holders: an object change wraps a changed instance, whose
 * instance-after-change carries an instance id and a count of bytes uploaded.
 */
#region using

#endregion


namespace Alrinor.Sprout.Service.Clients.BentleyWSG
{
	internal sealed class BentleyWSGInstanceObjectResult
	{
		public string? InstanceId { get; set; }
		public long BytesUploaded { get; set; }
	}

	internal sealed class BentleyWSGChangedInstanceResult
	{
		public string? Change { get; set; }
		public BentleyWSGInstanceObjectResult? InstanceAfterChange { get; set; }
	}

	internal sealed class BentleyWSGObjectChangeResult
	{
		public BentleyWSGChangedInstanceResult? ChangedInstance { get; set; }
	}
}
