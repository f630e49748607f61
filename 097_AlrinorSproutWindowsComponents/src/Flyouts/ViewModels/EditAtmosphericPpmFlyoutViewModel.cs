/*
 * Edits the atmospheric correction of one measurement as a set of linked inputs: dry and wet
 * temperature, relative humidity, pressure, elevation and the resulting ppm value. OnActivate
 * loads the temperatures and pressure from the measurement's Correction and derives humidity,
 * elevation and ppm from them. After that, the temperature, humidity, pressure and elevation
 * setters recompute their dependents and the ppm, then raise one change notice for all properties.
 * Pressure and elevation convert into each other, and UseHumidity decides whether humidity or wet
 * temperature is held fixed. ApplyChanges writes the values back, skipping any that are NaN, and
 * OnCancel reloads them from the measurement.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

using Caliburn.Micro;
using Dom.Persistence.Extensions;
using Dom.Tps;
using Geomatics.Math;
using Windows.Components.Contracts;

public sealed class EditAtmosphericPpmFlyoutViewModel : Screen, IFlyoutViewModel
{
    /// <summary>
    /// Source of the starting values and target of ApplyChanges; its Correction holds the pressure,
    /// temperatures and ppm.
    /// </summary>
    private readonly ITPSMeasurement measurement;
    private double atmosphericPpm;
    private double dryTemperature;
    private double edmWaveLength;
    private double elevation;
    /// <summary>
    /// Relative humidity is held as a fraction from 0 to 1; the Humidity property shows it in
    /// percent.
    /// </summary>
    private double humidity;
    private double pressure;
    private bool useElevation;
    private bool useHumidity;
    private bool usePressure;
    private bool useTemperature;
    private double wetTemperature;

    /// <summary>
    /// Apart from elevation, the fields stay 0 until OnActivate loads them.
    /// </summary>
    public EditAtmosphericPpmFlyoutViewModel(ITPSMeasurement measurement)
    {
        this.measurement = measurement;
        // No height read yet: OnActivate takes it from the source point or the pressure.
        this.elevation = double.NaN;
    }

    public double AtmosphericPpm
    {
        get => this.atmosphericPpm;
        set
        {
            // object.Equals treats two NaN values as equal, so setting NaN over NaN returns here
            // without clearing or notifying.
            if (object.Equals(this.atmosphericPpm, value))
            {
                return;
            }

            this.atmosphericPpm = value;
            // A ppm typed in directly no longer matches any meteo input, so all of them become
            // NaN. ApplyChanges then writes only the ppm and keeps the measurement's stored
            // pressure and temperatures.
            this.wetTemperature = double.NaN;
            this.dryTemperature = double.NaN;
            this.humidity = double.NaN;
            this.pressure = double.NaN;
            this.elevation = double.NaN;
            // An empty property name tells bindings that every property changed, so all linked
            // fields refresh at once.
            this.NotifyOfPropertyChange(string.Empty);
        }
    }

    public double DryTemperature
    {
        get => this.dryTemperature;
        set
        {
            if (object.Equals(this.dryTemperature, value))
            {
                return;
            }

            this.dryTemperature = value;

            // UseHumidity picks the fixed quantity. When it is on, the stored humidity stays and
            // the wet temperature is recomputed for the new dry temperature. When it is off, the
            // wet reading stays and humidity is derived from it.
            if (this.useHumidity)
            {
                this.wetTemperature = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeWetTemperature(this.pressure, this.dryTemperature, this.humidity);
            }
            else
            {
                this.humidity = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeRelativeHumidity(this.pressure, this.dryTemperature, this.wetTemperature);
            }

            // The ppm follows from pressure, dry temperature and relative humidity; wet
            // temperature enters only through humidity.
            this.atmosphericPpm = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeAtmosphericPPM(this.pressure, this.dryTemperature,
                this.humidity);
            this.NotifyOfPropertyChange(string.Empty);
        }
    }

    public double Elevation
    {
        get => this.elevation;
        set
        {
            if (object.Equals(this.elevation, value))
            {
                return;
            }

            this.elevation = value;
            // Pressure is derived from the new height, then the same humidity or wet-temperature
            // choice as in DryTemperature is made with that pressure.
            this.pressure = Numerics.ComputePressure(this.elevation);

            if (this.useHumidity)
            {
                this.wetTemperature = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeWetTemperature(this.pressure, this.dryTemperature, this.humidity);
            }
            else
            {
                this.humidity = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeRelativeHumidity(this.pressure, this.dryTemperature, this.wetTemperature);
            }

            this.atmosphericPpm = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeAtmosphericPPM(this.pressure, this.dryTemperature,
                this.humidity);
            this.NotifyOfPropertyChange(string.Empty);
        }
    }

    public double Humidity
    {
        // Shown in percent: a stored 0.55 reads as 55.
        get => this.humidity * 100d;
        set
        {
            // There is no equality check, so every set recomputes and notifies. For example, 120
            // becomes 1.2 and is clamped to 1, and -5 becomes -0.05 and is clamped to 0. A NaN
            // input fails both tests and stays NaN.
            this.humidity = value / 100d;
            if (this.humidity < 0d)
            {
                this.humidity = 0d;
            }
            else if (this.humidity > 1d)
            {
                this.humidity = 1d;
            }

            // Humidity was set directly, so the wet temperature is derived from it here whatever
            // UseHumidity says.
            this.wetTemperature = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeWetTemperature(this.pressure, this.dryTemperature, this.humidity);
            this.atmosphericPpm = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeAtmosphericPPM(this.pressure, this.dryTemperature,
                this.humidity);
            this.NotifyOfPropertyChange(string.Empty);
        }
    }

    public double Pressure
    {
        get => this.pressure;
        set
        {
            if (object.Equals(this.pressure, value))
            {
                return;
            }

            this.pressure = value;
            // This is the inverse of the Elevation setter: height follows from pressure, so the
            // pair stays in step after this edit.
            this.elevation = Numerics.ComputeElevation(this.pressure);
            if (this.useHumidity)
            {
                this.wetTemperature = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeWetTemperature(this.pressure, this.dryTemperature, this.humidity);
            }
            else
            {
                this.humidity = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeRelativeHumidity(this.pressure, this.dryTemperature, this.wetTemperature);
            }

            this.atmosphericPpm = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeAtmosphericPPM(this.pressure, this.dryTemperature,
                this.humidity);
            this.NotifyOfPropertyChange(string.Empty);
        }
    }

    public bool UseElevation
    {
        get => this.useElevation;
        set
        {
            if (object.Equals(this.useElevation, value))
            {
                return;
            }

            this.useElevation = value;

            // Turning the flag on re-derives pressure from the current elevation and updates the
            // ppm. Turning it off changes no values and only raises the notice.
            if (this.useElevation)
            {
                this.pressure = Numerics.ComputePressure(this.elevation);
                this.atmosphericPpm = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeAtmosphericPPM(this.pressure, this.dryTemperature,
                    this.humidity);
            }

            this.NotifyOfPropertyChange(string.Empty);
        }
    }

    public bool UseHumidity
    {
        get => this.useHumidity;
        set
        {
            if (object.Equals(this.useHumidity, value))
            {
                return;
            }

            this.useHumidity = value;
            // When the flag is on, the current humidity becomes the fixed input and the wet
            // temperature is re-derived from it.
            if (this.useHumidity)
            {
                this.wetTemperature = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeWetTemperature(this.pressure, this.dryTemperature, this.humidity);
                this.atmosphericPpm = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeAtmosphericPPM(this.pressure, this.dryTemperature,
                    this.humidity);
            }

            this.NotifyOfPropertyChange(string.Empty);
        }
    }

    public bool UsePressure
    {
        get => this.usePressure;
        set
        {
            if (object.Equals(this.usePressure, value))
            {
                return;
            }

            this.usePressure = value;

            // Elevation is re-derived from the current pressure. The ppm inputs are unchanged, so
            // the ppm is simply recomputed.
            if (this.usePressure)
            {
                this.elevation = Numerics.ComputeElevation(this.pressure);
                this.atmosphericPpm = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeAtmosphericPPM(this.pressure, this.dryTemperature,
                    this.humidity);
            }

            this.NotifyOfPropertyChange(string.Empty);
        }
    }

    public bool UseTemperature
    {
        get => this.useTemperature;
        set
        {
            if (object.Equals(this.useTemperature, value))
            {
                return;
            }

            this.useTemperature = value;
            // Only the ppm is recomputed from the present values; no input changes.
            if (this.useTemperature)
            {
                this.atmosphericPpm = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeAtmosphericPPM(this.pressure, this.dryTemperature,
                    this.humidity);
            }

            this.NotifyOfPropertyChange(string.Empty);
        }
    }

    public double WetTemperature
    {
        get => this.wetTemperature;
        set
        {
            if (object.Equals(this.wetTemperature, value))
            {
                return;
            }

            this.wetTemperature = value;
            // Here the wet temperature is the input: humidity follows from it regardless of
            // UseHumidity.
            this.humidity = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeRelativeHumidity(this.pressure, this.dryTemperature, this.wetTemperature);
            this.atmosphericPpm = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeAtmosphericPPM(this.pressure, this.dryTemperature,
                this.humidity);
            this.NotifyOfPropertyChange(string.Empty);
        }
    }

    /// <summary>
    /// Copies each value to the measurement's Correction unless it is NaN, so inputs cleared by the
    /// AtmosphericPpm setter keep their stored values. Humidity and elevation are not written,
    /// since both are derived from the written values.
    /// </summary>
    public void ApplyChanges()
    {
        if (!double.IsNaN(this.atmosphericPpm))
        {
            this.measurement.Correction.AtmosphericPPM = this.atmosphericPpm;
        }

        if (!double.IsNaN(this.pressure))
        {
            this.measurement.Correction.Pressure = this.pressure;
        }

        if (!double.IsNaN(this.dryTemperature))
        {
            this.measurement.Correction.DryTemperature = this.dryTemperature;
        }

        if (!double.IsNaN(this.wetTemperature))
        {
            this.measurement.Correction.WetTemperature = this.wetTemperature;
        }
    }

    /// <summary>
    /// Reloads the temperatures and pressure from the measurement, and the elevation from the
    /// source point when there is one. Humidity and ppm keep their current values, and no change
    /// notice is raised.
    /// </summary>
    public void OnCancel()
    {
        this.dryTemperature = this.measurement.Correction.DryTemperature;
        this.pressure = this.measurement.Correction.Pressure;
        if (this.measurement.Source is not null)
        {
            this.elevation = this.measurement.Source.TechnicalPoint.Position.Z;
        }

        this.wetTemperature = this.measurement.Correction.WetTemperature;
    }

    /// <summary>
    /// Does nothing; values reach the measurement only through ApplyChanges.
    /// </summary>
    public void OnOk()
    {
    }

    protected override void OnActivate()
    {
        base.OnActivate();
        this.dryTemperature = this.measurement.Correction.DryTemperature;
        this.wetTemperature = this.measurement.Correction.WetTemperature;
        this.edmWaveLength = this.measurement.EdmWaveLength();
        this.pressure = this.measurement.Correction.Pressure;
        // Humidity is derived rather than stored. When the stored values give NaN, 1 (100 percent)
        // is taken instead of leaving it NaN.
        this.humidity = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeRelativeHumidity(this.pressure, this.dryTemperature, this.wetTemperature);
        if (double.IsNaN(this.humidity))
        {
            this.humidity = 1;
        }

        // Filled only while still NaN, so a height set before activation, such as by OnCancel, is
        // kept. Without a source point, it falls back to the height implied by the pressure.
        if (double.IsNaN(this.elevation))
        {
            this.elevation = this.measurement.Source?.TechnicalPoint.Position.Z ?? Numerics.ComputeElevation(this.pressure);
        }

        // The ppm is computed last, once all three of its inputs are in place, and one notice then
        // refreshes every bound field.
        this.atmosphericPpm = global::Alrinor.Sprout.Geomatics.Tps.MeteoNumerics.ComputeAtmosphericPPM(this.pressure, this.dryTemperature,
            this.humidity);
        this.NotifyOfPropertyChange(string.Empty);
    }
}
