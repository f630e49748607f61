/*
 * Supplies the boolean tests that decide whether commands and menu actions are available, based on
 * projects, code tables, features, measurements and applications. The single-object tests combine
 * a negated helper call, a transient check or a null guard with type and count checks, and `&&`
 * stops at the first failing part. The rest come in pairs: a method taking a cancellation token
 * hands query-cache predicates that test `Any()` to
 * `AsyncCommandParametersHelper.PrepareCanExecute`. Its synchronous counterpart hands predicates
 * that read `IsCreated` on the same collections to `IsCanExecutePrepared`. Each predicate delegate
 * is built on first use, kept in a static field and reused on later calls.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Alrinor.Sprout.Caliburn;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Interactivity.Behaviors;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Web;
using Alrinor.Sprout.Windows.Collections;
using Alrinor.Sprout.Windows.Components.Tps;
using Alrinor.Sprout.Windows.Components.Mvs;
using Alrinor.Sprout.Windows.Components.Gnss;
using Alrinor.Sprout.Windows.Components.Library;
using Alrinor.Sprout.Windows.Components.Level;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Dom.Licensing;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Windows.Components.Customer;
using Alrinor.Sprout.Windows.UserControls;
using NLog;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components
{
  public abstract partial class Assembly
  {
    private sealed partial class ar
    {
      internal bool aca(object o)
      {
        // Stays null unless a session exists and yields a project manager, so the early return
        // below covers both the missing session and the missing manager.
        object projectManager = null;
        var session = vnNkw5oUMNtXeJRX3MAX(UCGUEUoUT7S0yXfDkgQD());
        if (session != null)
          projectManager = N0tWSvoU4Yi5ONYfAwNZ(((Alrinor.Sprout.Workspace.Session.Session) session).ProjectManager);
        if (projectManager == null)
          return false;
        // The query is built from the manager's `ActiveSession` with the key "TransformationSets",
        // and the result's `TransformationSets` decides the answer. The explicit casts throw
        // `InvalidCastException` if the objects returned are not `SessionManager` and
        // `QueryCache`.
        return jiQT67oUeCM6o1YCODQG(((Alrinor.Sprout.Workspace.Cache.QueryCache) nMH8xJoUJ1pmmmgo5spS(bRAmQ4oUrcskGmqDiA6M(((Alrinor.Sprout.Workspace.Session.SessionManager) UCGUEUoUT7S0yXfDkgQD()).ActiveSession, "TransformationSets"))).TransformationSets);
      }

      /// <summary>
      /// Checks only code groups, so a table with layers or blocks but no groups returns false.
      /// </summary>
      internal bool acb(ICodeTable ct) => !Fn1Xg9oUSwZVWmid67RK(ct) && ct.CodeGroups.Count > 0;

      /// <summary>
      /// Any one non-empty collection is enough: 0 groups, 0 layers and 2 blocks gives true, as
      /// long as the negated check passes.
      /// </summary>
      internal bool acc(ICodeTable ct) => !Fn1Xg9oUSwZVWmid67RK(ct) && (ct.CodeGroups.Count > 0 || ct.Layers.Count > 0 || ct.Blocks.Count<ICodeBlock>() > 0);

      /// <summary>
      /// The type pattern fails for any feature that is not an `IComparisonMap`, so `ReportFactory`
      /// is asked only about comparison maps.
      /// </summary>
      internal bool acd(IFeature f) => !BFBondoU56u3Q35B6NW0(f) && f is IComparisonMap comparisonMap && ReportFactory.CanGenerateComparisonMapReport(comparisonMap);

      internal bool ace(IFeature f) => !BFBondoU56u3Q35B6NW0(f) && f is ICutFillMap cutFillMap && fssVOXoU2nqKipv1Dhbs(cutFillMap);

      /// <summary>
      /// The transient test runs first and uses the no-throw variant, so the type check and the
      /// baseline call only see persisted measurements.
      /// </summary>
      internal bool acf(IMeasurement m) => !m.IsTransientNoThrow() && m is IGNSSBaseline gnssBaseline && !sP0YpmoU7JEIIAmD1Y2g(gnssBaseline);

      internal bool acg(GNSSBaseline b) => !sP0YpmoU7JEIIAmD1Y2g(b);

      /// <summary>
      /// A null interval returns false before the helper call is reached.
      /// </summary>
      internal bool ach(IGNSSInterval gnssInterval) => gnssInterval != null && S5BNdQoUKmu9cbE4T2ST(gnssInterval);

      /// <summary>
      /// There is no null guard here, so a null application throws. `acj` takes the concrete type
      /// and returns false for null instead.
      /// </summary>
      internal bool aci(ILevelLineApplication l) => l.Method != LevelMethod.InstrumentHeightOnly;

      internal bool acj(LevelLineApplication l) => l != null && l.Method != LevelMethod.InstrumentHeightOnly;

      /// <summary>
      /// Uses `IsTransient` rather than the no-throw variant that the measurement tests use. Only
      /// lines and areas can pass the last check.
      /// </summary>
      internal bool ack(IFeature f) => !f.IsTransient() && IlGT5toUQdmmbQ3CZBjh(f) && (f is ILine || f is IArea);

      /// <summary>
      /// True for every road survey result except stakeout results. A null argument also gives
      /// true, because `null is IRoadStakeoutResult` is false.
      /// </summary>
      internal bool acl(IRoadSurveyResult i) => !(i is IRoadStakeoutResult);

      internal bool acm(IFeature f) => !BFBondoU56u3Q35B6NW0(f) && f.IsLibraryObject() && f is ISurface;

      /// <summary>
      /// The checks run in order, so a null `Foresights` stops the test before `Count` is read. A
      /// null application itself throws.
      /// </summary>
      internal bool acn(ITPSMeasureForesightApplication tpsMeasureForesightApplication) => tpsMeasureForesightApplication.LastMeasurement != null && tpsMeasureForesightApplication.Foresights != null && tpsMeasureForesightApplication.Foresights.Count > 0;

      internal bool aco(IMeasurement m) => !m.IsTransientNoThrow() && m is ITPSMeasurement;

      internal bool acp(ITPSSetsOfAnglesApplication tpsSetsOfAnglesApplication) => tpsSetsOfAnglesApplication.Targets.Count > 0;

      /// <summary>
      /// Same test as `acb`, but it counts through LINQ `Count&lt;ICodeGroup&gt;()` instead of the
      /// collection's `Count`.
      /// </summary>
      internal bool acq(ICodeTable ct) => !Fn1Xg9oUSwZVWmid67RK(ct) && ct.CodeGroups.Count<ICodeGroup>() > 0;

      /// <summary>
      /// LINQ-counting form of `acc`: any non-empty collection among groups, layers and blocks
      /// makes it true.
      /// </summary>
      internal bool acr(ICodeTable ct) => !Fn1Xg9oUSwZVWmid67RK(ct) && (ct.CodeGroups.Count<ICodeGroup>() > 0 || ct.Layers.Count<ICodeLayer>() > 0 || ct.Blocks.Count<ICodeBlock>() > 0);

      /// <summary>
      /// `acs` and `act` are identical. Each passes any feature for which the negated helper
      /// returns false, whatever its type.
      /// </summary>
      internal bool acs(IFeature f) => !BFBondoU56u3Q35B6NW0(f);

      internal bool act(IFeature f) => !BFBondoU56u3Q35B6NW0(f);

      /// <summary>
      /// Unlike `acg`, this also rejects transient baselines before the helper is called.
      /// </summary>
      internal bool acu(IGNSSBaseline b) => !b.IsTransientNoThrow() && !sP0YpmoU7JEIIAmD1Y2g(b);

      internal bool acv(ILevelLineApplication l) => l.Method != LevelMethod.InstrumentHeightOnly;

      internal bool acw(LevelLineApplication l) => l != null && l.Method != LevelMethod.InstrumentHeightOnly;

      internal bool acx(IFeature f) => !BFBondoU56u3Q35B6NW0(f) && IlGT5toUQdmmbQ3CZBjh(f);

      internal bool acy(IFeature f) => !BFBondoU56u3Q35B6NW0(f) && f.IsLibraryObject();

      internal bool acz(ITPSMeasureForesightApplication tpsMeasureForesightApplication) => tpsMeasureForesightApplication.LastMeasurement != null && tpsMeasureForesightApplication.Foresights != null && tpsMeasureForesightApplication.Foresights.Count > 0;

      internal bool ada(IMeasurement f) => !f.IsTransientNoThrow();

      internal bool adb(ITPSSetsOfAnglesApplication tpsSetsOfAnglesApplication) => tpsSetsOfAnglesApplication.Targets.Count > 0;

      internal Task<bool> adc(
        object o,
        CancellationToken c)
      {
        // The `??` builds the `ade` delegate only when the field is still null and stores it, so
        // later calls reuse the same instance.
        return AsyncCommandParametersHelper.PrepareCanExecute(o, c, Assembly.ar.zk ?? (Assembly.ar.zk = new Func<IQueryCache, bool>(Assembly.ar.xr.ade)));
      }

      /// <summary>
      /// `Any()` stops at the first measurement, so an empty collection gives false and a non-empty
      /// one gives true.
      /// </summary>
      internal bool ade(IQueryCache q) => q.Measurements.Any<MeasurementEntity>();

      internal bool adf(object o)
      {
        // Reads `IsCreated` rather than enumerating, which pairs this check with the `Any()`
        // predicate that `adc` passes.
        return AsyncCommandParametersHelper.IsCanExecutePrepared(o, Assembly.ar.zm ?? (Assembly.ar.zm = new Func<IQueryCache, bool>(Assembly.ar.xr.adg)));
      }

      internal bool adg(IQueryCache q) => q.Measurements.IsCreated;

      internal Task<bool> adh(
        object o,
        CancellationToken c)
      {
        return AsyncCommandParametersHelper.PrepareCanExecute(o, c, Assembly.ar.zo ?? (Assembly.ar.zo = new Func<IQueryCache, bool>(Assembly.ar.xr.adi)));
      }

      internal bool adi(IQueryCache q) => q.StakeoutApplications.Any<StakeoutApplication>();

      internal bool adj(object o)
      {
        return AsyncCommandParametersHelper.IsCanExecutePrepared(o, Assembly.ar.zq ?? (Assembly.ar.zq = new Func<IQueryCache, bool>(Assembly.ar.xr.adk)));
      }

      internal bool adk(IQueryCache q) => q.StakeoutApplications.IsCreated;

      internal Task<bool> adl(
        object o,
        CancellationToken c)
      {
        // Both predicates go to the helper together in one array: the level-line check `adm` and
        // the level-measure check `adn`.
        return AsyncCommandParametersHelper.PrepareCanExecute(o, c, new Func<IQueryCache, bool>[2]
        {
          Assembly.ar.zs ?? (Assembly.ar.zs = new Func<IQueryCache, bool>(Assembly.ar.xr.adm)),
          Assembly.ar.zt ?? (Assembly.ar.zt = new Func<IQueryCache, bool>(Assembly.ar.xr.adn))
        });
      }

      internal bool adm(IQueryCache q) => q.LevelLineApplications.Any<LevelLineApplication>();

      internal bool adn(IQueryCache q) => q.LevelMeasureApplications.Any<LevelMeasureApplication>();

      internal bool ado(object o)
      {
        // Passes the `IsCreated` counterparts of the two level predicates that `adl` uses, in the
        // same order.
        return AsyncCommandParametersHelper.IsCanExecutePrepared(o, Assembly.ar.zv ?? (Assembly.ar.zv = new Func<IQueryCache, bool>(Assembly.ar.xr.adp)), Assembly.ar.zw ?? (Assembly.ar.zw = new Func<IQueryCache, bool>(Assembly.ar.xr.adq)));
      }

      internal bool adp(IQueryCache q) => q.LevelLineApplications.IsCreated;

      internal bool adq(IQueryCache q) => q.LevelMeasureApplications.IsCreated;

      internal Task<bool> adr(
        object o,
        CancellationToken c)
      {
        // Library lines and library areas are checked together, matching the line-or-area test in
        // `ack`.
        return AsyncCommandParametersHelper.PrepareCanExecute(o, c, Assembly.ar.zy ?? (Assembly.ar.zy = new Func<IQueryCache, bool>(Assembly.ar.xr.ads)), Assembly.ar.zz ?? (Assembly.ar.zz = new Func<IQueryCache, bool>(Assembly.ar.xr.adt)));
      }

      internal bool ads(IQueryCache q) => q.LibraryLines.Any<Alrinor.Sprout.Dom.Features.Line>();

      internal bool adt(IQueryCache q) => q.LibraryAreas.Any<Area>();

      internal bool adu(object o)
      {
        // Synchronous partner of `adr`, reading `IsCreated` on the library line and area
        // collections.
        return AsyncCommandParametersHelper.IsCanExecutePrepared(o, Assembly.ar.aab ?? (Assembly.ar.aab = new Func<IQueryCache, bool>(Assembly.ar.xr.adv)), Assembly.ar.aac ?? (Assembly.ar.aac = new Func<IQueryCache, bool>(Assembly.ar.xr.adw)));
      }

      internal bool adv(IQueryCache q) => q.LibraryLines.IsCreated;

      internal bool adw(IQueryCache q) => q.LibraryAreas.IsCreated;

      internal Task<bool> adx(
        object o,
        CancellationToken c)
      {
        // A single predicate: true once at least one library surface exists.
        return AsyncCommandParametersHelper.PrepareCanExecute(o, c, Assembly.ar.aae ?? (Assembly.ar.aae = new Func<IQueryCache, bool>(Assembly.ar.xr.ady)));
      }

      internal bool ady(IQueryCache q) => q.LibrarySurfaces.Any<Surface>();

      internal bool adz(object o)
      {
        return AsyncCommandParametersHelper.IsCanExecutePrepared(o, Assembly.ar.aag ?? (Assembly.ar.aag = new Func<IQueryCache, bool>(Assembly.ar.xr.aea)));
      }

      internal bool aea(IQueryCache q) => q.LibrarySurfaces.IsCreated;

      internal Task<bool> aeb(
        object o,
        CancellationToken c)
      {
        // Gives true when at least one GNSS baseline is in the cache.
        return AsyncCommandParametersHelper.PrepareCanExecute(o, c, Assembly.ar.aai ?? (Assembly.ar.aai = new Func<IQueryCache, bool>(Assembly.ar.xr.aec)));
      }

      internal bool aec(IQueryCache q) => q.GNSSBaselines.Any<Alrinor.Sprout.Dom.Gnss.GNSSBaseline>();

      internal bool aed(object o)
      {
        return AsyncCommandParametersHelper.IsCanExecutePrepared(o, Assembly.ar.aak ?? (Assembly.ar.aak = new Func<IQueryCache, bool>(Assembly.ar.xr.aee)));
      }

      internal bool aee(IQueryCache q) => q.GNSSBaselines.IsCreated;

      internal Task<bool> aef(
        object o,
        CancellationToken c)
      {
        // Gives true when at least one TPS instrument setup is in the cache.
        return AsyncCommandParametersHelper.PrepareCanExecute(o, c, Assembly.ar.aam ?? (Assembly.ar.aam = new Func<IQueryCache, bool>(Assembly.ar.xr.aeg)));
      }

      internal bool aeg(IQueryCache q) => q.TPSInstrumentSetups.Any<TPSInstrumentSetup>();

      internal bool aeh(object o)
      {
        return AsyncCommandParametersHelper.IsCanExecutePrepared(o, Assembly.ar.aao ?? (Assembly.ar.aao = new Func<IQueryCache, bool>(Assembly.ar.xr.aei)));
      }

      internal bool aei(IQueryCache q) => q.TPSInstrumentSetups.IsCreated;

      internal Task<bool> aej(
        object o,
        CancellationToken c)
      {
        // Uses `aek`, which makes the same test as `aeg` but is kept in its own cached field.
        return AsyncCommandParametersHelper.PrepareCanExecute(o, c, Assembly.ar.aaq ?? (Assembly.ar.aaq = new Func<IQueryCache, bool>(Assembly.ar.xr.aek)));
      }

      internal bool aek(IQueryCache q) => q.TPSInstrumentSetups.Any<TPSInstrumentSetup>();
    }
  }
}
