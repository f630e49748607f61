/*
 * Mirrors one layer's display settings and saves them in the CwDbObject stream format. The setters
 * for visibility, selectability, color override and color act only when the value changes. They
 * then mark the owning project's contents changed and, in a Cyclone project, push the new value to
 * the Cyclone layer table, which they address by the layer's current name. LayerId, Name and
 * IsFrozen only store the value, so changing them neither marks the project changed nor reaches
 * Cyclone.
 */
using System;
using System.IO;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CloudWorx.Interface;
using SelviZa.CycloneModel.Core;

namespace SelviZa.CloudWorx.CoClass
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(ICwLayer))]
    public class CwLayer : CwDbObject, ICwLayer
    {
        private readonly CwLayerManager _Owner;
        private int _LayerId;
        private string _Name;
        private bool _IsVisible;
        private bool _IsSelectable;
        private bool _IsFrozen;
        private bool _UseColorOverride;
        private CwRGBA _Color;


        public const string TheName = "CwLayer"; // used for Db links

        public CwLayer(CwLayerManager owner)
        {
            _Owner = owner;

            _LayerId = 0;
            _Name = "Unnamed";
            _IsSelectable = _IsVisible = true;
            _IsFrozen = _UseColorOverride = false;
        }

        public CwLayerManager Owner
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

        /// <summary>
        /// Field order must match WriteToStream.
        /// </summary>
        public override void ReadFromStream(Stream stream)
        {
            // leaveOpen is true, so the caller's stream stays open after the reader is disposed.
            // Reading sets the fields directly; it does not mark the project changed or push
            // values to Cyclone.
            using (BinaryReader reader = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
            {
                _LayerId = reader.ReadInt32();
                _Name = reader.ReadString();
                _IsVisible = reader.ReadBoolean();
                _IsSelectable = reader.ReadBoolean();
                _IsFrozen = reader.ReadBoolean();
                _UseColorOverride = reader.ReadBoolean();
                // The color is stored as a single Int32, produced by AsInt32 and rebuilt by the
                // CwRGBA constructor.
                _Color = new CwRGBA(reader.ReadInt32());
            }
        }
        public override void WriteToStream(Stream stream)
        {
            // No byte-order mark is written, and invalid characters in the name throw instead of
            // being replaced.
            using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
            {
                writer.Write(_LayerId);
                writer.Write(_Name);
                writer.Write(_IsVisible);
                writer.Write(_IsSelectable);
                writer.Write(_IsFrozen);
                writer.Write(_UseColorOverride);
                writer.Write(_Color.AsInt32());
            }
        }

        public Int32 LayerId
        {
            get
            {
                return _LayerId;
            }
            set
            {
                _LayerId = value;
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
                // Renaming here does not rename the Cyclone layer, yet later setters address
                // Cyclone by this new name.
                _Name = value;
            }
        }

        public Boolean IsVisible
        {
            get
            {
                return _IsVisible;
            }
            set
            {
                if (_IsVisible != value)
                {
                    _IsVisible = value;
                    OwnerProject.ContentsChanged = true;
                    if (OwnerProject.IsCyclone)
                    {
                        // Cyclone identifies the layer by name, not by LayerId.
                        OwnerProject.CycloneProject.Layers.SetLayerVisible(_Name, _IsVisible);
                    }
                }
            }
        }

        public Boolean IsSelectable
        {
            get
            {
                return _IsSelectable;
            }
            set
            {
                if (_IsSelectable != value)
                {
                    _IsSelectable = value;
                    OwnerProject.ContentsChanged = true;
                    if (OwnerProject.IsCyclone)
                    {
                        OwnerProject.CycloneProject.Layers.SetLayerSelectable(_Name, _IsSelectable);
                    }
                }
            }
        }

        public Boolean IsFrozen
        {
            get
            {
                return _IsFrozen;
            }
            set
            {
                _IsFrozen = value;
            }
        }

        public Boolean UseColorOverride
        {
            get
            {
                return _UseColorOverride;
            }
            set
            {
                if (_UseColorOverride != value)
                {
                    _UseColorOverride = value;
                    OwnerProject.ContentsChanged = true;
                    if (OwnerProject.IsCyclone)
                    {
                        OwnerProject.CycloneProject.Layers.SetLayerColorOver(_Name, _UseColorOverride);
                    }
                }
            }
        }

        public CwRGBA Color
        {
            get
            {
                return _Color;
            }
            set
            {
                // Compared with != on CwRGBA, so an equal color skips both the change flag and the
                // Cyclone call.
                if (_Color != value)
                {
                    _Color = value;
                    OwnerProject.ContentsChanged = true;
                    if (OwnerProject.IsCyclone)
                    {
                        // CwConvert.FromCwRGBA converts the color into the form the Cyclone layer
                        // table takes.
                        OwnerProject.CycloneProject.Layers.SetLayerColor(_Name, CwConvert.FromCwRGBA(_Color));
                    }
                }
            }
        }
    }
}
