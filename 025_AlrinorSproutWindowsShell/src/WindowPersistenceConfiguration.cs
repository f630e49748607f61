/*
 * Holds a window's persisted layout: its bounds and state, the quick access toolbar position,
 * docking layout bytes and view settings keyed by string, and a version. The constructor fixes the
 * version and creates empty dictionaries, which callers fill through the getters. Scalar values
 * are set through properties. IsDefault is a runtime flag that is excluded from serialization.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Serialization;
using Alrinor.Sprout.Windows.Components;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Shell
{
    [Serializable]
    internal class WindowPersistenceConfiguration
    {
        #region Fields

        /// <summary>
        /// Formatters that honor NonSerialized skip this field, so a deserialized instance has it
        /// false until it is set again.
        /// </summary>
        [NonSerialized]
        private bool isDefault;
        /// <summary>
        /// Maps a key to a raw byte buffer; this class neither reads nor checks the bytes.
        /// </summary>
        private readonly Dictionary<string, byte[]> dockingStream;
        private QuickAccessToolBarPosition quickAccessToolBarPosition;
        /// <summary>
        /// Readonly with no setter, so a configuration with a different version needs a new
        /// instance.
        /// </summary>
        private readonly Version version;

        /// <summary>
        /// Created once in the constructor and never replaced, so references obtained through
        /// ViewSettings stay valid.
        /// </summary>
        private readonly Dictionary<string, ViewSetting> viewSettings;
        private double windowHeight;
        private double windowLeft;
        private WindowState windowState;
        private double windowTop;
        private double windowWidth;

        #endregion Fields

        #region Constructors

        public WindowPersistenceConfiguration(Version version)
        {
            this.dockingStream = new Dictionary<string, byte[]>();
            this.viewSettings = new Dictionary<string, ViewSetting>();
            this.version = version;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The getter returns the live dictionary, so entries added by callers go straight into
        /// this configuration.
        /// </summary>
        [XmlAttribute("DockingStream")]
        internal Dictionary<string, byte[]> DockingStream
        {
            get { return this.dockingStream; }
        }

        [XmlAttribute("QuickAccessToolBarPosition")]
        internal QuickAccessToolBarPosition QuickAccessToolBarPosition
        {
            get { return this.quickAccessToolBarPosition; }
            set
            {
                // The inequality check only skips redundant writes; no change notification is
                // raised either way, and the same holds for the setters below.
                if (this.quickAccessToolBarPosition != value)
                {
                    this.quickAccessToolBarPosition = value;
                }
            }
        }

        [XmlAttribute("Version")]
        internal Version Version
        {
            get { return this.version; }
        }

        [XmlAttribute("ViewSettings")]
        internal Dictionary<string, ViewSetting> ViewSettings
        {
            get { return this.viewSettings; }
        }

        internal double WindowHeight
        {
            get { return this.windowHeight; }
            set
            {
                if (this.windowHeight != value)
                {
                    this.windowHeight = value;
                }
            }
        }

        internal double WindowLeft
        {
            get { return this.windowLeft; }
            set
            {
                if (this.windowLeft != value)
                {
                    this.windowLeft = value;
                }
            }
        }

        /// <summary>
        /// Stored independently of the bounds, so a maximized state and the bounds are kept exactly
        /// as they were given.
        /// </summary>
        internal WindowState WindowState
        {
            get { return this.windowState; }
            set
            {
                if (this.windowState != value)
                {
                    this.windowState = value;
                }
            }
        }

        internal double WindowTop
        {
            get { return this.windowTop; }
            set
            {
                if (this.windowTop != value)
                {
                    this.windowTop = value;
                }
            }
        }

        internal double WindowWidth
        {
            get { return this.windowWidth; }
            set
            {
                if (this.windowWidth != value)
                {
                    this.windowWidth = value;
                }
            }
        }

        /// <summary>
        /// Unlike the other scalars, this value lives only in memory and is lost across
        /// serialization.
        /// </summary>
        internal bool IsDefault
        {
            get { return this.isDefault; }
            set
            {
                if (this.isDefault != value)
                {
                    this.isDefault = value;
                }
            }
        }

        #endregion Properties
    }
}
