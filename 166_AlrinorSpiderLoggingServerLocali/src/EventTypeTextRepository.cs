/*
 * Maps each rover connection event type to a definition holding its text resource key, whether it
 * counts as a rover notification, and a visibility. Two fixed static tables hold these
 * definitions, one for private and one for public visibility. GetEventTypes picks one table by the
 * requested visibility. It then builds a fresh dictionary from that table, passing each stored
 * definition through ToPublic or ToPrivate. Nothing in the class writes to the tables after static
 * initialisation, so every call reads the same fixed content.
 */
using Alrinor.Spider.LoggingServer.Localization.Model;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Spider.LoggingServer.Localization
{
    /// <summary>
    /// <see cref="IEventTypeTextRepository"/>
    /// </summary>
    public class EventTypeTextRepository : IEventTypeTextRepository
    {
        /// <summary>
        /// Table returned for any visibility other than Public. It is built by a collection
        /// initializer, which calls Add for each entry. A key listed twice throws ArgumentException
        /// during static initialisation, and the first use of the class then fails with a
        /// TypeInitializationException. Each definition's Id repeats its dictionary key, and
        /// nothing checks that they match, so a new entry must keep the two equal. Every entry here
        /// sets Visibility to Private. Of the same event types, only the three RejectedSmartRover
        /// entries are absent from the public table.
        /// </summary>
        private static readonly Dictionary<EventType, RoverConnectionEventTypeDefinition> AllPrivateDefinitions = new Dictionary<EventType, RoverConnectionEventTypeDefinition>
        {
            {
                EventType.ConnectionStarted, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.ConnectionStarted,
                    EventTextResourceDefinition =  "EVENT_ROVER_CONNECTION_STARTED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedNotAuthorized,new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedNotAuthorized,
                    EventTextResourceDefinition= "EVENT_ROVER_REJECTED_NOT_AUTHORIZED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedAuthModeNotSupported, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedAuthModeNotSupported,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_AUTH_MODE_NOT_SUPPORTED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedGpuid, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedGpuid,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_GPUID",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedGpuidOrGpgga, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedGpuidOrGpgga,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_GPUID_OR_GPGGA",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedIncorrectPassword, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedIncorrectPassword,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_INCORRECT_PASSWORD",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedInvalidCoordinate, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedInvalidCoordinate,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_INVALID_COORDINATES",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedInvalidOrOutOfRangeCoordinate, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedInvalidOrOutOfRangeCoordinate,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_INVALID_OR_OUT_OF_RANGE_COORDINATE",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedNoCoordinate, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedNoCoordinate,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_NO_COORDINATE",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedNoHostAndUserInfoReceived, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedNoHostAndUserInfoReceived,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_NO_HOST_AND_USER_INFO_RECEIVED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedNoHostInfoReceived, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedNoHostInfoReceived,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_NO_HOST_INFO_RECEIVED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedNoAuthenticationOrMountpointReceived, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedNoAuthenticationOrMountpointReceived,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_NO_AUTHENTICATION_OR_MOUNTPOINT_RECEIVED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedNoMountpointReceived, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedNoMountpointReceived,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_NO_MOUNTPOINT_RECEIVED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedOutsideRegion, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedOutsideRegion,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_OUTSIDE_REGION",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedSbcFallback, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedSbcFallback,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_SBC_FALLBACK",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedTooManyAuthorizationRequests, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedTooManyAuthorizationRequests,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_TOO_MANY_AUTHORIZATION_REQUESTS",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedTooManyConcurrentConnectionRequests, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedTooManyConcurrentConnectionRequests,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_TOO_MANY_CONCURRENT_CONNECTION_REQUESTS",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedTooManyConcurrentConnections, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedTooManyConcurrentConnections,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_TOO_MANY_CONCURRENT_CONNECTIONS",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedTooManyConcurrentSubscriptionConnections, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedTooManyConcurrentSubscriptionConnections,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_TOO_MANY_CONCURRENT_SUBSCRIPTION_CONNECTIONS",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedUnknownUser, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedUnknownUser,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_UNKNOWN_USER",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedUserExpired, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedUserExpired,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_USER_EXPIRED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedUserNameNotReceived, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedUserNameNotReceived,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_USER_NAME_NOT_RECEIVED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedSmartRoverInvalidHandshakeData, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedSmartRoverInvalidHandshakeData,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_SMART_ROVER_INVALID_HANDSHAKE_DATA",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedSmartRoverNoSmartNet, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedSmartRoverNoSmartNet,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_SMART_ROVER_NO_SMART_NET",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedSmartRoverNotAuthorized, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedSmartRoverNotAuthorized,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_SMART_ROVER_NOT_AUTHORIZED",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedConnectionOverload,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedConnectionOverload,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_CONNECTION_OVERLOAD",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedDenialOfService,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedDenialOfService,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_DENIAL_OF_SERVICE",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedTcpAcceptFailed,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedTcpAcceptFailed,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_TCP_ACCEPT_FAILED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedDeviceAuthCodeNoDeviceCodeReceived,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedDeviceAuthCodeNoDeviceCodeReceived,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_DEVICE_AUTH_CODE_NO_DEVICE_CODE_RECEIVED",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedDeviceAuthCodeUnknownSensorId,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedDeviceAuthCodeUnknownSensorId,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_DEVICE_AUTH_CODE_UNKNOWN_SENSOR_ID",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedInvalidSensorCode,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedInvalidSensorCode,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_DEVICE_AUTH_INVALID_SENSOR_CODE",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedInvalidSensorFormat,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedInvalidSensorFormat,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_DEVICE_AUTH_INVALID_SENSOR_FORMAT",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.RejectedInvalidSensorHandshakeData,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedInvalidSensorHandshakeData,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_DEVICE_AUTH_CODE_INVALID_HANDSHAKE_DATA",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialFallbackToSsBelowMinimumDistance,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialFallbackToSsBelowMinimumDistance,
                    EventTextResourceDefinition = "EVENT_ROVER_FALLBACK_TO_SS_BELOW_MINIMUM_DISTANCE",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialFallbackToSsNetworkFixing,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialFallbackToSsNetworkFixing,
                    EventTextResourceDefinition = "EVENT_ROVER_FALLBACK_TO_SS_NETWORK_FIXING",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialFallbackToSsRoverOutsideNetwork,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialFallbackToSsRoverOutsideNetwork,
                    EventTextResourceDefinition = "EVENT_ROVER_FALLBACK_TO_SS_ROVER_OUTSIDE_NETWORK",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialFallForwardToNetworkSolution,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialFallForwardToNetworkSolution,
                    EventTextResourceDefinition = "EVENT_ROVER_FALL_FORWARD_TO_NETWORK_SOLUTION",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialNoDataAvailable,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailable,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialNoHeartbeat,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoHeartbeat,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_HEARTBEAT",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialNoDataYouAreOutside,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataYouAreOutside,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_YOU_ARE_OUTSIDE",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialNoDataLeftNetworkBoundaries,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataLeftNetworkBoundaries,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_LEFT_NETWORK_BOUNDARIES",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialTooManyConcurrentConnections,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialTooManyConcurrentConnections,
                    EventTextResourceDefinition = "EVENT_ROVER_TOO_MANY_CONCURRENT_CONNECTIONS",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialTooManyConcurrentSubscriptionConnections,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialTooManyConcurrentSubscriptionConnections,
                    EventTextResourceDefinition = "EVENT_ROVER_TOO_MANY_CONCURRENT_SUBSCRIPTION_CONNECTIONS",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialTooManyConcurrentConnectionRequests,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialTooManyConcurrentConnectionRequests,
                    EventTextResourceDefinition = "EVENT_ROVER_TOO_MANY_CONCURRENT_CONNECTION_REQUESTS",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialInvalidOrOutOfRangeCoordinateRoverPositionChanged,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialInvalidOrOutOfRangeCoordinateRoverPositionChanged,
                    EventTextResourceDefinition = "EVENT_ROVER_INVALID_OR_OUT_OF_RANGE_COORDINATE_ROVER_POSITION_CHANGED",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialInvalidOrOutOfRangeCoordinateFindNearestSite,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialInvalidOrOutOfRangeCoordinateFindNearestSite,
                    EventTextResourceDefinition = "EVENT_ROVER_INVALID_OR_OUT_OF_RANGE_COORDINATE_FIND_NEAREST_SITE",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialInvalidOrOutOfRangeCoordinateFindNearestCell,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialInvalidOrOutOfRangeCoordinateFindNearestCell,
                    EventTextResourceDefinition = "EVENT_ROVER_INVALID_OR_OUT_OF_RANGE_COORDINATE_FIND_NEAREST_CELL",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialNoDataAvailableMaxDistanceCheck,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableMaxDistanceCheck,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_MAX_DISTANCE_CHECK",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialTerminatedUnexpectedly,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialTerminatedUnexpectedly,
                    EventTextResourceDefinition = "EVENT_ROVER_TERMINATED_UNEXPECTEDLY",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialNoDataAvailableNoMasterSiteData,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableNoMasterSiteData,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_NO_MASTER_SITE_DATA",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialNoDataAvailableNotEnoughAuxSites,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableNotEnoughAuxSites,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_NOT_ENOUGH_AUX_SITES",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialNoDataAvailableCellCreationFailed,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableCellCreationFailed,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_CELL_CREATION_FAILED",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialNoDataAvailableSingleSiteNotStreaming,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableSingleSiteNotStreaming,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_SINGLE_SITE_NOT_STREAMING",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialNoDataAvailableNearestActiveSiteNotFound,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableNearestActiveSiteNotFound,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_NEAREST_ACTIVE_SITE_NOT_FOUND",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialNoDataAvailableNearestInactiveSiteNotFound,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableNearestInactiveSiteNotFound,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_NEAREST_INACTIVE_SITE_NOT_FOUND",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialNoDataAvailableMaxDistanceCheckToMaster,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableMaxDistanceCheckToMaster,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_MAX_DISTANCE_CHECK_TO_MASTER",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialNoDataAvailableNoCellFound,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableNoCellFound,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_NO_CELL_FOUND",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialNoDataAvailableNoSitesOrClustersDefined,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableNoSitesOrClustersDefined,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_NO_SITES_OR_CLUSTERS_DEFINED",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialRemovedByOperator,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialRemovedByOperator,
                    EventTextResourceDefinition = "EVENT_ROVER_REMOVED_BY_OPERATOR",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialNoResidualValuesFoundRoverOutsideGrid,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoResidualValuesFoundRoverOutsideGrid,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_RESIDUAL_VALUES_FOUND_ROVER_OUTSIDE_GRID",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialRoverOutsideAreaOfValidity,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialRoverOutsideAreaOfValidity,
                    EventTextResourceDefinition = "EVENT_ROVER_ROVER_OUTSIDE_AREA_OF_VALIDITY",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            },
            {
                EventType.SpecialNoDataAvailablePreventSearch,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailablePreventSearch,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_PREVENT_SEARCH",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Private
                }
            }
        };

        /// <summary>
        /// Public counterpart of the private table, with every entry's Visibility set to Public. It
        /// has the same keys as the private table except the three RejectedSmartRover entries,
        /// which it omits. For every shared key, the resource key and IsRoverNotification flag
        /// match the private entry, so a change to one table's entry usually needs the same change
        /// in the other. The device-auth entries sit at the end here, but placement does not
        /// matter, because Dictionary enumeration order is not something callers may rely on.
        /// </summary>
        private static readonly Dictionary<EventType, RoverConnectionEventTypeDefinition> AllPublicDefinitions = new Dictionary<EventType, RoverConnectionEventTypeDefinition>
        {
            {
                EventType.ConnectionStarted, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.ConnectionStarted,
                    EventTextResourceDefinition = "EVENT_ROVER_CONNECTION_STARTED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedNotAuthorized,new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedNotAuthorized,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_NOT_AUTHORIZED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedAuthModeNotSupported, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedAuthModeNotSupported,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_AUTH_MODE_NOT_SUPPORTED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedGpuid, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedGpuid,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_GPUID",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedGpuidOrGpgga, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedGpuidOrGpgga,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_GPUID_OR_GPGGA",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedIncorrectPassword, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedIncorrectPassword,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_INCORRECT_PASSWORD",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedInvalidCoordinate, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedInvalidCoordinate,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_INVALID_COORDINATES",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedInvalidOrOutOfRangeCoordinate, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedInvalidOrOutOfRangeCoordinate,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_INVALID_OR_OUT_OF_RANGE_COORDINATE",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedNoCoordinate, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedNoCoordinate,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_NO_COORDINATE",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedNoHostAndUserInfoReceived, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedNoHostAndUserInfoReceived,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_NO_HOST_AND_USER_INFO_RECEIVED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedNoHostInfoReceived, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedNoHostInfoReceived,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_NO_HOST_INFO_RECEIVED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedNoAuthenticationOrMountpointReceived, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedNoAuthenticationOrMountpointReceived,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_NO_AUTHENTICATION_OR_MOUNTPOINT_RECEIVED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedNoMountpointReceived, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedNoMountpointReceived,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_NO_MOUNTPOINT_RECEIVED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedOutsideRegion, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedOutsideRegion,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_OUTSIDE_REGION",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedSbcFallback, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedSbcFallback,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_SBC_FALLBACK",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedTooManyAuthorizationRequests, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedTooManyAuthorizationRequests,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_TOO_MANY_AUTHORIZATION_REQUESTS",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedTooManyConcurrentConnectionRequests, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedTooManyConcurrentConnectionRequests,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_TOO_MANY_CONCURRENT_CONNECTION_REQUESTS",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedTooManyConcurrentConnections, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedTooManyConcurrentConnections,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_TOO_MANY_CONCURRENT_CONNECTIONS",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedTooManyConcurrentSubscriptionConnections, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedTooManyConcurrentSubscriptionConnections,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_TOO_MANY_CONCURRENT_SUBSCRIPTION_CONNECTIONS",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedUnknownUser, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedUnknownUser,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_UNKNOWN_USER",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedUserExpired, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedUserExpired,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_USER_EXPIRED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedUserNameNotReceived, new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedUserNameNotReceived,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_USER_NAME_NOT_RECEIVED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedConnectionOverload,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedConnectionOverload,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_CONNECTION_OVERLOAD",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedDenialOfService,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedDenialOfService,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_DENIAL_OF_SERVICE",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedTcpAcceptFailed,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedTcpAcceptFailed,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_TCP_ACCEPT_FAILED",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialFallbackToSsBelowMinimumDistance,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialFallbackToSsBelowMinimumDistance,
                    EventTextResourceDefinition = "EVENT_ROVER_FALLBACK_TO_SS_BELOW_MINIMUM_DISTANCE",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialFallbackToSsNetworkFixing,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialFallbackToSsNetworkFixing,
                    EventTextResourceDefinition = "EVENT_ROVER_FALLBACK_TO_SS_NETWORK_FIXING",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialFallbackToSsRoverOutsideNetwork,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialFallbackToSsRoverOutsideNetwork,
                    EventTextResourceDefinition = "EVENT_ROVER_FALLBACK_TO_SS_ROVER_OUTSIDE_NETWORK",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialFallForwardToNetworkSolution,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialFallForwardToNetworkSolution,
                    EventTextResourceDefinition = "EVENT_ROVER_FALL_FORWARD_TO_NETWORK_SOLUTION",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialNoDataAvailable,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailable,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialNoHeartbeat,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoHeartbeat,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_HEARTBEAT",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialNoDataYouAreOutside,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataYouAreOutside,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_YOU_ARE_OUTSIDE",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialNoDataLeftNetworkBoundaries,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataLeftNetworkBoundaries,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_LEFT_NETWORK_BOUNDARIES",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialTooManyConcurrentConnections,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialTooManyConcurrentConnections,
                    EventTextResourceDefinition = "EVENT_ROVER_TOO_MANY_CONCURRENT_CONNECTIONS",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialTooManyConcurrentSubscriptionConnections,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialTooManyConcurrentSubscriptionConnections,
                    EventTextResourceDefinition = "EVENT_ROVER_TOO_MANY_CONCURRENT_SUBSCRIPTION_CONNECTIONS",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialTooManyConcurrentConnectionRequests,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialTooManyConcurrentConnectionRequests,
                    EventTextResourceDefinition = "EVENT_ROVER_TOO_MANY_CONCURRENT_CONNECTION_REQUESTS",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialInvalidOrOutOfRangeCoordinateRoverPositionChanged,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialInvalidOrOutOfRangeCoordinateRoverPositionChanged,
                    EventTextResourceDefinition = "EVENT_ROVER_INVALID_OR_OUT_OF_RANGE_COORDINATE_ROVER_POSITION_CHANGED",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialInvalidOrOutOfRangeCoordinateFindNearestSite,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialInvalidOrOutOfRangeCoordinateFindNearestSite,
                    EventTextResourceDefinition = "EVENT_ROVER_INVALID_OR_OUT_OF_RANGE_COORDINATE_FIND_NEAREST_SITE",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialInvalidOrOutOfRangeCoordinateFindNearestCell,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialInvalidOrOutOfRangeCoordinateFindNearestCell,
                    EventTextResourceDefinition = "EVENT_ROVER_INVALID_OR_OUT_OF_RANGE_COORDINATE_FIND_NEAREST_CELL",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialNoDataAvailableMaxDistanceCheck,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableMaxDistanceCheck,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_MAX_DISTANCE_CHECK",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialTerminatedUnexpectedly,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialTerminatedUnexpectedly,
                    EventTextResourceDefinition = "EVENT_ROVER_TERMINATED_UNEXPECTEDLY",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialNoDataAvailableNoMasterSiteData,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableNoMasterSiteData,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_NO_MASTER_SITE_DATA",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialNoDataAvailableNotEnoughAuxSites,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableNotEnoughAuxSites,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_NOT_ENOUGH_AUX_SITES",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialNoDataAvailableCellCreationFailed,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableCellCreationFailed,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_CELL_CREATION_FAILED",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialNoDataAvailableSingleSiteNotStreaming,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableSingleSiteNotStreaming,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_SINGLE_SITE_NOT_STREAMING",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialNoDataAvailableNearestActiveSiteNotFound,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableNearestActiveSiteNotFound,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_NEAREST_ACTIVE_SITE_NOT_FOUND",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialNoDataAvailableNearestInactiveSiteNotFound,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableNearestInactiveSiteNotFound,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_NEAREST_INACTIVE_SITE_NOT_FOUND",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialNoDataAvailableMaxDistanceCheckToMaster,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableMaxDistanceCheckToMaster,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_MAX_DISTANCE_CHECK_TO_MASTER",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialNoDataAvailableNoCellFound,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableNoCellFound,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_NO_CELL_FOUND",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialNoDataAvailableNoSitesOrClustersDefined,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailableNoSitesOrClustersDefined,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_NO_SITES_OR_CLUSTERS_DEFINED",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialRemovedByOperator,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialRemovedByOperator,
                    EventTextResourceDefinition = "EVENT_ROVER_REMOVED_BY_OPERATOR",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialNoResidualValuesFoundRoverOutsideGrid,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoResidualValuesFoundRoverOutsideGrid,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_RESIDUAL_VALUES_FOUND_ROVER_OUTSIDE_GRID",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialRoverOutsideAreaOfValidity,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialRoverOutsideAreaOfValidity,
                    EventTextResourceDefinition = "EVENT_ROVER_ROVER_OUTSIDE_AREA_OF_VALIDITY",
                    IsRoverNotification = false,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.SpecialNoDataAvailablePreventSearch,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.SpecialNoDataAvailablePreventSearch,
                    EventTextResourceDefinition = "EVENT_ROVER_NO_DATA_AVAILABLE_PREVENT_SEARCH",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedDeviceAuthCodeNoDeviceCodeReceived,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedDeviceAuthCodeNoDeviceCodeReceived,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_DEVICE_AUTH_CODE_NO_DEVICE_CODE_RECEIVED",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedDeviceAuthCodeUnknownSensorId,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedDeviceAuthCodeUnknownSensorId,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_DEVICE_AUTH_CODE_UNKNOWN_SENSOR_ID",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedInvalidSensorCode,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedInvalidSensorCode,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_DEVICE_AUTH_INVALID_SENSOR_CODE",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedInvalidSensorFormat,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedInvalidSensorFormat,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_DEVICE_AUTH_INVALID_SENSOR_FORMAT",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            },
            {
                EventType.RejectedInvalidSensorHandshakeData,
                new RoverConnectionEventTypeDefinition
                {
                    Id = EventType.RejectedInvalidSensorHandshakeData,
                    EventTextResourceDefinition = "EVENT_ROVER_REJECTED_DEVICE_AUTH_CODE_INVALID_HANDSHAKE_DATA",
                    IsRoverNotification = true,
                    Visibility = RoverConnectionEventTypeVisibility.Public
                }
            }
        };

        /// <summary>
        /// <see cref="IEventTypeTextRepository.GetEventTypes"/>
        /// </summary>
        public IDictionary<EventType, RoverConnectionEventTypeDefinition> GetEventTypes(RoverConnectionEventTypeVisibility visibility)
        {
            // Only an exact Public value selects the public table; Private and any other value,
            // including an undefined enum number, fall through to the private table. ToDictionary
            // builds a new dictionary on every call, so a caller that adds or removes entries does
            // not change the static tables. Each value is passed through ToPublic or ToPrivate
            // rather than returned as stored. For example, asking for Public yields the public
            // table's keys, so none of the RejectedSmartRover types appear, while asking for
            // Private includes them.
            return visibility == RoverConnectionEventTypeVisibility.Public
                ? AllPublicDefinitions.ToDictionary(r => r.Key, r => r.Value.ToPublic())
                : AllPrivateDefinitions.ToDictionary(r => r.Key, r => r.Value.ToPrivate());
        }
    }
}
