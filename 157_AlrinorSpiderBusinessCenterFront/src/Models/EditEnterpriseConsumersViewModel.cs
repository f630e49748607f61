using System.Collections.Generic;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	/// <summary>
	/// The consumers added and changed in the grid of one owner's subscription to one package.
	/// </summary>
	public sealed class EditEnterpriseConsumersViewModel
	{
		public int SubOwnerId { get; set; }

		public int PackageId { get; set; }

		public List<ConsumerViewModel> AddedConsumers { get; set; } = new List<ConsumerViewModel>();

		public List<ConsumerViewModel> UpdatedConsumers { get; set; } = new List<ConsumerViewModel>();
	}
}
