namespace Alrinor.Sprout.Data.Elmenex.Base
{
    /// <summary>
    /// Solution type.
    /// </summary>
    internal enum SolutionType
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0, 

        /// <summary>
        /// Differential code position.
        /// </summary>
        DifferentialCodePos = 1, 

        /// <summary>
        /// Differential phase position.
        /// </summary>
        DifferentialPhasePos = 2, 

        /// <summary>
        /// Non differential position.
        /// </summary>
        NonDifferentialPos = 3, 

        /// <summary>
        /// Float position.
        /// </summary>
        FloatPos = 4, 

        /// <summary>
        /// X RTK differential phase position.
        /// </summary>
        xRtkDifferentialPhasePos = 5, 

        /// <summary>
        /// PPP converging.
        /// </summary>
        PppConverging = 6, 

        /// <summary>
        /// PPP converged.
        /// </summary>
        PppConverged = 7, 

        /// <summary>
        /// PPP converging based on prediction.
        /// </summary>
        PppConvergingBasedOnPrediction = 249, 

        /// <summary>
        /// PPP converged based on prediction.
        /// </summary>
        PppConvergedBasedOnPrediction = 250, 

        /// <summary>
        /// Float position based on prediction.
        /// </summary>
        FloatPosBasedOnPrediction = 251, 

        /// <summary>
        /// X RTK differential phase position based on prediction.
        /// </summary>
        xRtkDifferentialPhasePosBasedOnPrediction = 252, 

        /// <summary>
        /// Differential code position based on prediction.
        /// </summary>
        DifferentialCodePosBasedOnPrediction = 253, 

        /// <summary>
        /// Differential phase position based on prediction.
        /// </summary>
        DifferentialPhasePosBasedOnPrediction = 254, 

        /// <summary>
        /// Non differential position based on prediction.
        /// </summary>
        NonDifferentialPosBasedOnPrediction = 0xff
    }
}
