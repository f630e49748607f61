/*
 * Converts group subscriptions between service DTOs and the detail page model. Dates travel as
 * invariant-culture strings: ToDetailViewModel formats them and ParseDate reads them back, so both
 * must keep the same culture. The status travels as its int value and is cast back to the enum.
 */
using System;
using System.Globalization;
using Alrinor.Spider.BusinessCenter.Frontend.Services;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
	internal static class GroupSubscriptionDetailViewModelExtensions
	{
		internal static GroupSubscriptionDetailViewModel ToDetailViewModel(this GroupSubscriptionViewDto dto)
		{
			// A null DTO gives a null model instead of throwing.
			if (dto == null) return null;
			return new GroupSubscriptionDetailViewModel
			{
				GroupSubscriptionId = dto.GroupSubscriptionId,
				UserGroupId = dto.UserGroupId,
				PackageId = dto.ServicePackageId,
				Status = (int)dto.Status,
				CreationDate = dto.CreatedDate?.ToString(CultureInfo.InvariantCulture),
				StartDate = dto.StartDate?.ToString(CultureInfo.InvariantCulture),
				ArticleNumber = dto.ArticleNumber,
				PackageName = dto.ServicePackageName,
				UserGroupName = dto.UserGroupName
			};
		}

		/// <summary>
		/// Carries no UserGroupId, unlike the add and edit mappings.
		/// </summary>
		internal static UserGroupSubscriptionDto ToDomainViewModel(this GroupSubscriptionDetailViewModel model)
		{
			return new UserGroupSubscriptionDto
			{
				GroupSubscriptionId = model.GroupSubscriptionId,
				Status = (GroupSubscriptionStatus)model.Status,
				ServicePackageId = model.PackageId,
				StartDate = ParseDate(model.StartDate)
			};
		}

		internal static GroupSubscriptionAddDto ToGSAddModel(this GroupSubscriptionDetailViewModel model)
		{
			return new GroupSubscriptionAddDto
			{
				GroupSubscriptionId = model.GroupSubscriptionId,
				Status = (GroupSubscriptionStatus)model.Status,
				ServicePackageId = model.PackageId,
				UserGroupId = model.UserGroupId,
				StartDate = ParseDate(model.StartDate)
			};
		}

		/// <summary>
		/// The user group id from before the edit comes in as a parameter, and the acting user
		/// comes from the session. A missing or unreadable start date becomes DateTime.MinValue
		/// here, while the other mappings leave it null.
		/// </summary>
		internal static GroupSubscriptionEditDto ToGSEditModel(this GroupSubscriptionDetailViewModel model, ISbcSession session, int existingUserGroupId)
		{
			return new GroupSubscriptionEditDto
			{
				Status = (GroupSubscriptionStatus)model.Status,
				ServicePackageId = model.PackageId,
				UserGroupId = model.UserGroupId,
				ExistingUserGroupId = existingUserGroupId,
				StartDate = ParseDate(model.StartDate) ?? DateTime.MinValue,
				ActionByUserId = session.CurrentUserId
			};
		}

		/// <summary>
		/// Null, empty or unreadable text gives null instead of throwing. Text formatted by
		/// ToDetailViewModel is in invariant month/day/year form with whole seconds, so it parses
		/// back to the same second.
		/// </summary>
		private static DateTime? ParseDate(string text) =>
			DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : (DateTime?)null;
	}
}
