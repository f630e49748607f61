/*
 * Read-write point display settings: color map mode and scheme, an intensity range as two floats,
 * and switches for hiding and picking points.
 */
namespace SelviZa.CloudWorx.Cyclone
{
	public interface ICmViewAttributes
	{
		IntensityMapMode ColorMapMode
		{
			get;
			set;
		} //end of ColorMapMode

		SchemeType ColorScheme
		{
			get;
			set;
		} //end of ColorScheme

		float MinIntensity
		{
			get;
			set;
		}

		float MaxIntensity
		{
			get;
			set;
		}

		bool HidePoints
		{
			get;
			set;
		}

		bool CanPickPoints
		{
			get;
			set;
		}

	}
}
