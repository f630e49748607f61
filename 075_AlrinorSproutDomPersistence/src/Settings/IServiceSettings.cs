using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;


namespace Alrinor.Sprout.Dom.Persistence.Settings {
  /// <summary>
  /// ServicesSettings ModuleSettings for GeoOffice Project
  /// </summary>
  [MetadataType(typeof(ServiceSettingsMetadata))]
  [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public partial interface IServiceSettings : IMetadataProvider, IEquatable<IServiceSettings> {
    
    IOAuth2Settings AutodeskBim360DocumentManagement {
      get;
      set;
    }

    
    IAlrinorExchangeSettings AlrinorExchange {
      get;
      set;
    }

    
    ISmartNetSettings SmartNet {
      get;
      set;
    }

    
    ISmartNetSettings SmartNetOnPremise {
      get;
      set;
    }

    
    ITelematicsSettings Telematics {
      get;
      set;
    }

    
    List<IGeospatialServiceSettings> GeospatialServices {
      get;
      set;
    }

    
    IAlrinorJetStreamSettings AlrinorJetStream {
      get;
      set;
    }

    
    INetworkCredentialInfo Bricsys247 {
      get;
      set;
    }

    
    IBentleyWebServicesGatewaySettings BentleyWebServicesGateway {
      get;
      set;
    }

    
    IOAuth2Settings ArcGISOnline {
      get;
      set;
    }

    
    IOAuth2Settings Procore {
      get;
      set;
    }
  }
}
