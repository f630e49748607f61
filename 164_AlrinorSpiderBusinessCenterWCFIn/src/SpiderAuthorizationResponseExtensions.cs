/*
 * Translates authorization responses between the WCF contract type SpiderAuthorizationResponse and
 * the core SBCAuthorizationResponseDto, in both directions. It covers single objects, lists and,
 * toward WCF, paged results. The single-object methods do the real work, and the list and paged
 * overloads call them once per element, so a null element maps to a null entry. Result,
 * SmartRoverResponse and ServerStatus go through their own ToCoreModel or ToWcfModel conversions,
 * while every other property is copied as it is.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Services;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
	public static class SpiderAuthorizationResponseExtensions
	{
		#region SpiderAuthorizationResponse

		public static SBCAuthorizationResponseDto ToCoreModel(this SpiderAuthorizationResponse wcfModel)
		{
			// A null response converts to null rather than throwing, which lets the list overloads
			// map null elements without a separate check.
			if (wcfModel == null) return null;

			// Each directly copied property must exist with the same name and a compatible type on
			// both classes. A property added to one side stays at its default unless it is also
			// added here and in ToWcfModel below.
			var coreModel = new SBCAuthorizationResponseDto
			{
				Result = wcfModel.Result.ToCoreModel(),
				UserId = wcfModel.UserId,
				CredentialId = wcfModel.CredentialId,
				Message = wcfModel.Message,
				MaxConcurrentConnectionsCount = wcfModel.MaxConcurrentConnectionsCount,
				UserRealName = wcfModel.UserRealName,
				CredentialUserName = wcfModel.CredentialUserName,
				UserCompanyName = wcfModel.UserCompanyName,
				UserDetail = wcfModel.UserDetail,
				GeneralConnectionLogEnabled = wcfModel.GeneralConnectionLogEnabled,
				DetailedConnectionLogEnabled = wcfModel.DetailedConnectionLogEnabled,
				NmeaLogEnabled = wcfModel.NmeaLogEnabled,
				DisconnectTime = wcfModel.DisconnectTime,
				SubscriptionId = wcfModel.SubscriptionId,
				MaxSimultaneousConsumerConnections = wcfModel.MaxSimultaneousConsumerConnections,
				FtpPushForDetailedConnectionLogs = wcfModel.FtpPushForDetailedConnectionLogs,
				SmartRoverResponse = wcfModel.SmartRoverResponse.ToCoreModel(),
				ServerStatus = wcfModel.ServerStatus.ToCoreModel(),
				ConnectionLogDisabled = wcfModel.ConnectionLogDisabled
			};

			return coreModel;
		}

		public static IList<SBCAuthorizationResponseDto> ToCoreModel(this IList<SpiderAuthorizationResponse> wcfModels)
		{
			if (wcfModels == null) return null;

			// ToList builds a new list, so later changes to the input list do not reach the
			// result. Order and count are kept: three inputs with the second one null give three
			// outputs with the second one null.
			var coreModels = wcfModels.Select(m => m.ToCoreModel()).ToList();

			return coreModels;
		}

		public static SpiderAuthorizationResponse ToWcfModel(this SBCAuthorizationResponseDto coreModel)
		{
			if (coreModel == null) return null;

			// Mirrors ToCoreModel above; keep both property lists in step so that a round trip
			// carries every field.
			var wcfModel = new SpiderAuthorizationResponse
			{
				Result = coreModel.Result.ToWcfModel(),
				UserId = coreModel.UserId,
				CredentialId = coreModel.CredentialId,
				Message = coreModel.Message,
				MaxConcurrentConnectionsCount = coreModel.MaxConcurrentConnectionsCount,
				UserRealName = coreModel.UserRealName,
				CredentialUserName = coreModel.CredentialUserName,
				UserCompanyName = coreModel.UserCompanyName,
				UserDetail = coreModel.UserDetail,
				GeneralConnectionLogEnabled = coreModel.GeneralConnectionLogEnabled,
				DetailedConnectionLogEnabled = coreModel.DetailedConnectionLogEnabled,
				NmeaLogEnabled = coreModel.NmeaLogEnabled,
				DisconnectTime = coreModel.DisconnectTime,
				SubscriptionId = coreModel.SubscriptionId,
				MaxSimultaneousConsumerConnections = coreModel.MaxSimultaneousConsumerConnections,
				FtpPushForDetailedConnectionLogs = coreModel.FtpPushForDetailedConnectionLogs,
				SmartRoverResponse = coreModel.SmartRoverResponse.ToWcfModel(),
				ServerStatus = coreModel.ServerStatus.ToWcfModel(),
				ConnectionLogDisabled = coreModel.ConnectionLogDisabled
			};

			return wcfModel;
		}

		public static IList<SpiderAuthorizationResponse> ToWcfModel(this IList<SBCAuthorizationResponseDto> coreModels)
		{
			if (coreModels == null) return null;

			var wcfModels = coreModels.Select(m => m.ToWcfModel()).ToList();

			return wcfModels;
		}

		public static MultipleResult<SpiderAuthorizationResponse> ToWcfModel(
			this BusinessCenter.Core.Model.MultipleResult<SBCAuthorizationResponseDto> coreModel)
		{
			if (coreModel == null) return null;

			// Entries must not be null, because LINQ Select throws on a null source. TotalCount is
			// copied on its own and is not recomputed from the number of entries, so a page of 20
			// entries keeps whatever total the core result reported.
			var wcfModel = new MultipleResult<SpiderAuthorizationResponse>
			{
				TotalCount = coreModel.TotalCount,
				Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
			};

			return wcfModel;
		}

		#endregion SpiderAuthorizationResponse
	}
}
