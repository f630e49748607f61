/*
 * Signs a user in to an ArcGIS portal, builds a portal item query from the selected tab and search
 * text, and pages through the results into a bindable collection. Sign-in comes either from saved
 * settings in OnInitialize or from an authorization window in AuthorizeApplication; both resolve a
 * PortalUser and then search. Every search path ends in SearchInternal, which does nothing until
 * that user exists. The paging fields are shared by the Can* properties, RecordsDescription and
 * the GoTo methods, and SearchInternal refreshes them from each result set. SignOut clears
 * credentials, items and saved settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using Esri.ArcGISRuntime.Portal;
using Esri.ArcGISRuntime.Security;
using Alrinor.Sprout.Windows.Components.Geospatial.Properties;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    using Resources = Alrinor.Sprout.Windows.Components.Geospatial.Properties.Resources;
	public sealed class ArcGISPortalViewModel : Screen
	{
		/// <summary>
		/// Created on first use and then reused, so AuthorizeApplication reads the Credential from
		/// the same instance it showed in the window.
		/// </summary>
		readonly Lazy<ArcGISPortalAuthorizationViewModel> arcGISPortalAuthorizationViewModel = new Lazy<ArcGISPortalAuthorizationViewModel>(() => new ArcGISPortalAuthorizationViewModel());

		/// <summary>
		/// One-based start index sent as StartIndex in each query.
		/// </summary>
		int currentPosition = 1;

		bool isQuerying;

		int maxRecords;

		int maxRequestRecords = 20;

		/// <summary>
		/// Replaced after every search by the start index the portal reports for the following
		/// page.
		/// </summary>
		int nextPosition = 11;

		PortalUser portalUser;

		string searchText;

		ArcGISPortalItemViewModel selectedArcGISPortalItem;

		/// <summary>
		/// Tab 0 searches the user's own items, 1 the favorites group, 2 the user's groups, and any
		/// other value the whole organization; 3 therefore starts on the organization search.
		/// </summary>
		int selectedTabIndex = 3;

		public BindableCollection<ArcGISPortalItemViewModel> ArcGISPortalItems { get; } = new BindableCollection<ArcGISPortalItemViewModel>();

		public bool CanGoToFirstRecord => CanSearch && currentPosition > 1;

		/// <summary>
		/// Example: position 1, page size 20 and 45 records gives 21 &lt;= 45, so the button is
		/// enabled.
		/// </summary>
		public bool CanGoToLastRecord => CanSearch && currentPosition + maxRequestRecords <= maxRecords;

		public bool CanGoToNextRecord => CanSearch && nextPosition < maxRecords;

		/// <summary>
		/// From position 21 with page size 20 this gives 1 &gt;= 1, which is enabled; from position
		/// 1 it gives -19, which is disabled.
		/// </summary>
		public bool CanGoToPreviousRecord => CanSearch && currentPosition - maxRequestRecords >= 1;

		public bool CanSearch => portalUser != null;

		public int CurrentPosition
		{
			get { return currentPosition; }
			set
			{
				if (currentPosition == value)
				{
					return;
				}

				currentPosition = value;

				NotifyOfPropertyChange();
			}
		}

		public bool IsQuerying
		{
			get { return isQuerying; }
			set
			{
				if (isQuerying == value)
				{
					return;
				}

				isQuerying = value;

				NotifyOfPropertyChange();
			}
		}

		public int MaxRecords
		{
			get { return maxRecords; }
			set
			{
				if (maxRecords == value)
				{
					return;
				}

				maxRecords = value;

				NotifyOfPropertyChange();
			}
		}

		public int MaxRequestRecords
		{
			get { return maxRequestRecords; }
			set
			{
				if (maxRequestRecords == value)
				{
					return;
				}

				maxRequestRecords = value;

				NotifyOfPropertyChange();
			}
		}

		public int NextPosition
		{
			get { return nextPosition; }
			set
			{
				if (nextPosition == value)
				{
					return;
				}

				nextPosition = value;

				NotifyOfPropertyChange();
			}
		}

		public string RecordsDescription
		{
			get
			{
				if (!CanSearch)
				{
					return string.Empty;
				}

				// Example: position 21, page size 20 and 45 records format as 21, 41, 45; on the
				// last page Min caps the middle value at 45.
				return string.Format(Resources.CatalogueServiceSearch_ResultsFormat, currentPosition, System.Math.Min(currentPosition + maxRequestRecords, maxRecords), maxRecords);
			}
		}

		public string SearchText
		{
			get { return searchText; }
			set
			{
				if (string.Equals(searchText, value))
				{
					return;
				}

				searchText = value;

				NotifyOfPropertyChange();

				// Each change of text restarts the search at the first record.
				Search();
			}
		}

		public ArcGISPortalItemViewModel SelectedArcGISPortalItem
		{
			get { return selectedArcGISPortalItem; }
			set
			{
				if (object.Equals(selectedArcGISPortalItem, value))
				{
					return;
				}

				selectedArcGISPortalItem = value;

				NotifyOfPropertyChange();
			}
		}

		public int SelectedTabIndex
		{
			get { return selectedTabIndex; }
			set
			{
				if (selectedTabIndex == value)
				{
					return;
				}

				selectedTabIndex = value;

				NotifyOfPropertyChange();

				// The fields are written directly, so no notifications are raised per field; the
				// Refresh in SearchInternal republishes them after the query.
				maxRecords = 0;
				nextPosition = 11;
				currentPosition = 1;

				SearchInternal();
			}
		}

		public void AuthorizeApplication()
		{
			ArcGISPortalItems.Clear();

			// Clearing the user makes CanSearch false, and any search started before sign-in
			// finishes returns early.
			portalUser = null;

			Execute.OnUIThread(async () =>
			{
				IsQuerying = true;

				WindowUtils.WindowManager.ShowRadWindow(arcGISPortalAuthorizationViewModel.Value, new Dictionary<string, object>
				{
					{ "Height", 700 },
					{ "Width", 300 },
					{ "ShowInTaskbar", false }
				});

				currentPosition = 1;
				nextPosition = 11;

				// A missing token credential or a blank user name is treated as not signed in.
				var tokenCredential = arcGISPortalAuthorizationViewModel.Value.Credential as TokenCredential;
				if (tokenCredential == null || string.IsNullOrEmpty(tokenCredential.UserName))
				{
					portalUser = null;

					IsQuerying = false;
				}
				else
				{
					var arcGISPortal = await ArcGISPortal.CreateAsync();
					portalUser = await PortalUser.CreateAsync(arcGISPortal, tokenCredential.UserName);

					SearchInternal();
				}

				// Raises change notifications for all properties, so the Can* flags and
				// RecordsDescription follow the new user state.
				Refresh();

				TelemetryClient.Instance.TrackFeature(GetType().FullName, "User clicked Sign Out link", new Dictionary<string, string>
				{
					{ "Successful Sign Out", "Sign In" },
					{ "Successful Sign In", portalUser != null ? "True" : "False" }
				});
			});
		}

		PortalQueryParameters GetPortalQueryParameters()
		{
			// Non-empty search text is appended as a wildcard, so "roads" adds " AND (*roads*)".
			var portalCriteria = string.Concat("type:(\"Web Map\" OR \"Feature Service\" OR \"Map Service\" OR \"Image Service\")", string.IsNullOrEmpty(searchText) ? string.Empty : string.Concat(" AND (*", searchText, "*)"));

			switch (selectedTabIndex)
			{
				case 0:
					portalCriteria = string.Concat("owner:", portalUser.UserName, " AND orgid:", portalUser.OrganizationId, " AND ", portalCriteria);
					break;
				case 1:
					// Without a favorites group, the query keeps only the item-type filter.
					if (!string.IsNullOrEmpty(portalUser.FavoritesGroupId))
					{
						portalCriteria = string.Concat("group:", portalUser.FavoritesGroupId, " AND ", portalCriteria);
					}

					break;
				case 2:
					// With groups a and b the prefix is "(group:a OR group:b) AND "; with no
					// groups null is returned, and SearchInternal clears the list without
					// querying.
					var groups = portalUser.Groups.ToList();
					if (groups.Count == 0)
					{
						return null;
					}

					portalCriteria = string.Concat("(group:", string.Join(" OR group:", groups.Select(g => g.GroupId)), ") AND ", portalCriteria);
					break;
				default:
					portalCriteria = string.Concat("orgid:", portalUser.OrganizationId, " AND ", portalCriteria);
					break;
			}

			// Results come in pages of maxRequestRecords from currentPosition, sorted by modified
			// date.
			var portalQueryParameters = new PortalQueryParameters(portalCriteria) { Limit = maxRequestRecords };
			portalQueryParameters.StartIndex = currentPosition;
			portalQueryParameters.SortField = "modified";

			return portalQueryParameters;
		}

		public void GoToFirstRecord()
		{
			currentPosition = 1;

			SearchInternal();
		}

		public void GoToLastRecord()
		{
			// With 45 records and page size 20 the start is 25; Max keeps it at 1 when there is
			// less than one page.
			currentPosition = System.Math.Max(maxRecords - maxRequestRecords, 1);

			SearchInternal();
		}

		public void GoToNextRecord()
		{
			// Uses the start index that the last result set reported for the next page.
			currentPosition = nextPosition;

			SearchInternal();
		}

		public void GoToPreviousRecord()
		{
			currentPosition = System.Math.Max(currentPosition - maxRequestRecords, 1);

			SearchInternal();
		}

		protected override async void OnInitialize()
		{
			base.OnInitialize();

			currentPosition = 1;
			nextPosition = 11;

			var settingGovernor = SettingGovernor.Get<ServiceSettings>();
			var arcGISOnlineSettings = settingGovernor.Current?.ArcGISOnline?.Clone();
			if (arcGISOnlineSettings != null)
			{
				// The busy flag is raised only when saved settings exist to authorize with.
				IsQuerying = true;
			}

			var credential = await ArcGISPortalAuthorization.AuthorizeAndUpdateSettings(arcGISOnlineSettings, settingGovernor);

			var tokenCredential = credential as TokenCredential;
			if (tokenCredential == null || string.IsNullOrEmpty(tokenCredential.UserName))
			{
				portalUser = null;

				IsQuerying = false;
			}
			else
			{
				var arcGISPortal = await ArcGISPortal.CreateAsync();
				portalUser = await PortalUser.CreateAsync(arcGISPortal, tokenCredential.UserName);

				SearchInternal();
			}

			Refresh();
		}

		async void SearchInternal()
		{
			try
			{
				// Returns early when no user is signed in, so the paging calls are harmless before
				// sign-in.
				if (portalUser?.Portal == null)
				{
					return;
				}

				// The busy ticket is released when the using block ends, including when the query
				// throws.
				using (BusyManager.Instance.GetTicket(typeof(ArcGISPortalViewModel), "Search"))
				{
					var queryParameters = GetPortalQueryParameters();
					if (queryParameters == null)
					{
						ArcGISPortalItems.Clear();
					}
					else
					{
						var portalQueryResultSet = await portalUser.Portal.FindItemsAsync(queryParameters);

						// The total count drives CanGoToLastRecord, CanGoToNextRecord and
						// RecordsDescription.
						maxRecords = portalQueryResultSet.TotalResultsCount;

						// When the portal reports no next page, for example at position 41 with 5
						// results, this gives 46, which is not below 45, so CanGoToNextRecord
						// turns false.
						nextPosition = portalQueryResultSet.NextQueryParameters?.StartIndex ?? (currentPosition + portalQueryResultSet.Results.Count());

						using (var arcGISPortalItemAppender = new BindableCollectionAppender<ArcGISPortalItemViewModel>(ArcGISPortalItems))
						{
							// The old items are cleared through the appender before the new page
							// is added.
							arcGISPortalItemAppender.Clear();

							foreach (var portalItem in portalQueryResultSet.Results)
							{
								arcGISPortalItemAppender.Add(new ArcGISPortalItemViewModel(portalItem));
							}
						}
					}

					// The field is set without notification; the Refresh that follows raises
					// IsQuerying together with the paging properties.
					isQuerying = false;

					Refresh();
				}
			}
			catch (Exception e)
			{
				// Query and sign-in errors are shown to the user instead of escaping this async
				// void method.
				TaskDialog.ShowError(e.Message);
			}
		}

		public void Search()
		{
			currentPosition = 1;

			SearchInternal();
		}

		public void SignOut()
		{
			AuthenticationManager.Current.RemoveAllCredentials();

			ArcGISPortalItems.Clear();

			portalUser = null;

			var settingGovernor = SettingGovernor.Get<ServiceSettings>();
			var serviceSettings = settingGovernor.GetWritableSettings();
			// Settings are written back only when an ArcGIS Online entry exists to clear.
			if (serviceSettings.ArcGISOnline != null)
			{
				serviceSettings.ArcGISOnline = null;
				settingGovernor.Update(serviceSettings);
			}

			Refresh();

			TelemetryClient.Instance.TrackFeature(GetType().FullName, "User clicked Sign Out link", new Dictionary<string, string> { { "Successful Sign Out", "False" } });
		}
	}
}
