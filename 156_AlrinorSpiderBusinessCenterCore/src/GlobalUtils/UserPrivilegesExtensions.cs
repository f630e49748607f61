/*
 * Decides what a user may do by comparing an acting privilege with a target privilege, using pure
 * switch expressions with no shared state. Three tier predicates group privileges into global,
 * distribution channel and dealer levels, and some permission checks reuse them instead of listing
 * members. In each bool switch an unlisted privilege falls through to false, so a new privilege
 * value is denied everywhere until it is added. ReduceToReadOnly instead returns unlisted values
 * unchanged.
 */
namespace Alrinor.Spider.BusinessCenter.Core.GlobalUtils
{
    using UserPrivileges = Model.UserPrivileges;
    using static Model.UserPrivileges;

    public static class UserPrivilegesExtensions
    {
        /// <summary>
        /// The global tier is SupportViewer, MasterAdmin and Operator; IsAllowedToViewPassword and
        /// IsAllowedToModifyUser rely on it.
        /// </summary>
        public static bool IsGlobalLevel(this UserPrivileges privileges)
            => privileges == SupportViewer || privileges == MasterAdmin || privileges == Operator;

        public static bool IsDistributionChannelLevel(this UserPrivileges privileges)
            => privileges == DistributionChannelAdministrator || privileges == DistributionChannelSupport;

        /// <summary>
        /// Dealer tier only; IsAllowedToModifyUser adds User to it for DealerAdministrator.
        /// </summary>
        public static bool IsDealerLevel(this UserPrivileges privileges)
            => privileges == DealerAdministrator || privileges == DealerSupport;

        /// <summary>
        /// The equality arm runs first, so matching privileges are always refused: MasterAdmin
        /// viewing MasterAdmin gives false. Example: Operator viewing DealerSupport passes because
        /// DealerSupport is not global, while Operator viewing SupportViewer fails.
        /// </summary>
        public static bool IsAllowedToViewPassword(this UserPrivileges privilege, UserPrivileges targetPrivilege)
            => privilege switch
            {
                var userPrivilege when userPrivilege == targetPrivilege => false,
                MasterAdmin => true,
                SupportViewer => targetPrivilege != MasterAdmin,
                DistributionChannelAdministrator or Operator => !targetPrivilege.IsGlobalLevel(),
                DistributionChannelSupport => !targetPrivilege.IsGlobalLevel() && !targetPrivilege.IsDistributionChannelLevel(),
                DealerAdministrator => targetPrivilege == DealerSupport || targetPrivilege == User,
                DealerSupport => targetPrivilege == User,
                _ => false,
            };

        /// <summary>
        /// Only MasterAdmin and Operator get true; the explicit false list and the default arm give
        /// the same result.
        /// </summary>
        public static bool HasAccessToRtkKpis(this UserPrivileges privileges)
            => privileges switch
            {
                MasterAdmin or Operator => true,
                UnAuthenticated
                or User
                or EnterpriseConsumer
                or SupportViewer
                or DistributionChannelAdministrator
                or DistributionChannelSupport
                or DealerAdministrator
                or DealerSupport => false,
                _ => false,
            };

        /// <summary>
        /// isTheSame gates the support roles, which may change only their own credential, while
        /// isAllowedForTheSameUserOrSamePriv gates Operator-to-Operator changes without needing
        /// isTheSame. Example: User on User with isTheSame true but the flag false yields false,
        /// yet User on EnterpriseConsumer yields true whatever the flags.
        /// </summary>
        public static bool IsAllowedToChangeCredential(this UserPrivileges currentPrivilege, UserPrivileges targetPrivilege, bool isTheSame, bool isAllowedForTheSameUserOrSamePriv)
            => currentPrivilege switch
            {
                MasterAdmin => true,
                Operator => (isAllowedForTheSameUserOrSamePriv && targetPrivilege == Operator)
                    || (targetPrivilege is DistributionChannelAdministrator or DistributionChannelSupport or DealerAdministrator or DealerSupport or User or EnterpriseConsumer),
                SupportViewer => isTheSame && targetPrivilege == SupportViewer,
                DistributionChannelAdministrator => targetPrivilege is DistributionChannelAdministrator or DistributionChannelSupport or DealerAdministrator or DealerSupport or User or EnterpriseConsumer,
                DistributionChannelSupport => isTheSame && targetPrivilege == DistributionChannelSupport,
                DealerAdministrator => targetPrivilege is DealerAdministrator or DealerSupport or User or EnterpriseConsumer,
                DealerSupport => isTheSame && targetPrivilege == DealerSupport,
                User => (targetPrivilege == User && isTheSame && isAllowedForTheSameUserOrSamePriv) || targetPrivilege == EnterpriseConsumer,
                EnterpriseConsumer => targetPrivilege == EnterpriseConsumer && isTheSame && isAllowedForTheSameUserOrSamePriv,
                _ => false,
            };

        /// <summary>
        /// Operator may modify another Operator but not MasterAdmin or SupportViewer;
        /// DistributionChannelAdministrator covers every non-global privilege, and
        /// DealerAdministrator excludes EnterpriseConsumer. Support roles fall to false.
        /// </summary>
        public static bool IsAllowedToModifyUser(this UserPrivileges privilege, UserPrivileges targetPrivilege)
            => privilege switch
            {
                MasterAdmin => true,
                Operator => targetPrivilege != MasterAdmin && targetPrivilege != SupportViewer,
                DistributionChannelAdministrator => !targetPrivilege.IsGlobalLevel(),
                DealerAdministrator => targetPrivilege.IsDealerLevel() || targetPrivilege == User,
                _ => false,
            };

        /// <summary>
        /// Each role sees its own privilege only when isTheSame holds, plus the privileges listed
        /// beneath it. MasterAdmin's arm accepts any other privilege, so MasterAdmin on another
        /// MasterAdmin with isTheSame false gives false.
        /// </summary>
        public static bool IsAllowedToSeeNtripPassword(this UserPrivileges currentPrivilege, UserPrivileges targetPrivilege, bool isTheSame)
            => currentPrivilege switch
            {
                MasterAdmin => (isTheSame && targetPrivilege == MasterAdmin) || currentPrivilege != targetPrivilege,
                Operator => (isTheSame && targetPrivilege == Operator)
                    || targetPrivilege is DistributionChannelAdministrator or DistributionChannelSupport or DealerAdministrator or DealerSupport or User or EnterpriseConsumer,
                SupportViewer => (isTheSame && targetPrivilege == SupportViewer)
                    || targetPrivilege is DistributionChannelAdministrator or DistributionChannelSupport or DealerAdministrator or DealerSupport or User or EnterpriseConsumer,
                DistributionChannelAdministrator => (isTheSame && targetPrivilege == DistributionChannelAdministrator)
                    || targetPrivilege is DistributionChannelSupport or DealerAdministrator or DealerSupport or User or EnterpriseConsumer,
                DistributionChannelSupport => (isTheSame && targetPrivilege == DistributionChannelSupport)
                    || targetPrivilege is DealerAdministrator or DealerSupport or User or EnterpriseConsumer,
                DealerAdministrator => (isTheSame && targetPrivilege == DealerAdministrator)
                    || targetPrivilege is DealerSupport or User or EnterpriseConsumer,
                DealerSupport => (isTheSame && targetPrivilege == DealerSupport)
                    || targetPrivilege is User or EnterpriseConsumer,
                User => (isTheSame && targetPrivilege == User) || targetPrivilege == EnterpriseConsumer,
                EnterpriseConsumer => isTheSame && targetPrivilege == EnterpriseConsumer,
                _ => false,
            };

        /// <summary>
        /// Only DistributionChannelAdministrator gets true.
        /// </summary>
        public static bool CanUseBackendApi(this UserPrivileges privileges)
            => privileges switch
            {
                DistributionChannelAdministrator => true,
                _ => false
            };

        /// <summary>
        /// Maps each administrator to its support counterpart, e.g. DealerAdministrator to
        /// DealerSupport; Operator and the rest come back unchanged.
        /// </summary>
        public static UserPrivileges ReduceToReadOnly(this UserPrivileges privileges)
            => privileges switch
            {
                MasterAdmin => SupportViewer,
                DistributionChannelAdministrator => DistributionChannelSupport,
                DealerAdministrator => DealerSupport,
                _ => privileges
            };
    }
}
