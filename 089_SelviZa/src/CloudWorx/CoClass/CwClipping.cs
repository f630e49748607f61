/*
 * Base for clipping regions. It holds only a display name, persisted as one length-prefixed
 * string, plus virtual hooks that subclasses override to expose their bounding planes. The
 * defaults report no planes and IsPlanar false, and the factory's GetPlanes turns that into a
 * false result with an empty array.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using SelviZa.CloudWorx.Interface;
using l3da = SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// Base class for all clipping objects.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(SelviZa.CloudWorx.Interface.ICwClipping))]
	public abstract class CwClipping : CwDbObject, ICwClipping
	{
        #region define names

        /// <summary>
        /// Default name of clippings.
        /// </summary>
        public const string DefNameCircularFence = "Circular Fence";
        /// <summary>
        /// Default name of clippings.
        /// </summary>
        public const string DefNameClipping = "Clipping";
        /// <summary>
        /// Default name of clippings.
        /// </summary>
        public const string DefNameClipPlanes = "ClipPlanes";
        /// <summary>
        /// Default name of clippings.
        /// </summary>
        public const string DefNameFence = "Fence";
        /// <summary>
        /// Default name of clippings.
        /// </summary>
        public const string DefNameHalfSpace = "Half Space";
        /// <summary>
        /// Default name of clippings.
        /// </summary>
        public const string DefNameLimitBox = "Limit Box";
        /// <summary>
        /// Default name of clippings.
        /// </summary>
        public const string DefNamePolygonFence = "Polygon Fence";
        /// <summary>
        /// Default name of clippings.
        /// </summary>
        public const string DefNameRectFence = "Rectangular Fence";
        /// <summary>
        /// Default name of clippings.
        /// </summary>
        public const string DefNameSlice = "Slice";

        #endregion

        #region fields
        /// <summary>
        /// Clipping's name
        /// </summary>
        private String _Name;
		#endregion

		#region Construction
		/// <summary>
		/// Create a Clipping object
		/// </summary>
		protected CwClipping() : base()
		{
            // Every subclass starts with the generic name until something assigns Name.
            _Name = DefNameClipping;
		}
		#endregion

        #region internal methods

        /// <summary>
        /// Reads the state of this object from a stream.
        /// </summary>
        /// <param name="stream">The stream read from.</param>
        public override void ReadFromStream(System.IO.Stream stream)
        {
            // The reader is not disposed, so the stream stays open for any data after the name.
            // ReadString expects the length prefix written by BinaryWriter.Write(string) in
            // WriteToStream.
            BinaryReader writer = new BinaryReader(stream);
            _Name = writer.ReadString();
        }

        /// <summary>
        /// Writes the state of this instance out to a stream.
        /// </summary>
        /// <param name="stream">The stream where the data should be saved.</param>
        public override void WriteToStream(System.IO.Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            // Write(string) emits a length prefix and then the encoded characters, matching
            // ReadFromStream. A null name makes this call throw.
            writer.Write(_Name);
            // Flush pushes the buffered bytes into the stream, because the writer is never closed
            // or disposed.
            writer.Flush();
        } 

        #endregion

        /// <summary>
        /// Returns all the plane used.
        /// </summary>
        /// <returns>The plane collection.</returns>
        public virtual ICollection<ICwPlane> GetPlanes()
        {
            // Returns a fresh empty list on each call, so a caller that adds to it does not change
            // the clipping.
            return new List<ICwPlane>();
        }

        /// <summary>
        /// Determines whether the clipping is consist of planes.
        /// </summary>
        public virtual bool IsPlanar
        {
            // false means that whatever GetPlanes returns is not an exact description of the
            // region.
            get { return false; }
        }


		#region CloudWorx API
		/// <summary>
		/// No validation is done here, so null is accepted, although WriteToStream cannot write a
		/// null name.
		/// </summary>
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

        #endregion
	}
}
