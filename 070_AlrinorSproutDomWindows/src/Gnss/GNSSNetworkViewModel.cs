#pragma warning disable 1591
namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Linq.Expressions;

    /// <summary>
    ///     ViewModel for <see cref="GNSSNetwork"/> class.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", @"1.1-SNAPSHOT")]
    [MetadataType(typeof(GNSSNetworkMetadata))]
    public class GNSSNetworkViewModel : SproutDomainViewModel, IGNSSNetwork
    {
        /// <summary>
        ///     ViewModel for <see cref="NetworkKind"/>.
        /// </summary>
        private EnumViewModel networkKindViewModel;

        /// <summary>
        ///     Property <see cref="NetworkKind"/>.
        /// </summary>
        private NetworkKind networkKind;

        /// <summary>
        ///     Property <see cref="IPAddress"/>.
        /// </summary>
        private string iPAddress;

        /// <summary>
        ///     Property <see cref="Port"/>.
        /// </summary>
        private int port;

        /// <summary>
        ///     Property <see cref="MountPoint"/>.
        /// </summary>
        private string mountPoint;

        /// <summary>
        ///     Property <see cref="GPUID"/>.
        /// </summary>
        private string gPUID;

        /// <summary>
        ///     String utility to generate a nice ToString.
        /// </summary>
        private static readonly ToStringBuilder<GNSSNetworkViewModel> ToStringBuilder;

        /// <summary>
        ///     Equality utility to compare object equality.
        /// </summary>
        private static readonly Func<GNSSNetworkViewModel, GNSSNetworkViewModel, bool> EqualsShortcut;

        /// <summary>
        ///     HashCode utility to generate a nice GetHashCode.
        /// </summary>
        private static readonly Func<GNSSNetworkViewModel, int> HashShortcut;

        /// <summary>
        ///     Constructs a new GNSSNetworkViewModel.
        /// </summary>
        public GNSSNetworkViewModel(GNSSNetwork boxedObject)
        {
            BoxedObject = boxedObject;
            PropertyChanged += HandlePropertyChanged;
        }

        /// <summary>
        ///     Constructs a new GNSSNetworkViewModel.
        /// </summary>
        protected GNSSNetworkViewModel()
        {
        }

        /// <summary>
        ///     Gets the ViewModel that wraps property <see cref="NetworkKind"/>.
        /// </summary>
        public EnumViewModel NetworkKindViewModel
        {
            get { return this.networkKindViewModel; }
        }

        /// <summary>
        ///     Gets or sets the value of property <see cref="NetworkKind"/>.
        /// </summary>
        public NetworkKind NetworkKind
        {
            get { return this.networkKind; }
            set { this.networkKind = value; }
        }

        /// <summary>
        ///     Gets or sets the value of property <see cref="IPAddress"/>.
        /// </summary>
        public string IPAddress
        {
            get { return this.iPAddress; }
            set { this.iPAddress = value; }
        }

        /// <summary>
        ///     Gets or sets the value of property <see cref="Port"/>.
        /// </summary>
        public int Port
        {
            get { return this.port; }
            set { this.port = value; }
        }

        /// <summary>
        ///     Gets or sets the value of property <see cref="MountPoint"/>.
        /// </summary>
        public string MountPoint
        {
            get { return this.mountPoint; }
            set { this.mountPoint = value; }
        }

        /// <summary>
        ///     Gets or sets the value of property <see cref="GPUID"/>.
        /// </summary>
        public string GPUID
        {
            get { return this.gPUID; }
            set { this.gPUID = value; }
        }

        /// <summary>
        ///     Converts instance to string.
        /// </summary>
        public override string ToString()
        {
            return ToStringBuilder.ToString(this);
        }

        /// <summary>
        ///     Compares object against another <see cref="GNSSNetworkViewModel"/> instance.
        /// </summary>
        public bool Equals(GNSSNetworkViewModel other)
        {
            return EqualsShortcut(this, other);
        }

        /// <summary>
        ///     Compares object against another <see cref="IGNSSNetwork"/> instance.
        /// </summary>
        public bool Equals(IGNSSNetwork other)
        {
            return EqualsShortcut(this, other as GNSSNetworkViewModel);
        }

        /// <summary>
        ///     Compares object against another object instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            return EqualsShortcut(this, obj as GNSSNetworkViewModel);
        }

        /// <summary>
        ///     Gets the hash code value for this object instance.
        /// </summary>
        public override int GetHashCode()
        {
            return HashShortcut(this);
        }

        /// <summary>
        ///     Delegate to handle the <see cref="INotifyPropertyChanged.PropertyChanged"/> event.
        /// </summary>
        private void HandlePropertyChanged(object o, PropertyChangedEventArgs args)
        {
        }

        /// <summary>
        ///     Static constructor.
        /// </summary>
        static GNSSNetworkViewModel()
        {
            ToStringBuilder = new ToStringBuilder<GNSSNetworkViewModel>().IncludeAllPublic().Compile();
            var equality = new EqualsBuilder<GNSSNetworkViewModel>();
            var pFishValue625 = Expression.Parameter(typeof(GNSSNetworkViewModel), @"_");
            equality.Include<NetworkKind>(Expression.Lambda<Func<GNSSNetworkViewModel, NetworkKind>>(Expression.Call(pFishValue625, typeof(GNSSNetworkViewModel).GetMethod("get_NetworkKind")), pFishValue625));
            var pFishValue626 = Expression.Parameter(typeof(GNSSNetworkViewModel), @"_");
            equality.Include<string>(Expression.Lambda<Func<GNSSNetworkViewModel, string>>(Expression.Call(pFishValue626, typeof(GNSSNetworkViewModel).GetMethod("get_IPAddress")), pFishValue626));
            var pFishValue627 = Expression.Parameter(typeof(GNSSNetworkViewModel), @"_");
            equality.Include<int>(Expression.Lambda<Func<GNSSNetworkViewModel, int>>(Expression.Call(pFishValue627, typeof(GNSSNetworkViewModel).GetMethod("get_Port")), pFishValue627));
            var pFishValue628 = Expression.Parameter(typeof(GNSSNetworkViewModel), @"_");
            equality.Include<string>(Expression.Lambda<Func<GNSSNetworkViewModel, string>>(Expression.Call(pFishValue628, typeof(GNSSNetworkViewModel).GetMethod("get_MountPoint")), pFishValue628));
            var pFishValue629 = Expression.Parameter(typeof(GNSSNetworkViewModel), @"_");
            EqualsShortcut = equality.Include<string>(Expression.Lambda<Func<GNSSNetworkViewModel, string>>(Expression.Call(pFishValue629, typeof(GNSSNetworkViewModel).GetMethod("get_GPUID")), pFishValue629)).Compile().AreEqual;
            var hash = new HashCodeBuilder<GNSSNetworkViewModel>();
            var pFishValue630 = Expression.Parameter(typeof(GNSSNetworkViewModel), @"_");
            hash.Include<NetworkKind>(Expression.Lambda<Func<GNSSNetworkViewModel, NetworkKind>>(Expression.Call(pFishValue630, typeof(GNSSNetworkViewModel).GetMethod("get_NetworkKind")), pFishValue630));
            var pFishValue631 = Expression.Parameter(typeof(GNSSNetworkViewModel), @"_");
            hash.Include<string>(Expression.Lambda<Func<GNSSNetworkViewModel, string>>(Expression.Call(pFishValue631, typeof(GNSSNetworkViewModel).GetMethod("get_IPAddress")), pFishValue631));
            var pFishValue632 = Expression.Parameter(typeof(GNSSNetworkViewModel), @"_");
            hash.Include<int>(Expression.Lambda<Func<GNSSNetworkViewModel, int>>(Expression.Call(pFishValue632, typeof(GNSSNetworkViewModel).GetMethod("get_Port")), pFishValue632));
            var pFishValue633 = Expression.Parameter(typeof(GNSSNetworkViewModel), @"_");
            hash.Include<string>(Expression.Lambda<Func<GNSSNetworkViewModel, string>>(Expression.Call(pFishValue633, typeof(GNSSNetworkViewModel).GetMethod("get_MountPoint")), pFishValue633));
            var pFishValue634 = Expression.Parameter(typeof(GNSSNetworkViewModel), @"_");
            HashShortcut = hash.Include<string>(Expression.Lambda<Func<GNSSNetworkViewModel, string>>(Expression.Call(pFishValue634, typeof(GNSSNetworkViewModel).GetMethod("get_GPUID")), pFishValue634)).Compile().GetResult;
        }
    }
}
#pragma warning restore 1591
