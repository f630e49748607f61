/*
 * Copies a consumer between the service type and the page model field by field, with Mail mapped
 * to EmailAddress. Both directions carry the same six fields, so a round trip keeps them all; a
 * null argument throws NullReferenceException.
 */
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	internal static class ConsumerViewModelExtensions
	{
		internal static ConsumerViewModel ToViewModel(this EnterpriseConsumer consumer)
		{
			return new ConsumerViewModel
			{
				Id = consumer.Id,
				UserName = consumer.UserName,
				Password = consumer.Password,
				EmailAddress = consumer.Mail,
				NtripUserName = consumer.NtripUserName,
				NtripPassword = consumer.NtripPassword
			};
		}

		internal static EnterpriseConsumer ToCoreModel(this ConsumerViewModel model)
		{
			return new EnterpriseConsumer
			{
				Id = model.Id,
				UserName = model.UserName,
				Password = model.Password,
				Mail = model.EmailAddress,
				NtripUserName = model.NtripUserName,
				NtripPassword = model.NtripPassword
			};
		}
	}
}
