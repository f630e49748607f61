/*
 * Wraps an engine appearance as a database object that owns its own CmAppearance. The appearance
 * is built fresh, built from another one, or set from a diffuse color and a transparency. Stream
 * reads and writes use a fixed binary layout of three packed colors followed by two floats. The
 * color properties exposed to COM convert between CwRGBA and the engine color on every get and
 * set.
 */
using System.IO;
using SelviZa.CloudWorx.Interface;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// The surface appearance of a geometry (its colors, shininess and transparency) as a
	/// database object that keeps its own copy of the engine appearance.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(ICwAppearance))]
	public class CwAppearance : CwDbObject, ICwAppearance
	{
		public const string TheName = "CwAppearance";

		/// <summary>
		/// Each constructor creates this object once and it is never replaced, so ReadFromStream
		/// and the setters change its fields in place.
		/// </summary>
		private readonly CmAppearance _Appearance;

		public CwAppearance()
		{
			_Appearance = new CmAppearance();
		}

		public CwAppearance(CmAppearance appearance)
		{
			// Passes the argument to a new CmAppearance instead of storing the caller's instance
			// as the field.
			_Appearance = new CmAppearance(appearance);
		}

		public CwAppearance(CwRGBA diffuse, float transparency)
		{
			_Appearance = new CmAppearance();
			_Appearance.DiffusionColor = CwConvert.FromCwRGBA(diffuse);
			_Appearance.Transparency = transparency;
		}

		public CmAppearance Appearance { get { return _Appearance; } }

		public override string DbName { get { return TheName; } }

		/// <summary>
		/// Field order must match WriteToStream: the three colors as packed integers, then
		/// shininess and transparency.
		/// </summary>
		public override void ReadFromStream(Stream stream)
		{
			// The reader leaves the caller's stream open so that fields after this object can
			// still be read. Each color comes back from a single Int32 through the RGBA
			// constructor.
			using (BinaryReader reader = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
			{
				_Appearance.DiffusionColor = new RGBA(reader.ReadInt32());
				_Appearance.SpecularColor = new RGBA(reader.ReadInt32());
				_Appearance.EmmisiveColor = new RGBA(reader.ReadInt32());
				_Appearance.Shininess = reader.ReadSingle();
				_Appearance.Transparency = reader.ReadSingle();
			}
		}

		public override void WriteToStream(Stream stream)
		{
			// The writer is built with no byte-order mark and throws on invalid characters,
			// although only numbers are written. The stream is left open for the writes that
			// follow.
			using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
			{
				writer.Write(_Appearance.DiffusionColor.AsInt32());
				writer.Write(_Appearance.SpecularColor.AsInt32());
				writer.Write(_Appearance.EmmisiveColor.AsInt32());
				writer.Write(_Appearance.Shininess);
				writer.Write(_Appearance.Transparency);
			}
		}

		/// <summary>
		/// Every get and set goes through CwConvert, while the stored form stays the engine's RGBA.
		/// The specular and emissive properties below follow the same path.
		/// </summary>
		public CwRGBA DiffusionColor
		{
			get { return CwConvert.ToCwRGBA(_Appearance.DiffusionColor); }
			set { _Appearance.DiffusionColor = CwConvert.FromCwRGBA(value); }
		}

		public CwRGBA SpecularColor
		{
			get { return CwConvert.ToCwRGBA(_Appearance.SpecularColor); }
			set { _Appearance.SpecularColor = CwConvert.FromCwRGBA(value); }
		}

		public CwRGBA EmmisiveColor
		{
			get { return CwConvert.ToCwRGBA(_Appearance.EmmisiveColor); }
			set { _Appearance.EmmisiveColor = CwConvert.FromCwRGBA(value); }
		}

		public float Shininess
		{
			get { return _Appearance.Shininess; }
			set { _Appearance.Shininess = value; }
		}

		public float Transparency
		{
			get { return _Appearance.Transparency; }
			set { _Appearance.Transparency = value; }
		}
	}
}
