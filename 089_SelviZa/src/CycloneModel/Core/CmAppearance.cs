using SelviZa.CycloneModel.Geometry;

namespace SelviZa.CycloneModel.Core
{
    /// <summary>
    /// CmAppearance sets the surface properties of rendering objects: diffusion, specular
    /// and emissive colors, shininess and transparency.  Default diffusion color is green.
    /// </summary>
    public class CmAppearance
	{
		#region Private Attributes

		private RGBA _DiffusionColor;
		private RGBA _SpecularColor;
		private RGBA	_EmmisiveColor;
		private float _Shininess;
		private float _Transparency;
		#endregion

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// Initializes the CmAppearance with a green diffusion color.
		/// </summary>
		public CmAppearance()
		{
			_DiffusionColor = RGBA.Green;
			_SpecularColor = RGBA.White;
			_EmmisiveColor = RGBA.Black;
			// The shininess default is a small float value with no range enforced by the setter.
			_Shininess = 0.2f;
			// Zero transparency makes the object fully opaque by default.
			_Transparency = 0f;
		}

		/// <summary>
		/// Copy constructor of CmAppearance.
		/// Copies the properties of the other CmAppearance.
		/// </summary>
		/// <param name="other">The CmAppearance to copy from.</param>
		public CmAppearance(CmAppearance other)
		{
			// RGBA and float are copied by value here; the copy shares nothing with other.
			_DiffusionColor = other._DiffusionColor;
			_SpecularColor = other._SpecularColor;
			_EmmisiveColor = other._EmmisiveColor;
			_Shininess = other._Shininess;
			_Transparency = other._Transparency;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// The color of this CmAppearance as an RGBA
		/// </summary>
		public RGBA DiffusionColor
		{
			get { return _DiffusionColor; }
			set { _DiffusionColor = value; }
		}

		/// <summary>
		/// The color of this CmAppearance as an RGBA
		/// </summary>
		public RGBA SpecularColor
		{
			get { return _SpecularColor; }
			set { _SpecularColor = value; }
		}

		/// <summary>
		/// The color of this CmAppearance as an RGBA
		/// </summary>
		public RGBA EmmisiveColor
		{
			get { return _EmmisiveColor; }
			set { _EmmisiveColor = value; }
		}

		/// <summary>
		/// The size of specular halo
		/// </summary>
		public float Shininess
		{
			get { return _Shininess; }
			// No clamping is done here; any range check is left to the renderer.
			set { _Shininess = value; }
		}

		/// <summary>
		/// Transparency
		/// </summary>
		public float Transparency
		{
			get { return _Transparency; }
			// Stored as given, and the setter does not limit the value to 0 to 1.
			set { _Transparency = value; }
		}

		#endregion
	}
}
