using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Dom.Windows.Imaging
{
    [MetadataType(typeof(Alrinor.Sprout.Dom.Imaging.MvsTrajectoryMetadata))]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class MvsTrajectoryViewModel
        : GroupableViewModel
        , Alrinor.Sprout.Dom.Imaging.IMvsTrajectory
    {
        #region Constructors

        public MvsTrajectoryViewModel(Alrinor.Sprout.Dom.Imaging.MvsTrajectory boxedObject) : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");

            BoxedObject = boxedObject;
        }

        protected MvsTrajectoryViewModel()
        {
            images = new List<Alrinor.Sprout.Dom.Imaging.IImage>();
        }
        #endregion

        #region Properties

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                if (value == name)
                {
                    return;
                }

                name = value;

                RaisePropertyChangedEvent(nameof(Name));
            }
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                if (value == description)
                {
                    return;
                }

                description = value;

                RaisePropertyChangedEvent(nameof(Description));
            }
        }

        public System.DateTime StartDateTime
        {
            get
            {
                return startDateTime;
            }

            set
            {
                if (value.Equals(startDateTime))
                {
                    return;
                }

                startDateTime = value;

                RaisePropertyChangedEvent(nameof(StartDateTime));
            }
        }

        public System.DateTime EndDateTime
        {
            get
            {
                return endDateTime;
            }

            set
            {
                if (value.Equals(endDateTime))
                {
                    return;
                }

                endDateTime = value;

                RaisePropertyChangedEvent(nameof(EndDateTime));
            }
        }

        public List<Alrinor.Sprout.Dom.Imaging.IImage> Images
        {
            get
            {
                return images;
            }

            private set
            {
                if (Equals(value, images))
                {
                    return;
                }

                images = value;

                RaisePropertyChangedEvent(nameof(Images));
            }
        }

        public string PlatformName
        {
            get
            {
                return platformName;
            }

            set
            {
                if (value == platformName)
                {
                    return;
                }

                platformName = value;

                RaisePropertyChangedEvent(nameof(PlatformName));
            }
        }

        public string PlatformSerialNumber
        {
            get
            {
                return platformSerialNumber;
            }

            set
            {
                if (value == platformSerialNumber)
                {
                    return;
                }

                platformSerialNumber = value;

                RaisePropertyChangedEvent(nameof(PlatformSerialNumber));
            }
        }

        public VersionInfo PlatformFirmwareVersion
        {
            get
            {
                return platformFirmwareVersion;
            }

            set
            {
                if (Equals(value, platformFirmwareVersion))
                {
                    return;
                }

                platformFirmwareVersion = value;

                RaisePropertyChangedEvent(nameof(PlatformFirmwareVersion));
            }
        }
        #endregion

        #region IEquatable<T> Methods

        public bool Equals(Alrinor.Sprout.Dom.Imaging.IMvsTrajectory other)
        {
            return MvsTrajectoryMetadata.AreEqual(this, other);
        }
        #endregion

        #region Fields

        string name;
        string description;
        DateTime startDateTime;
        DateTime endDateTime;
        List<Alrinor.Sprout.Dom.Imaging.IImage> images;
        string platformName;
        string platformSerialNumber;
        VersionInfo platformFirmwareVersion;

        #endregion
    }
}
