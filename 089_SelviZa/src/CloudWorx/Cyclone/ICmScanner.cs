using LinAlgTypes = SelviZa.LinearAlgebra;
using GeomTypes = SelviZa.CycloneModel.Geometry;
using ComTypes = SelviZa.CloudWorx.Cyclone.Com;
using CoreTypes = SelviZa.CycloneModel.Core;
using AlgTypes = SelviZa.LinearAlgebra;
using IntfTypes = SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.Cyclone
{
	/// <summary>
	/// Wrapper for CmScanner
	/// </summary>
	public interface ICmScanner
	{
		/// <summary>
		/// The database reference for this object
		/// </summary>
		ComTypes.CmDbRef	Ref	{ get; }

		/// <summary>
		/// Reference of the scan world that owns this scanner.
		/// </summary>
		ComTypes.CmDbRef	ScanWorldRef { get; }
		
		string ScanWorldName { get; }

		string	Name	{ get; }
		/// <summary>
		/// Make, Model and Address are numeric codes, not names.
		/// </summary>
		int	Make	{ get; }
		int	Model	{ get; }
		int	Address	{ get; }
		ComTypes.CmRigidTxf	Txf	{ get; }

		/// <summary>
		/// MinDistance and MaxDistance bound the scanner's range.
		/// </summary>
		double	MinDistance	{ get; }
		
		double	MaxDistance	{ get; }
		
		double	HorFov	{ get; }
		
		double	VerFov	{ get; }

		/// <summary>
		/// Setting this changes the scanner's field-of-view display.
		/// </summary>
		bool	FovVisible
		{
			get;
			set;
		} //end of FovVisible

		int	FovColor
		{
			get;
			set;
		} //end of FovColor

	}

}
