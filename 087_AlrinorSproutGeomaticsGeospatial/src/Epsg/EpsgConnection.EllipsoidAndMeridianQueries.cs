/*
 * Reads ellipsoids, naming systems, prime meridians and supersessions from an EPSG database over
 * an OLE DB connection, and turns each DataRow into an EPSG object through the DataRow overloads
 * of the same names. The collection readers load a whole table once into a dictionary field keyed
 * by code, then return that field on later calls. The single-code readers look in that field
 * first; on a miss they run a parameterized query for one row and do not add the result to the
 * field. When nothing is cached and the connection field is null, or the query yields no rows, the
 * methods return null.
 */
namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Globalization;

    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Utility;

    /// <summary>
  ///   Communicates with an EPSG database.
  /// </summary>
  /// <remarks>
  ///   Intended to be used within an Epsg instance.
  /// </remarks>
  public sealed partial class EpsgConnection : IDisposable {
    #region Public Methods

    /// <summary>
    ///   Gets the specified ellipsoid based on the EPSG ellipsoid code.
    /// </summary>
    /// <param name="ellipsoidCode">The ellipsoid code.</param>
    /// <returns>The EPSG ellipsoid.</returns>
    public EpsgEllipsoid GetEpsgEllipsoid(int ellipsoidCode) {
      DataTable t;
      EpsgEllipsoid ellipsoid;

      // A null dictionary means the ellipsoids were never loaded. A miss in a loaded dictionary
      // still falls through to the database.
      if (epsgEllipsoids != null) {
        if (epsgEllipsoids.TryGetValue(ellipsoidCode, out ellipsoid)) {
          return ellipsoid;
        }
      }

      // Without a connection nothing can be queried, so a cache miss yields null.
      if (oleDbConnection == null) {
        return null;
      }

      // The code is passed as a parameter rather than spliced into the SQL; only the table and
      // column names come from Epsg constants.
      using (var cmd =
        new OleDbCommand(
          $"select * from {Epsg.epsg_TableName_Ellipsoid} where {Epsg.epsg_Column_EllipsoidEllipsoidCode}=@PRMellipsoidCode")) {

        cmd.Parameters.AddWithValue("@PRMellipsoidCode", ellipsoidCode);

        using (var ds = new DataSet()) {
          cmd.Connection = oleDbConnection;

          using (var da = new OleDbDataAdapter(cmd)) {
            // The invariant locale keeps the DataSet's culture-sensitive comparisons and
            // formatting the same on every machine.
            ds.Locale = CultureInfo.InvariantCulture;

            // Fill returns the number of rows added, so zero means no ellipsoid has this code. It
            // also ensures that Rows[0] below exists.
            if (da.Fill(ds) == 0) {
              return null;
            }

            if (ds.Tables.Count == 0) {
              return null;
            }

            t = ds.Tables[0];

            if (t?.Rows == null) {
              return null;
            }

            // Only the first row is converted, by the DataRow overload; any further rows are
            // ignored.
            ellipsoid = GetEpsgEllipsoid(t.Rows[0]);

            return ellipsoid;
          }
        }
      }
    }

    /// <summary>
    ///   Gets the epsg naming system.
    /// </summary>
    /// <returns>The naming systems.</returns>
    public IDictionary<int, EpsgNamingSystem> GetEpsgNamingSystem() {
      // Returns the cached dictionary instance itself, so every caller gets the same object.
      if (epsgNamingSystems != null) {
        return epsgNamingSystems;
      }

      if (oleDbConnection == null) {
        return null;
      }

      using (var ds = new DataSet()) {
        // The adapter uses the table name alone as its command text and reads every row of the
        // naming system table.
        using (var da = new OleDbDataAdapter(Epsg.epsg_TableName_NamingSystem, oleDbConnection)) {
          ds.Locale = CultureInfo.InvariantCulture;

          // An empty result leaves the field null, so the next call queries the database again.
          if (da.Fill(ds) == 0) {
            return null;
          }

          if (ds.Tables.Count == 0) {
            return null;
          }

          var t = ds.Tables[0];
          // Rows that the converter maps to null are skipped. Dictionary.Add throws
          // ArgumentException if two rows carry the same NamingSystemCode.
          epsgNamingSystems = new Dictionary<int, EpsgNamingSystem>();
          foreach (DataRow r in t.Rows) {
            var ns = GetEpsgNamingSystem(r);

            if (ns != null) {
              epsgNamingSystems.Add(ns.NamingSystemCode, ns);
            }
          }
        }
      }

      return epsgNamingSystems;
    }

    /// <summary>
    ///   Gets the epsg naming system.
    /// </summary>
    /// <param name="namingSystemCode">The naming system code.</param>
    /// <returns>The naming system.</returns>
    public EpsgNamingSystem GetEpsgNamingSystem(int namingSystemCode) {
      if (epsgNamingSystems != null) {
        // Naming systems were already all read
        if (epsgNamingSystems.TryGetValue(namingSystemCode, out var namingSystem)) {
          return namingSystem;
        }
      }

      // Reached both when nothing is cached and when a loaded dictionary lacks the code.
      if (oleDbConnection == null) {
        return null;
      }

      using (var cmd = new OleDbCommand(
        $"select * from {Epsg.epsg_TableName_NamingSystem} where {Epsg.epsg_Column_NamingSystemCode}=@PRMnamingSystemCode")) {

        // The single parameter matches the single placeholder in the where clause.
        cmd.Parameters.AddWithValue("@PRMnamingSystemCode", namingSystemCode);

        using (var ds = new DataSet()) {
          cmd.Connection = oleDbConnection;
          using (var da = new OleDbDataAdapter(cmd)) {
            ds.Locale = CultureInfo.InvariantCulture;

            if (da.Fill(ds) == 0) {
              return null;
            }

            if (ds.Tables.Count == 0) {
              return null;
            }

            var t = ds.Tables[0];

            if (t?.Rows == null) {
              return null;
            }

            // Returns the first matching row's conversion, which may itself be null; the result is
            // not stored in epsgNamingSystems.
            return GetEpsgNamingSystem(t.Rows[0]);
          }
        }
      }
    }

    /// <summary>
    ///   Gets the epsg prime meridian.
    /// </summary>
    /// <returns>The prime meridians.</returns>
    public IDictionary<int, EpsgPrimeMeridian> GetEpsgPrimeMeridian() {
      // Prime meridians follow the same load-once pattern as naming systems.
      if (epsgPrimeMeridians != null) {
        return epsgPrimeMeridians;
      }

      if (oleDbConnection == null) {
        return null;
      }

      using (var ds = new DataSet()) {
        using (var da = new OleDbDataAdapter(Epsg.epsg_TableName_PrimeMeridian, oleDbConnection)) {
          ds.Locale = CultureInfo.InvariantCulture;

          // Zero rows leaves epsgPrimeMeridians null, so a later call retries the read.
          if (da.Fill(ds) == 0) {
            return null;
          }

          if (ds.Tables.Count == 0) {
            return null;
          }

          var t = ds.Tables[0];
          epsgPrimeMeridians = new Dictionary<int, EpsgPrimeMeridian>();
          foreach (DataRow r in t.Rows) {
            // Each converted meridian is keyed by its PrimeMeridianCode; a null result is dropped,
            // and a repeated code makes Add throw.
            var pm = GetEpsgPrimeMeridian(r);

            if (pm != null) {
              epsgPrimeMeridians.Add(pm.PrimeMeridianCode, pm);
            }
          }
        }
      }

      return epsgPrimeMeridians;
    }

    /// <summary>
    ///   Gets the epsg prime meridian.
    /// </summary>
    /// <param name="primeMeridianCode">The prime meridian code.</param>
    /// <returns>The prime meridian.</returns>
    public EpsgPrimeMeridian GetEpsgPrimeMeridian(int primeMeridianCode) {
      DataTable t;
      EpsgPrimeMeridian primeMeridian;

      // A loaded dictionary answers directly; otherwise a one-row query runs.
      if (epsgPrimeMeridians != null) {
        if (epsgPrimeMeridians.TryGetValue(primeMeridianCode, out primeMeridian)) {
          return primeMeridian;
        }
      }

      if (oleDbConnection == null) {
        return null;
      }

      using (var cmd =
        new OleDbCommand(
          $"select * from {Epsg.epsg_TableName_PrimeMeridian} where {Epsg.epsg_Column_PrimeMeridianPrimeMeridianCode}=@PRMprimeMeridianCode")) {

        cmd.Parameters.AddWithValue("@PRMprimeMeridianCode", primeMeridianCode);

        using (var ds = new DataSet()) {
          cmd.Connection = oleDbConnection;

          using (var da = new OleDbDataAdapter(cmd)) {
            ds.Locale = CultureInfo.InvariantCulture;

            // Zero rows means no prime meridian has this code, so null is returned before Rows[0]
            // is touched.
            if (da.Fill(ds) == 0) {
              return null;
            }

            if (ds.Tables.Count == 0) {
              return null;
            }

            t = ds.Tables[0];

            if (t?.Rows == null) {
              return null;
            }

            // The DataRow overload builds the object. It is returned without being cached, so the
            // same code queries again next time.
            primeMeridian = GetEpsgPrimeMeridian(t.Rows[0]);

            return primeMeridian;
          }
        }
      }
    }

    /// <summary>
    ///   Gets the epsg supersession.
    /// </summary>
    /// <returns>The EPSG supersession.</returns>
    public IDictionary<int, EpsgSupersession> GetEpsgSupersession() {
      // The cached supersession dictionary is returned as is once built.
      if (epsgSupersessions != null) {
        return epsgSupersessions;
      }

      if (oleDbConnection == null) {
        return null;
      }

      using (var ds = new DataSet()) {
        using (var da = new OleDbDataAdapter(Epsg.epsg_TableName_Supersession, oleDbConnection)) {
          ds.Locale = CultureInfo.InvariantCulture;

          if (da.Fill(ds) == 0) {
            return null;
          }

          if (ds.Tables.Count == 0) {
            return null;
          }

          var t = ds.Tables[0];
          // Entries are keyed by each record's SupersessionId. Null conversions are skipped, and a
          // repeated id makes Add throw.
          epsgSupersessions = new Dictionary<int, EpsgSupersession>();
          foreach (DataRow r in t.Rows) {
            var ss = GetEpsgSupersession(r);

            if (ss != null) {
              epsgSupersessions.Add(ss.SupersessionId, ss);
            }
          }
        }
      }

      // Still null here only when the read returned no rows or no tables.
      return epsgSupersessions;
    }

    #endregion
  }
}
