/*
 * Numeric enumerations shared with the Cyclone COM layer: contention dialog modes, data kinds,
 * lock kinds, manager kinds, point block content flags, preference levels and kinds, relation
 * flags, transaction options and steel profile kinds. Every member has an explicit value, so the
 * number defines each member and declaration order does not, and editing a value changes what the
 * other side receives.
 */
using System;

namespace SelviZa.CloudWorx.Cyclone.Com
{
	public enum CmContentionDlgMode
	{
		UNDEFINED_MODE = 0,
		REGULAR_CONTENTION_DLG = 1,
		NO_CONTENTION_DLG_FAILABLE = 2,
		NO_CONTENTION_DLG_UNFAILABLE = 3,
		UNCANCELLABLE_CONTENTION_DLG = 4
	}

	public enum CmDataTypeEnum
	{
		VERTICES = 0,
		NORMALS = 1,
		COLORS = 2,
		INTENSITY = 3,
		FWDIDX = 4,
		RVSIDX = 5,
		LINIDX = 6,
		TRANSLATION = 7,
		LOD_LVL_COUNTS = 8,
		LOD_LVL_ERRORS = 9,
		LOD_DESCRIPTOR = 10,
		EXT_COLORS = 11
	}

	/// <summary>
	/// No member is 0, so default(CmLockSpecEnum) and an uninitialised field hold a value with no
	/// name.
	/// </summary>
	public enum CmLockSpecEnum
	{
		READ_LOCK = 1,
		WRITE_LOCK = 2,
		DELETE_LOCK = 3,
		STRICT_DELETE_LOCK = 4
	}

	public enum CmManagerTypeEnum
	{
		ModuleMgr = 0,
		ViewerMgr = 1,
		DbConnectionMgr = 2,
		PointCacheMgr = 3,
		UnitsMgr = 4,
		CoordinatesMgr = 5,
		ConstraintFitParamsMgr = 6,
		PointSetOptionsMgr = 7,
		FitterMgr = 8,
		DefaultParamsMgr = 9,
		BubbleViewer = 10
	}

	/// <summary>
	/// DISPCOL_VARIANTS is the multi-bit mask 0xFF0, covering bits 4 through 11 between NORMAL_DATA
	/// (0x8) and SET_ID_MAP (0x1000). Test it with (value &amp; DISPCOL_VARIANTS) != 0 rather than
	/// with equality. BBOX_DATA is an alias of BBOX; both are 0x10000.
	/// </summary>
	[Flags]
	public enum CmPCBTypeEnum
	{
		XYZ_DATA = 0x1,
		INTENSITY_DATA = 0x2,
		RGB_DATA = 0x4,
		NORMAL_DATA = 0x8,
		DISPCOL_VARIANTS = 0xFF0,
		SET_ID_MAP = 0x1000,
		VISIBILITY_MASK = 0x2000,
		LOD_LVL_COUNTS = 0x4000,
		LOD_LVL_ERRORS = 0x8000,
		BBOX = 0x10000,
		BBOX_DATA = BBOX
	}

	public enum CmPrefsOverrideEnum
	{
		DEFAULT_PREFS = 0,
		WORLD_PREFS = 1,
		GROUP_PREFS = 2,
		USER_PREFS = 3,
		SESSION_PREFS = 4
	}

	public enum CmPrefsTypeEnum
	{
		Units = 2101,
		Font = 2102,
		Color = 2103,
		Window = 2104,
		DbStartup = 2105,
		Scanner = 2106,
		Navigation = 2107,
		Rendering = 2108,
		Resolution = 2109,
		Measurement = 2110,
		Registration = 2500,
		Autosegmentation = 2501,
		Meshing = 2502,
		Decimation = 2503,
		Smoothing = 2504,
		Fit = 2506,
		RegionGrowing = 2507,
		ModelSpaceViewer = 2508,
		ScannerControl = 2509,
		Interference = 2510,
		PointDataStorage = 2511,
		Elbow = 2800,
		ConstrainedFitting = 4000,
		User = 10000,
		Free = 20000
	}

	[Flags]
	public enum CmRelationEnum
	{
		ANCESTOR = 0x1,
		DESCENDANT = 0x2,
		ANNOTATION = 0x4,
		AUXILIARY = 0x8,
		ANY = 0x10,
		EXACT = 0x20,
		TAGGED = 0x40,
		NAMED = 0x80
	}

	/// <summary>
	/// THROW_ON_FAILURE combines the two throw bits, 2 | 4 = 6, so HasFlag(THROW_ON_FAILURE) is
	/// true only when both are set.
	/// </summary>
	[Flags]
	public enum CmTransOpts
	{
		DEFAULT_TRANS_OPTS = 0,
		TO_CACHE_ALL = 1,
		THROW_ON_RETRIEVE_FAILURE = 2,
		THROW_ON_WRITE_FAILURE = 4,
		SINGLE_LOCK_ATTEMPT_ONLY = 8,
		THROW_ON_FAILURE = THROW_ON_RETRIEVE_FAILURE | THROW_ON_WRITE_FAILURE
	}

	public enum SteelType
	{
		NoStdProfileType = -1,
		ChannelType = 0,
		TubularType = 3,
		TeeType = 4,
		AngleType = 5,
		IbeamType = 6,
		SquareType = 7,
		RectangleType = 8
	}
}
