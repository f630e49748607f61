namespace Alrinor.Sprout.Windows.Components.Geospatial;

using System;
using System.Collections.Generic;
using System.Net;
using System.Security;
using Alrinor.Sprout.Geomatics.Geospatial;
using Telerik.Windows.Controls.Map;

/// <summary>
/// The base map source.
/// </summary>
public abstract class BaseMapSource : TiledMapSource
{
    /// <summary>
    /// The max zoom level.
    /// </summary>
    protected const int MaxZoomLevelValue = 20;

    /// <summary>
    /// The min zoom level.
    /// </summary>
    protected const int MinZoomLevelValue = 1;

    /// <summary>
    /// The tile size.
    /// </summary>
    protected const int TileSize = 256;

    /// <summary>
    /// Network credentials for HTTP Basic authentication
    /// </summary>
    private readonly NetworkCredential credentials;

    /// <summary>
    /// Initializes a new instance of the <see cref="BaseMapSource"/> class.
    /// </summary>
    /// <param name="userName">
    /// The user Name.
    /// </param>
    /// <param name="password">
    /// The password.
    /// </param>
    /// <param name="minZoomLevel">
    /// The min Zoom Level.
    /// </param>
    /// <param name="maxZoomLevel">
    /// The max Zoom Level.
    /// </param>
    /// <param name="tileWidth">
    /// The tile width.
    /// </param>
    /// <param name="tileHeight">
    /// The tile height.
    /// </param>
    /// <exception cref="ArgumentOutOfRangeException"/>
    protected BaseMapSource(string userName, SecureString password, int minZoomLevel, int maxZoomLevel, int tileWidth, int tileHeight)
        : base(minZoomLevel, maxZoomLevel, tileWidth, tileHeight)
    {
        // These checks run only after the base constructor has received the values.
        if (minZoomLevel < 0)
        {
            throw new ArgumentOutOfRangeException("minZoomLevel");
        }

        if (maxZoomLevel < 0)
        {
            throw new ArgumentOutOfRangeException("maxZoomLevel");
        }

        // A null or empty user name leaves the credentials null, so no basic authentication is set
        // up.
        if (string.IsNullOrEmpty(userName))
        {
            return;
        }

        // A missing password is sent as an empty string, so a user name alone still builds a
        // credential.
        this.credentials = password == null
                               ? new NetworkCredential(userName, string.Empty)
                               : new NetworkCredential(userName, password);
    }

    /// <summary>
    /// Name of this map source
    /// </summary>
    public abstract string Name { get; }

    /// <summary>
    /// Gets the url to load tiles
    /// </summary>
    public abstract string TileRequestFormat { get; }

    /// <summary>
    /// Gets the boundaries for the map
    /// </summary>
    public abstract GeographicBoundingBox GeographicBoundingBox { get; }

    /// <summary>
    /// The initialize.
    /// </summary>
    public override void Initialize()
    {
        // There is nothing to load asynchronously, so initialization is reported as complete
        // straight away.
        this.RaiseInitializeCompleted();
    }

    /// <summary>
    /// Gets a cache of credentials sufficient to service a given URI and authentication type, derived from the credentials
    /// passed to the consctructor
    /// @note not used until we get an HTTP 401 response
    /// </summary>
    /// <param name="uri">The uri.</param>
    /// <param name="type">The type.</param>
    /// <returns>
    /// A credential cache with credentials valid for the URI. May be an empty cache.
    /// </returns>
    protected ICredentials GetCredentialsCache(Uri uri, string type)
    {
        // Each call builds a new cache holding one entry for this URI and authentication type.
        var result = new CredentialCache();
        result.Add(uri, type, this.credentials);

        return result;
    }

    /// <summary>
    /// Reaction to HTTP 401 error
    /// </summary>
    /// <param name="uri">The uri.</param>
    /// <param name="type">The type.</param>
    /// <param name="attributes">The attributes.</param>
    protected override void OnHttpAuthenticationRequired(Uri uri, string type, Dictionary<string, string> attributes)
    {
        // The credentials are set before the base handler runs so that the retried request can use
        // them.
        this.RequestCredentials = this.GetCredentialsCache(uri, type);
        base.OnHttpAuthenticationRequired(uri, type, attributes);
    }
}
