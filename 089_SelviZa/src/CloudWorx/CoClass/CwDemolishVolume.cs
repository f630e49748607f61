/*
 * Holds a named, ordered list of clipping objects that belongs to a demolish manager, and saves it
 * in the CwDbObject stream format. Name, InsertAt, DeleteAt and Clear report edits by setting
 * ContentsChanged on the project reached through the owner, so the owner chain must be set before
 * any edit. ReadFromStream and WriteToStream share one layout: the name string, an Int32 count,
 * then each clipping written by CwDbObject.ToStream and read back by CwDbObject.FromStream.
 * ToCycloneClipping hands the whole list to CwClippingGroup for conversion to the Cyclone model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CloudWorx.Interface;
using SelviZa.CycloneModel.Core;

namespace SelviZa.CloudWorx.CoClass
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(ICwDemolishVolume))]
    public class CwDemolishVolume : CwDbObject, ICwDemolishVolume
    {
        private readonly CwDemolishManager _Owner;
        private string _Name;
        private readonly List<ICwClipping> _Clippings;


        public const string TheName = "CwDemolishVolume";

        public CwDemolishVolume(CwDemolishManager owner) 
        {
          _Owner = owner;
          _Name = "NewDemolishVolume";
          _Clippings = new List<ICwClipping>();
        }
        public CwDemolishManager Owner
        {
          get
          {
            return _Owner;
          }
        }
        public CwProject OwnerProject
        {
          get
          {
            return _Owner.Owner;
          }
        }

        public override string DbName
        {
            get
            {
                return TheName;
            }
        }

        public override void ReadFromStream(System.IO.Stream stream)
        {
          // leaveOpen is true, so disposing the reader leaves the stream open for the nested
          // FromStream calls and for the caller. Loading replaces the list and does not set
          // ContentsChanged.
          using (BinaryReader reader = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
          {
            _Name = reader.ReadString();

            _Clippings.Clear();
            Int32 count = reader.ReadInt32();
            for (Int32 i = 0; i < count; ++i)
            {
              // Each nested object must be a CwClipping; any other stored type makes this cast
              // throw InvalidCastException.
              CwClipping obj = (CwClipping)CwDbObject.FromStream(stream);
              _Clippings.Add(obj);
            }
          }
        }
        public override void WriteToStream(System.IO.Stream stream)
        {
          // The encoding writes no byte-order mark and throws on invalid characters in the name
          // instead of replacing them.
          using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
          {
            writer.Write(_Name);

            writer.Write(_Clippings.Count);
            for(Int32 i = 0; i < _Clippings.Count; ++i)
            {
              // InsertAt accepts any ICwClipping, so saving works only when every item is a
              // CwClipping instance; otherwise this cast throws.
              CwClipping obj = (CwClipping)_Clippings[i];
              CwDbObject.ToStream(stream, obj);
            }
          }
        }

        public string Name
        {
            get
            {
              return _Name;
            }
            set
            {
              _Name = value;
              OwnerProject.ContentsChanged = true;
            }
        }

        public Int32 Count
        {
            get
            {
              return _Clippings.Count;
            }
        }
        public ICwClipping this[Int32 index]
        {
            get
            {
              return _Clippings[index];
            }
        }
        public void InsertAt(Int32 index, ICwClipping clipping)
        {
          // Any index outside 0..Count-1 appends: with 3 items, index 5 or -1 puts the clipping at
          // position 3.
          if (index < 0 || index >= _Clippings.Count)
          {
            _Clippings.Add(clipping);
          }
          else
          {
            _Clippings.Insert(index, clipping);
          }
          OwnerProject.ContentsChanged = true;
        }
        public void DeleteAt(Int32 index)
        {
          // Out-of-range indexes are ignored silently and leave ContentsChanged untouched.
          if (index < 0 || index >= _Clippings.Count)
            return;

          _Clippings.RemoveAt(index);
          OwnerProject.ContentsChanged = true;
        }
        public void Clear()
        {
          if (_Clippings.Count > 0)
          {
            _Clippings.Clear();
            OwnerProject.ContentsChanged = true;
          }
        }

        public ICwLimitBox GetRangeBox()
        {
            // Only a list holding exactly one limit box yields a range box; an empty list, two
            // boxes, or one clipping of another type give null.
            if (_Clippings.Count == 1 && _Clippings[0] is ICwLimitBox)
              return _Clippings[0] as ICwLimitBox;

            return null;
        }

        internal ICollection<ICmClipping> ToCycloneClipping()
        {
            // Builds a parallel list with the value 1 for each clipping, so both lists passed on
            // have the same length.
            List<int> bools = new List<int>(_Clippings.Count);
            for (int i = 0; i < _Clippings.Count;++i)
                bools.Add(1);
            return CwClippingGroup.ToCycloneClipping(_Clippings, bools);
        }
    }
}
