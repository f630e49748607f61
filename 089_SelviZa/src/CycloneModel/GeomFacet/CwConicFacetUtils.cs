namespace SelviZa.CycloneModel.GeomFacet
{
    /// <summary>
    /// Provides utility methods and constants related to the conic facet geometry.
    /// </summary>
    /// <remarks>
    /// NOTE!  This is not a complete implementation and should not be exposed outside
    /// of the owning assembly.  User beware.
    /// </remarks>
    public class CwConicFacetUtils
    {
        /// <summary>
        /// The number of available values of Cos and Sin within the tables.
        /// </summary>
        public const int TrigCount = 64;

        /// <summary>
        /// The number of available values of Chord deviation and Chord tolerance within
        /// the tables.
        /// </summary>
        public const int DeviationCount = 4;

        /// <summary>
        /// Retrieve a value of Cos from the table based on the index provided.
        /// </summary>
        /// <param name="index">
        /// The index used to find the appropriate value within the trignometric table.
        /// </param>
        /// <returns>Returns the cosine of the provided index.</returns>
        public static double Cos(int index)
        {
           // The table holds 65 entries for indices 0 to 64, one more than TrigCount, so an index
           // of TrigCount returns the closing value equal to index 0; anything outside 0 to 64
           // throws IndexOutOfRangeException.
           return _CosTable[index];
        }

        /// <summary>
        /// Retrieve a value of Sin from the table based on the index provided.
        /// </summary>
        /// <param name="index">
        /// The index used to find the appropriate value within the trignometric table.
        /// </param>
        /// <returns>Returns the sine of the provided index.</returns>
        public static double Sin(int index)
        {
           // Index i matches the angle i * 2π / 64, so index 16 is a quarter turn: sine 1 here and
           // cosine 0 in the cosine table.
           return _SinTable[index];
        }

        /// <summary>
        /// Retrieve the chord deviation for the specified chord tolerance.
        /// </summary>
        /// <param name="index">
        /// The index used to find the appropriate value within the chord deviation table.
        /// </param>
        /// <returns>
        /// Returns the chord deviation at the provided index.
        /// </returns>
        public static double ChordDeviation(int index)
        {
            // The table holds 5 entries, one more than DeviationCount, so indices 0 to 4 are valid
            // and anything else throws.
            return _ChordDeviation[index];
        }

        /// <summary>
        /// Retrieve the chord tolerance for the specified chord deviation.
        /// </summary>
        /// <param name="index">
        /// The index used to find the appropriate value within the chord tolerance table.
        /// </param>
        /// <returns>
        /// Returns the chord tolerance at the provided index.
        /// </returns>
        public static double ChordTolerance(int index)
        {
            // Entries rise with the index and are paired by index with the chord deviation table;
            // both start at 0.001205 and end at 0.292893 and 0.235138 respectively.
            return _ChordTolerance[index];
        }

        /// <summary>The Cos' table.</summary>
        private static readonly double[] _CosTable =
        {
          1.0,
          0.995184726672,
          0.980785280403,
          0.956940335732,
          0.923879532511,
          0.881921264348,
          0.831469612303,
          0.773010453363,
          0.707106781187,
          0.634393284164,
          0.55557023302,
          0.471396736826,
          0.382683432365,
          0.290284677254,
          0.195090322016,
          0.09801714033,
          0,
         -0.09801714033,
         -0.195090322016,
         -0.290284677254,
         -0.382683432365,
         -0.471396736826,
         -0.55557023302,
         -0.634393284164,
         -0.707106781187,
         -0.773010453363,
         -0.831469612303,
         -0.881921264348,
         -0.923879532511,
         -0.956940335732,
         -0.980785280403,
         -0.995184726672,
         -1,
         -0.995184726672,
         -0.980785280403,
         -0.956940335732,
         -0.923879532511,
         -0.881921264348,
         -0.831469612303,
         -0.773010453363,
         -0.707106781187,
         -0.634393284164,
         -0.55557023302,
         -0.471396736826,
         -0.382683432365,
         -0.290284677254,
         -0.195090322016,
         -0.09801714033,
         -0.0,
         0.09801714033,
         0.195090322016,
         0.290284677254,
         0.382683432365,
         0.471396736826,
         0.55557023302,
         0.634393284164,
         0.707106781187,
         0.773010453363,
         0.831469612303,
         0.881921264348,
         0.923879532511,
         0.956940335732,
         0.980785280403,
         0.995184726672,
         1
        };

        /// <summary>The sin' table.</summary>
        private static readonly double[] _SinTable =
        {
        0,
        0.09801714033,
        0.195090322016,
        0.290284677254,
        0.382683432365,
        0.471396736826,
        0.55557023302,
        0.634393284164,
        0.707106781187,
        0.773010453363,
        0.831469612303,
        0.881921264348,
        0.923879532511,
        0.956940335732,
        0.980785280403,
        0.995184726672,
        1,
        0.995184726672,
        0.980785280403,
        0.956940335732,
        0.923879532511,
        0.881921264348,
        0.831469612303,
        0.773010453363,
        0.707106781187,
        0.634393284164,
        0.55557023302,
        0.471396736826,
        0.382683432365,
        0.290284677254,
        0.195090322016,
        0.09801714033,
        0,
        -0.09801714033,
        -0.195090322016,
        -0.290284677254,
        -0.382683432365,
        -0.471396736826,
        -0.55557023302,
        -0.634393284164,
        -0.707106781187,
        -0.773010453363,
        -0.831469612303,
        -0.881921264348,
        -0.923879532511,
        -0.956940335732,
        -0.980785280403,
        -0.995184726672,
        -1,
        -0.995184726672,
        -0.980785280403,
        -0.956940335732,
        -0.923879532511,
        -0.881921264348,
        -0.831469612303,
        -0.773010453363,
        -0.707106781187,
        -0.634393284164,
        -0.55557023302,
        -0.471396736826,
        -0.382683432365,
        -0.290284677254,
        -0.195090322016,
        -0.09801714033,
        0
        };

        /// <summary>Chord deviation.</summary>
        private static readonly double[] _ChordDeviation =
        {
        0.001205,
        0.004815,
        0.019215,
        0.076120,
        0.292893
        };

        /// <summary>Chord tolerance.</summary>
        private static readonly double[] _ChordTolerance =
        {
        0.001205,
        0.003912,
        0.015615,
        0.061871,
        0.235138
        };
    }
}
