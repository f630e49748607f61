/*
 * Holds a project's point display attributes: intensity color mapping, a single color, and whether
 * points are hidden or pickable. The constructor sets the defaults. ReadFromCycloneDb replaces
 * them from the project's model-space view over COM, translating the stored mode and scheme
 * numbers into IntensityMapMode and SchemeType. It can also write a visibility change back to that
 * view.
 */
using System;
using EvraVan;
using SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Geometry;
using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
  public class CmViewAttributes : ICmViewAttributes
  {
    private readonly CmProject _Owner;
    public CmProject Owner { get { return _Owner; } }

    // attributes
    private IntensityMapMode _ColorMapMode;
    private SchemeType _ColorScheme;
    private float _MinIntensity;
    private float _MaxIntensity;
    private RGBA _SingleColor;

    private bool _HidePoints;
    private bool _CanPickPoints;

    public IntensityMapMode ColorMapMode
    {
      get { return _ColorMapMode; }
      set { _ColorMapMode = value; }
    }

    public SchemeType ColorScheme
    {
      get { return _ColorScheme; }
      set { _ColorScheme = value; }
    }

    public float MinIntensity
    {
      get { return _MinIntensity; }
      set { _MinIntensity = value; }
    }

    public float MaxIntensity
    {
      get { return _MaxIntensity; }
      set { _MaxIntensity = value; }
    }

    public RGBA SingleColor
    {
      get { return _SingleColor; }
      set { _SingleColor = value; }
    }

    public bool HidePoints
    {
      get { return _HidePoints; }
      set { _HidePoints = value; }
    }

    public bool CanPickPoints
    {
      get { return _CanPickPoints; }
      set { _CanPickPoints = value; }
    }

    public CmViewAttributes(CmProject owner)
    {
      _Owner = owner;
      _ColorMapMode = IntensityMapMode.IMAP_OFF;
      _ColorScheme = SchemeType.HUE_MAP;
      _MinIntensity = 0.0f;
      _MaxIntensity = 1.0f;
      _SingleColor = RGBA.Green;

      HidePoints = false;
      CanPickPoints = true;
    }

    /// <summary>
    /// Stores the values as given, with no ordering check between mapMin and mapMax.
    /// </summary>
    public void SetColorMapping(IntensityMapMode colorMapMode, SchemeType colorScheme, float mapMin, float mapMax)
    {
      _ColorMapMode = colorMapMode;
      _ColorScheme = colorScheme;
      _MinIntensity = mapMin;
      _MaxIntensity = mapMax;
    }

    // Read affected attributes from model-space view
    public void ReadFromCycloneDb()
    {
      // Color mapping is read first. If it throws, pick and visibility are not read, and the
      // failure is logged rather than rethrown.
      try
      {
        CheckoutColorMapping();
        CheckoutPickVisible();
      }
      catch (Exception e)
      {
        CmLog.WriteException("Exception in ViewAttributes.ReadFromCycloneDb.", e);
      }
    }

    private void CheckoutColorMapping()
    {
      // Get viewattribute from database
      using (var comAutoRelease = new CmComAutoRelease())
      {
        // Fetched through comAutoRelease, so the object is used only inside this using block.
        var msv = comAutoRelease.GetAndTrack<ICyModelSpaceView>(_Owner.ModelSpaceViewRef, IID.ICyModelSpaceView);

        int intensityMapMap = msv.IntensityMapColor;
        int intensityMapMode = msv.IntensityMapMode;
        // In LUT mode schemes 5 and 6 select mapping mode 2,
        // schemes from 7 on select mapping mode 3.
        if (intensityMapMode == 1)
        {
          // For example, mode 1 with scheme 6 becomes mode 2, and mode 1 with scheme 9 becomes
          // mode 3. Mode 0 with scheme 7 keeps mode 0 but becomes scheme 1.
          if (intensityMapMap == 5 || intensityMapMap == 6)
            intensityMapMode = 2;
          else if (intensityMapMap >= 7)
            intensityMapMode = 3;
        }
        else
        {
          // if the scheme is not one of the single gradient schemes 0 to 4
          // set it to HUE_MAP
          if (intensityMapMap > 4)
            intensityMapMap = 1;
        }
        // Only map values defined in IntensityMapMode
        if (Enum.IsDefined(typeof(IntensityMapMode), intensityMapMode))
          _ColorMapMode = (IntensityMapMode)intensityMapMode;
        else
          _ColorMapMode = IntensityMapMode.IMAP_OFF;
        // Only map values defined in SchemeType
        if (Enum.IsDefined(typeof(SchemeType), intensityMapMap))
          _ColorScheme = (SchemeType)intensityMapMap;
        else
          _ColorScheme = SchemeType.HUE_MAP;
        // Min and max are copied as stored, without reordering.
        _MinIntensity = msv.IntensityMapMin;
        _MaxIntensity = msv.IntensityMapMax;
      }
    }

    private void CheckoutPickVisible()
    {
      using (var comAutoRelease = new CmComAutoRelease())
      {
        var profileName = comAutoRelease.GetAndTrack<ICyModelSpaceView>(_Owner.ModelSpaceViewRef, IID.ICyModelSpaceView);
        // Pickability is read before visibility may be changed below.
        _HidePoints = profileName.IsClassHidden(300); // use ErrorPoints as proxy for whole point cloud
        _CanPickPoints = !profileName.IsClassUnselectable(300);
        
        // Points hidden by default in 6.x databases are forced to be visible.
        if (!_HidePoints)
          return;
        // Unhides the class in the model-space view itself, not only in this object.
        profileName.SetClassHidden(300, false);
        _HidePoints = false;
      }
    }
  }
}
