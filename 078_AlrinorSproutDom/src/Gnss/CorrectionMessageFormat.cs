namespace Alrinor.Sprout.Dom.Gnss
{
	public enum CorrectionMessageFormat
	{
		/// <summary>
		/// The unknown
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Two proprietary formats, numbered before the RTCM, CMR and SBAS values; the numbers are
		/// part of the stored contract.
		/// </summary>
		ALRINOR4G = 1,
		ALRINOR = 2,
		/// <summary>
		/// The RTC m3
		/// </summary>
		RTCM_V3 = 3,
		/// <summary>
		/// The CMR
		/// </summary>
		CMR = 4,
		/// <summary>
		/// The RTCM v21 2
		/// </summary>
		RTCM_V2_1_2 = 5,
		/// <summary>
		/// The RTCM v29 2
		/// </summary>
		RTCM_V2_9_2 = 6,
		/// <summary>
		/// The RTCM v21819
		/// </summary>
		RTCM_V2_18_19 = 7,
		/// <summary>
		/// The RTCM v20 21
		/// </summary>
		RTCM_V2_20_21 = 8,
		/// <summary>
		/// The SBAS
		/// </summary>
		SBAS = 9,
		CMRCMR = 10,
		CMR_CMRPlus = 11,
		AlrinorCORS4G = 12,
		AlrinorCORSLegacyFormat = 13,
		CMR_CMR = 14,
		None = 15,
		RTCM2_18_19 = 16,
		RTCM2_1_2 = 17,
		RTCM2_20_21 = 18,
		RTCM2_9_2 = 19,
		RTCMv30 = 20,
		AlrinorFormat = 21,
		AlrinorFormat4G = 22,
		CmrPlus = 23,
		Undefined = 24,
		Invalid = 25,
		RTCMv2_21 = 26,
		RTCMv2_29 = 27,
		Alrinor1218 = 28,
		Alrinor20_21_V32 = 29,
		Rtcm21 = 30,
		Rtcm22 = 31
	} // CorrectionMessageFormat
} // Alrinor.Sprout.Dom.Gnss
