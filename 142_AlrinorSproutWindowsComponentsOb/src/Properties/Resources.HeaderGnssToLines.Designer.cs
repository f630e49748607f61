namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        public static string Inspector_Header_GNSS_EphemerisType {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_EphemerisType_OTKzByLCqkVomNqZyJEUfw==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Frequency {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Frequency_IAjYQcCIeE23ZQ3uSQEIIA==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Galileo_Ambiguity {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Galileo_Ambiguity_A9yllCWpbEiyytaJqcCm1g==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Galileo_AmbiguityFixed {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Galileo_AmbiguityFixed_i+7JhtSfF0GbfFqGx33IeQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Gdop {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Gdop_2IA07L8yCEWgnQueSFG4kQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_GLONASS_Ambiguity {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_GLONASS_Ambiguity_Hf61ul+I6Eu1Dz10OYYu3A==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_GLONASS_AmbiguityFixed {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_GLONASS_AmbiguityFixed_OIAaP7L0hkO08q21gXQT2g==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_GNSSType {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_GNSSType_7Mw45OizTEu41+yGP5MdHw==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_GPS_Ambiguity {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_GPS_Ambiguity_DtOT8xx6U0GOjdzTmQeOmw==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_GPS_AmbiguityFixed {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_GPS_AmbiguityFixed_xMl8i2Y7AEqYyQzgLwiPhA==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_GPUID {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_GPUID_+WUBSSmnWUSGbuAjO3A6Nw==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Hdop {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Hdop_m8GT36nF+UavfjqmlwoSfw==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_IonosphericModel {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_IonosphericModel_hxg3DR5zdkuOp8voO3S9gg==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_IpAddress {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_IpAddress_3cxMbMHiREGIp+Gviidrzg==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_ManualSelection {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_ManualSelection_84nvw7WigUG+EfAy4+lI8A==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Mountpoint {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Mountpoint_IILnL9KBokGUJ0m5YWLteQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Name {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Name_TDiDKeRx40+QLz4orFF2IQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Network {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Network_J3TB4+9k+kmn5V8yu5WS5w==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_NetworkOperator {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_NetworkOperator_p8onFOS0VEGMkiWmRYaBNQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_NotUsed {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_NotUsed_lpZuW7g3W0qfcSZB81rI+g==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_OccupationKind {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_OccupationKind_OUxXambkeUqpPDU4jc0yKA==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_OccupationMode {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_OccupationMode_YU6e1YAvekirYUNl+X3PaA==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Pdop {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Pdop_nSz2bLK80EikNgLdJxXb0g==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Port {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Port_VMmgfzP8QESWyvDzk8H7Uw==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Qzss_Ambiguity {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Qzss_Ambiguity_fQhq128KTESgF5y1UyUE7w==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Qzss_AmbiguityFixed {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Qzss_AmbiguityFixed_uvx9LuO1rkilvkBwXgw3Aw==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Reference_Stations {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Reference_Stations_xhz4rIeHaUyDklSQ+Fx5ow==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_RoverHeightType {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_RoverHeightType_mvKxB8ofjkqTw64jVi0EbQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_RoverInsideNetwork {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_RoverInsideNetwork_67IN5HO+NUiVOHnzc+7RIA==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Rtk_Rover {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Rtk_Rover_j5OaBuRZdk2LM33uK4O3DQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_SlopeDistance {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_SlopeDistance_4DahPwhuqUqVvzX7KjanRQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_SolutionOptimization {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_SolutionOptimization_k6eocjctlkCUhMdor+ISDA==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_SolutionType {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_SolutionType_kdcSraOaIkyVQKQ8Cw903Q==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_StandardDeviationSlopeDistance {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_StandardDeviationSlopeDistance_QjjxIMQ4z02k8AKV74iENg==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_StartTime {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_StartTime_gP+ohW+S2U2K91Jj5nxjWA==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_StochasticModel {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_StochasticModel_rfeDqxRqDE2xfeLYu5GTBA==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_StoredStatus {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_StoredStatus_cTb1eQWdqUW2h9MJeWwPdQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Tdop {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Tdop_zsNuMXw0IEKcYSs5czYM2Q==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_TroposphericModel {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_TroposphericModel_9YQAHkUo1EKbcqIIwxK97w==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Used {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Used_aHLNwEgZe0GBRtXW4W41IA==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_UsedSatellites {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_UsedSatellites_K56etDlK5kCfGu5oVFGZiQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_UsedSatellites_All {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_UsedSatellites_All_SEYsu00aLUWxJKhKTiy3wQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_UsedSatellites_ManualSelection {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_UsedSatellites_ManualSelection_VUjCPx5MsEGh1eULfkh28w==", resourceCulture);
            }
        }
        public static string Inspector_Header_GNSS_Vdop {
            get {
                return ResourceManager.GetString("Inspector_Header_GNSS_Vdop_DiomqewGeE2FsmrxOQZOAg==", resourceCulture);
            }
        }
        public static string Inspector_Header_GPSObservations {
            get {
                return ResourceManager.GetString("Inspector_Header_GPSObservations_w6iHtwZKEES2+w6lGS3gwA==", resourceCulture);
            }
        }
        public static string Inspector_Header_GpsSvInfo {
            get {
                return ResourceManager.GetString("Inspector_Header_GpsSvInfo_r1y9AOPK9EiK7fa6kRhXXw==", resourceCulture);
            }
        }
        public static string Inspector_Header_HD {
            get {
                return ResourceManager.GetString("Inspector_Header_HD_I4f6AksZHUSsIKl9ImPVtQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_Height_Error {
            get {
                return ResourceManager.GetString("Inspector_Header_Height_Error_l6hPqSmiMkqlevL3frIsVA==", resourceCulture);
            }
        }
        public static string Inspector_Header_HeightBalanceMethod {
            get {
                return ResourceManager.GetString("Inspector_Header_HeightBalanceMethod_3y7lnqZzWU2rw+a8NyxH1g==", resourceCulture);
            }
        }
        public static string Inspector_Header_HeightDifference {
            get {
                return ResourceManager.GetString("Inspector_Header_HeightDifference_Vna0u3Jit0yoDOWRZk3df4==", resourceCulture);
            }
        }
        public static string Inspector_Header_HeightDifferenceHinge {
            get {
                return ResourceManager.GetString("Inspector_Header_HeightDifferenceHinge_ykoOlZfwmU+GkycEeE3PQQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_HeightError {
            get {
                return ResourceManager.GetString("Inspector_Header_HeightError_qMGF01u4+ka17GdIFcrWbA==", resourceCulture);
            }
        }
        public static string Inspector_Header_HeightOffset {
            get {
                return ResourceManager.GetString("Inspector_Header_HeightOffset_t4DunpvDukWGkrOqXK7kRQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_HI {
            get {
                return ResourceManager.GetString("Inspector_Header_HI_JcS1qdQSsUSg+PrU0tbeQw==", resourceCulture);
            }
        }
        public static string Inspector_Header_Histogram {
            get {
                return ResourceManager.GetString("Inspector_Header_Histogram_T4BTbF7Kdkup+TzCHaCQLw==", resourceCulture);
            }
        }
        public static string Inspector_Header_HorizontalAngleSD {
            get {
                return ResourceManager.GetString("Inspector_Header_HorizontalAngleSD_IssLVmhe3UKIQcgugx9aYw==", resourceCulture);
            }
        }
        public static string Inspector_Header_HorizontalDistance {
            get {
                return ResourceManager.GetString("Inspector_Header_HorizontalDistance_TRUvwuK7nEKFWZvf97fatA==", resourceCulture);
            }
        }
        public static string Inspector_Header_HorizontalDistanceHinge {
            get {
                return ResourceManager.GetString("Inspector_Header_HorizontalDistanceHinge_xkVFB31nPUS3X9KfQCxetQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_HorizontalPlane_Height {
            get {
                return ResourceManager.GetString("Inspector_Header_HorizontalPlane_Height_H3F5oP7OF0m0PLpJv4DVtg==", resourceCulture);
            }
        }
        public static string Inspector_Header_HorizontalPositionInfo {
            get {
                return ResourceManager.GetString("Inspector_Header_HorizontalPositionInfo_J7d3L4Akk0yWzWsJUh6j0g==", resourceCulture);
            }
        }
        public static string Inspector_Header_Hz {
            get {
                return ResourceManager.GetString("Inspector_Header_Hz_0CIVcQ7ELEyPDyIo5VZu8g==", resourceCulture);
            }
        }
        public static string Inspector_Header_Hz_Raw {
            get {
                return ResourceManager.GetString("Inspector_Header_Hz_Raw_Hc3iNJxX4ke7Fer5LDqA+Q==", resourceCulture);
            }
        }
        public static string Inspector_Header_Hz_Reduced {
            get {
                return ResourceManager.GetString("Inspector_Header_Hz_Reduced_ITzYMFzzSUuGD5ShHgmFtw==", resourceCulture);
            }
        }
        public static string Inspector_Header_Id {
            get {
                return ResourceManager.GetString("Inspector_Header_Id_UuYpifscnkexVt21vMZjdw==", resourceCulture);
            }
        }
        public static string Inspector_Header_ImageGroup {
            get {
                return ResourceManager.GetString("Inspector_Header_ImageGroup_0YdorkHLPU63XRxkCmI12g==", resourceCulture);
            }
        }
        public static string Inspector_Header_Imported {
            get {
                return ResourceManager.GetString("Inspector_Header_Imported_0RpAsDss40S6y47BjrALmw==", resourceCulture);
            }
        }
        public static string Inspector_Header_Index {
            get {
                return ResourceManager.GetString("Inspector_Header_Index_0VTQ+W86vkWtogmEDerODw==", resourceCulture);
            }
        }
        public static string Inspector_Header_Input {
            get {
                return ResourceManager.GetString("Inspector_Header_Input_iFGBzfFn5k+ydZ7WgYIiAw==", resourceCulture);
            }
        }
        public static string Inspector_Header_InspectionDirection {
            get {
                return ResourceManager.GetString("Inspector_Header_InspectionDirection_5SSOVD8xXUqR8sFQwKBPxw==", resourceCulture);
            }
        }
        public static string Inspector_Header_Instrument {
            get {
                return ResourceManager.GetString("Inspector_Header_Instrument_o+MHcIZXo026qdWVRJrZJQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_InstrumentSN {
            get {
                return ResourceManager.GetString("Inspector_Header_InstrumentSN_uFs8rGv9408w9Ta0xLMzZg==", resourceCulture);
            }
        }
        public static string Inspector_Header_InstrumentType {
            get {
                return ResourceManager.GetString("Inspector_Header_InstrumentType_l5QnCI6jcUqZevoJO+Yddg==", resourceCulture);
            }
        }
        public static string Inspector_Header_IsOriented {
            get {
                return ResourceManager.GetString("Inspector_Header_IsOriented_VV1wuHtcIkC89x9Vl9OGGQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_Kappa {
            get {
                return ResourceManager.GetString("Inspector_Header_Kappa_nJ6pFivGWU26Hh2R5cCtUQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_Kind {
            get {
                return ResourceManager.GetString("Inspector_Header_Kind_riTCXMxQBEmfMKKZm9emhw==", resourceCulture);
            }
        }
        public static string Inspector_Header_Latitude {
            get {
                return ResourceManager.GetString("Inspector_Header_Latitude_VSHlUR8XTU6YyYy0HzbRXA==", resourceCulture);
            }
        }
        public static string Inspector_Header_Length {
            get {
                return ResourceManager.GetString("Inspector_Header_Length_82S+HCsJL0ivlkiiCPe48A==", resourceCulture);
            }
        }
        public static string Inspector_Header_Length2D {
            get {
                return ResourceManager.GetString("Inspector_Header_Length2D_cDBUfAe+Zkmbx5yrrVK7fQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_Length3D {
            get {
                return ResourceManager.GetString("Inspector_Header_Length3D_+eRAA7c8LEeE1te2BDP1zg==", resourceCulture);
            }
        }
        public static string Inspector_Header_LengthError {
            get {
                return ResourceManager.GetString("Inspector_Header_LengthError_KDOgVZ9J40mCjfwUEjggsA==", resourceCulture);
            }
        }
        public static string Inspector_Header_LengthOfError {
            get {
                return ResourceManager.GetString("Inspector_Header_LengthOfError_ZH+/qwYDw0qQxpUQOnyvWw==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_AllowableMisclosure {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_AllowableMisclosure_lXIDHKTkMk+d6kYtJIIMHw==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_ApplyEarthCurvatureCorrection {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_ApplyEarthCurvatureCorrection_HFjICSgtKku9QKXSQHQyrA==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_Azimuth {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_Azimuth_XK7AbyprPkySGRbz8W2pfg==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_Backsight {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_Backsight_atviuWyzQ024EiSUqq0IMg==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_CalibrationTemperature {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_CalibrationTemperature_AYBGbYz740+nzSUTJuYSRQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_DistanceBalance {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_DistanceBalance_nPonadPXBk6hkSvVU3KcFw==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_EndPoint {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_EndPoint_jMdmfNqvPk+l15pdYHBkUw==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_ExpansionCoefficient {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_ExpansionCoefficient_DIxSYHUhVUyKr4weLD5Bqw==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_Fall {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_Fall_h7SW9NDoXUupEhNJgf75dA==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_Foresight {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_Foresight_MdoorO5e5kiqmLQbw4sbFQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_HeightDifference {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_HeightDifference_iOO7a53NrUy9kykqlD+XiQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_HeightErrorPerStation {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_HeightErrorPerStation_9+fHpwoinUeBXm9U+bec5A==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_Intermediate {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_Intermediate_tgt1WAtOskSbYQNqu2WSHQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_IsActive {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_IsActive_6GhqMpFv30yN53CJf5b+MQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_Kind {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_Kind_0OOkdBLMgEqcGyVFLtXR8g==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_LevelLineError {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_LevelLineError_t2e7vFi4GUKZ2naKCSoC0Q==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_Line_Id {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_Line_Id_km6VF2fTgkCgy3bqZgUuFw==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_MeanStandardDeviation {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_MeanStandardDeviation_Zql00nSCcUqwvZkBL+fkjg==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_MeasureMode {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_MeasureMode_2h238qA7BUuPSF6hIxRj/g==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_NumberOfMeasurements {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_NumberOfMeasurements_DCTTA/as5kmpy5+O2N6DAA==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_ObservationsCount {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_ObservationsCount_G8AJ4j6NQEKPhpWtSiFiXw==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_PointId {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_PointId_Ayx1nktUC02Rmzfw9KnVaA==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_Rise {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_Rise_pKjatcPu80+zBHVY0xdhaQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_SetoutResultDistance {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_SetoutResultDistance_LBzy4KbI2Ec+JBIuXChrhA==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_SetoutResultHeight {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_SetoutResultHeight_9EMqo9RgKUW7X61H+7EJyA==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_SetoutResultHeightDifference {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_SetoutResultHeightDifference_NeZk2kWLLUSiw5YVOvizPw==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_SetupCount {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_SetupCount_+6mhszAcJUyctQi1dQEdvQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_Spread {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_Spread_xmDsznYDBEuiQqW9QDXc6A==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_StaffOneId {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_StaffOneId_C8x8QwtT80SBt6J8HpLVrA==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_StaffTwoId {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_StaffTwoId_fCGuh+jyUEmPrPoMDP4nMw==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_StartPoint {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_StartPoint_yYYYLQrTv0u6WVZKahtxWQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_StationBacksightsDifference {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_StationBacksightsDifference_oWia7cZD1kuNQlymkBrIQA==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_StationDifference {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_StationDifference_bykPWWK+4ES8UEduYFN5ww==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_StationForesightsDifference {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_StationForesightsDifference_6JKrRoIF0UeIQh4gcoYj+g==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_Temperature {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_Temperature_guhY5ItND06XWrt8nbzi+w==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_TotalDistance {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_TotalDistance_vs7AS56mBkqyCePz0OFn8w==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_TotalDistanceBalance {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_TotalDistanceBalance_ITOqEGKPXkCNGTVlkwTCjw==", resourceCulture);
            }
        }
        public static string Inspector_Header_Level_TotalStationDifference {
            get {
                return ResourceManager.GetString("Inspector_Header_Level_TotalStationDifference_YJz7JrUO+U+ZE6J0A8MR0Q==", resourceCulture);
            }
        }
        public static string Inspector_Header_LevelBalanceMethod {
            get {
                return ResourceManager.GetString("Inspector_Header_LevelBalanceMethod_YFoWUHI5IUey57GEryYcKQ==", resourceCulture);
            }
        }
        public static string Inspector_Header_Lines {
            get {
                return ResourceManager.GetString("Inspector_Header_Lines_4Y90JTe5XEaS94MDLM0W9g==", resourceCulture);
            }
        }
    }
}
