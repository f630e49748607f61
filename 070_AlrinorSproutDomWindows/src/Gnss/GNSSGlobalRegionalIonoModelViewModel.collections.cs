namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    using global::Caliburn.Micro;
    using Extensions;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Gnss;

    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.ComponentModel;

    /// <summary>
    /// <para>Provides a way to create WPF-ready versions of IGNSSGlobalRegionalIonoModell objects based on settings from the GNSSGlobalRegionalIonoModelMetadata.</para>
    /// </summary>
    public partial class GNSSGlobalRegionalIonoModelViewModel  
    {
    }
}
