using System;
using System.Globalization;
using System.IO;
using NLog;

namespace Alrinor.Sprout.Media
{
    /// <summary>
    ///     Class for reading an ESRI-style world file.
    /// </summary>
    public class WorldFile
    {
        /// <summary>
        ///     The logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        ///     The A coefficient.
        /// </summary>
        private double a;

        /// <summary>
        ///     The B coefficient.
        /// </summary>
        private double b;

        /// <summary>
        ///     The C coefficient.
        /// </summary>
        private double c;

        /// <summary>
        ///     The D coefficient.
        /// </summary>
        private double d;

        /// <summary>
        ///     The E coefficient.
        /// </summary>
        private double e;

        /// <summary>
        ///     The F coefficient.
        /// </summary>
        private double f;

        /// <summary>
        ///     Prevents a default instance of the <see cref="WorldFile" /> class from being created.
        /// </summary>
        private WorldFile()
        {
        }

        /// <summary>
        ///     Gets the a.
        /// </summary>
        /// <value>
        ///     The a.
        /// </value>
        public double A
        {
            get
            {
                return this.a;
            }
        }

        /// <summary>
        ///     Gets the b.
        /// </summary>
        /// <value>
        ///     The b.
        /// </value>
        public double B
        {
            get
            {
                return this.b;
            }
        }

        /// <summary>
        ///     Gets the c.
        /// </summary>
        /// <value>
        ///     The c.
        /// </value>
        public double C
        {
            get
            {
                return this.c;
            }
        }

        /// <summary>
        ///     Gets the d.
        /// </summary>
        /// <value>
        ///     The d.
        /// </value>
        public double D
        {
            get
            {
                return this.d;
            }
        }

        /// <summary>
        ///     Gets the e.
        /// </summary>
        /// <value>
        ///     The e.
        /// </value>
        public double E
        {
            get
            {
                return this.e;
            }
        }

        /// <summary>
        ///     Gets the f.
        /// </summary>
        /// <value>
        ///     The f.
        /// </value>
        public double F
        {
            get
            {
                return this.f;
            }
        }

        /// <summary>
        ///     Tries to read a world file.
        /// </summary>
        /// <param name="fileName">
        ///     The world file name.
        /// </param>
        /// <param name="worldFile">
        ///     The all world file records.
        /// </param>
        /// <returns>
        ///     Result of try operation.
        /// </returns>
        public static bool TryReadFile(String fileName, out WorldFile worldFile)
        {
            StreamReader streamReader = null;
            
            String line;

            worldFile = null;

            // A missing file, a blank line or non-numeric text throws here. It is logged and
            // turned into a false result, never rethrown.
            try
            {
                // The private constructor means TryReadFile is the only way to obtain an instance.
                WorldFile record = new WorldFile();

                streamReader = File.OpenText(fileName);

                // Each read is guarded by an end-of-stream check, so a file with fewer than six
                // lines returns false and leaves worldFile null. Lines after the sixth are
                // ignored.
                if (streamReader.EndOfStream)
                {
                    return false;
                }

                line = streamReader.ReadLine();
                // The file stores the six values in the order A, D, B, E, C, F, which is why the
                // fields are filled out of alphabetical order. This matches the write order in
                // TryWriteFile: A is scaleX, D is skewY, B is skewX, E is scaleY, C is shiftX and
                // F is shiftY.
                record.a = Convert.ToDouble(line, CultureInfo.InvariantCulture);

                if (streamReader.EndOfStream)
                {
                    return false;
                }

                line = streamReader.ReadLine();
                record.d = Convert.ToDouble(line, CultureInfo.InvariantCulture);

                if (streamReader.EndOfStream)
                {
                    return false;
                }

                line = streamReader.ReadLine();
                record.b = Convert.ToDouble(line, CultureInfo.InvariantCulture);

                if (streamReader.EndOfStream)
                {
                    return false;
                }

                line = streamReader.ReadLine();
                record.e = Convert.ToDouble(line, CultureInfo.InvariantCulture);

                if (streamReader.EndOfStream)
                {
                    return false;
                }

                line = streamReader.ReadLine();
                record.c = Convert.ToDouble(line, CultureInfo.InvariantCulture);

                if (streamReader.EndOfStream)
                {
                    return false;
                }

                line = streamReader.ReadLine();
                record.f = Convert.ToDouble(line, CultureInfo.InvariantCulture);

                // The out parameter is set only after all six values have parsed, so callers never
                // see a partly filled record.
                worldFile = record;
            }
            catch (Exception exception)
            {
                Logger.Error(exception.Message);

                return false;
            }
            finally
            {
                // This runs on the early false returns as well as on exceptions, so the file
                // handle is always released.
                streamReader?.Dispose();
            }

            return true;
        }

        /// <summary>
        ///     Tries to write a world file.
        /// </summary>
        /// <param name="fileName">
        ///     The file name.
        /// </param>
        /// <param name="shiftX">
        ///     The shift X.
        /// </param>
        /// <param name="shiftY">
        ///     The shift Y.
        /// </param>
        /// <param name="skewX">
        ///     The skew X.
        /// </param>
        /// <param name="skewY">
        ///     The skew Y.
        /// </param>
        /// <param name="scaleX">
        ///     The scale X.
        /// </param>
        /// <param name="scaleY">
        ///     The scale Y.
        /// </param>
        /// <returns>
        ///     The result of writing the world file.
        /// </returns>
        public static bool TryWriteFile(
            String fileName,
            Double shiftX,
            Double shiftY,
            Double skewX,
            Double skewY,
            Double scaleX,
            Double scaleY)
        {
            try
            {
                // The line order here must stay the reverse mapping of TryReadFile's field order,
                // or a written file will read back with its values swapped.
                File.WriteAllLines(
                    fileName,
                    new[]
                    {
                        scaleX.ToString("F12", CultureInfo.InvariantCulture),
                        skewY.ToString("F12", CultureInfo.InvariantCulture),
                        skewX.ToString("F12", CultureInfo.InvariantCulture),
                        scaleY.ToString("F12", CultureInfo.InvariantCulture),
                        shiftX.ToString("F12", CultureInfo.InvariantCulture),
                        shiftY.ToString("F12", CultureInfo.InvariantCulture),
                    });
            }
            catch (Exception exception)
            {
                Logger.Error(exception.Message);

                return false;
            }

            return true;
        }
    }
}
