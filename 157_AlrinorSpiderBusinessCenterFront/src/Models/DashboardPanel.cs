/*
 * Stores and restores the order in which dashboard panels are shown. The static Panels array gives
 * each panel name a fixed position. PackPanels turns a comma-separated list of names into a
 * compact list of those positions for storage. GetOrderedPanelsForView turns a stored list back
 * into names, and falls back to the default order when there is nothing stored or the stored list
 * cannot be read.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    public sealed class DashboardPanel
    {
        public const string NumberOfUsersByStatus = "numberOfUsersByStatus";

        public const string EvolutionOfUserRegistration = "evolutionOfUserRegistration";

        public const string EvolutionOfSubscriptionActivation = "evolutionOfSubscriptionActivation";

        public const string RoverUserAuthentication = "roverUserAuthentication";

        public const string SubscriptionsByStatus = "subscriptionsByStatus";

        public const string ActiveUserSubscriptions = "activeUserSubscriptions";

        public const string SmartphoneDevices = "smartphoneDevices";

        public const string ConnectedRoverTypesCount = "ConnectedRoverTypesCount";

        public const string MostlySubscribedArticles = "MostlySubscribedArticles";
        public const string KpiChurnRate = "kpiCommercialChurnRate";
        public const string KpiRetentionRate = "kpiCommercialRetentionRate";
        public const string KpiNewCustomers = "kpiNewCustomers";

        /// <summary>
        /// The position in this array is the stored number for each panel, and it does not follow
        /// the order of the constants above. New names should be added only at the end, because
        /// inserting or reordering would change the meaning of orders already packed.
        /// </summary>
        private static readonly string[] Panels = new[]
        {
            NumberOfUsersByStatus,
            EvolutionOfUserRegistration,
            RoverUserAuthentication,
            SubscriptionsByStatus,
            ActiveUserSubscriptions,
            SmartphoneDevices,
            ConnectedRoverTypesCount,
            EvolutionOfSubscriptionActivation,
            MostlySubscribedArticles,
            KpiChurnRate,
            KpiRetentionRate,
            KpiNewCustomers
        };

        public string Label { get; set; }

        public string Url { get; set; }

        /// <summary>
        /// An empty or null expression, or one that fails to unpack, gives the default order: the
        /// shared Panels array itself.
        /// </summary>
        internal static string[] GetOrderedPanelsForView(string packedExpression)
        {
            if (string.IsNullOrEmpty(packedExpression))
            {
                return Panels;
            }

            try
            {
                return UnpackExpression(packedExpression);
            }
            catch
            {
                return Panels;
            }
        }

        /// <summary>
        /// Example: "smartphoneDevices,kpiNewCustomers" packs to "5,11". Unknown names are dropped,
        /// and null input gives an empty string.
        /// </summary>
        internal static string PackPanels(string panels)
        {
            try
            {
                var query = (panels ?? "").Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries)
                    .Select(CardinalOfPanel)
                    .Where(x => x >= 0)
                    .Select(x => x.ToString(CultureInfo.InvariantCulture));
                return string.Join(",", query);
            }
            catch
            {
                return null;
            }
        }

        private static string[] UnpackExpression(string packedExpression)
        {
            // The split makes at most Panels.Length (12) pieces, so any extra entries stay in the
            // last piece. That piece then fails int.Parse, and the caller falls back to the
            // default order, as it does for an index out of range.
            return packedExpression.Split(new[] { ',' }, Panels.Length, System.StringSplitOptions.RemoveEmptyEntries)
                .Select(x => int.Parse(x, NumberStyles.Integer, CultureInfo.InvariantCulture))
                .Select(x => Panels[x])
                .ToArray();
        }

        /// <summary>
        /// Case-sensitive ordinal match; returns -1 when no panel has this name.
        /// </summary>
        private static int CardinalOfPanel(string panel)
        {
            for (var loop = 0; loop < Panels.Length; loop++)
            {
                if (panel.Equals(Panels[loop], System.StringComparison.Ordinal))
                {
                    return loop;
                }
            }
            return -1;
        }
    }

    public class DashboardViewModel
    {
        public string[] PanelsOrder { get; set; }

        public Dictionary<string, DashboardPanel> Panels { get; set; }
    }
}
