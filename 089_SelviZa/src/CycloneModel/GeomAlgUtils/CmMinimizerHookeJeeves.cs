/*
 * Minimizes a multivariate function, supplied as a CmMultiVariateFunctor, by pattern search
 * without derivatives. Minimize alternates exploratory sweeps with pattern moves: in a sweep, the
 * nested CmOptValue tries each parameter up and down by its step and keeps any lower value, and a
 * pattern move extrapolates along the last successful direction. When a sweep does not improve
 * enough, every step shrinks by the reduction factor. The search ends once all steps fall below
 * their final sizes or the iteration limit, counted in sweeps, is reached. Setters replace
 * out-of-range values with the defaults.
 */
using System.Collections.Generic;
using System;

namespace SelviZa.CycloneModel.GeomAlgUtils
{
    /// <summary>
    /// A direct search method of unconstrained optimization is the Hooke and Jeeves algorithm.
    /// It is a sequence of exploratory moves about a base point which are followed by a pattern move.
    /// </summary>
    internal class CmMinimizerHookeJeeves
    {
        /// <summary>
        /// Default initial step size
        /// </summary>
        private const double HjDefaultInitialStepSize = 0.5;
        /// <summary>
        /// Terminating step size
        /// </summary>
        private const double HjDefaultFinalStepSize = 0.00001;
        /// <summary>
        /// Default step reduction factor
        /// </summary>
        private const double HjDefaultStepReductionFactor = 0.2;
        /// <summary>
        /// Required reduction of the function value
        /// </summary>
        private const double HjDefaultSignificantReduction = 0.000000001;
        /// <summary>
        /// Maximum number of iterations
        /// </summary>
        private const int HjDefaultIterationLimit = 1000;

        private CmMultiVariateFunctor mrFunctor;
        /// <summary>
        /// A one-entry list applies the same step to every parameter.
        /// </summary>
        private List<double> mInitialStepSize = new List<double>();
        private List<double> mFinalStepSize = new List<double>();
        /// <summary>
        /// Working step sizes for the current Minimize call, copied from mInitialStepSize and
        /// shrunk after each failed sweep.
        /// </summary>
        private List<double> mStepSize = new List<double>();
        private double mStepReductionFactor;
        private double mSignificantReduction;
        /// <summary>
        /// Counts exploratory sweeps; CheckAround adds one per call.
        /// </summary>
        private int mIterationCount;
        private int mIterationLimit;

        public CmMinimizerHookeJeeves(CmMultiVariateFunctor rF) {
            mrFunctor = rF;
            mStepReductionFactor = HjDefaultStepReductionFactor;
            mSignificantReduction = HjDefaultSignificantReduction;
            mIterationCount = 0;
            mIterationLimit = HjDefaultIterationLimit;
            SetInitialStepSize(HjDefaultInitialStepSize);
            SetFinalStepSize(HjDefaultFinalStepSize);
        }

        public List<double> GetInitialStepSize() {
            // Returns a copy, so changes to it do not reach the minimizer.
            return new List<double>(mInitialStepSize);
        }

        public void SetInitialStepSize(List<double> step) {
            mInitialStepSize = new List<double>(step);
        }

        public void SetInitialStepSize(double step) {
            mInitialStepSize.Clear();
            mInitialStepSize.Add(step > 0 ? step : HjDefaultInitialStepSize);
        }

        public List<double> GetFinalStepSize() {
            return mStepSize;
        }
        
        /// <summary>
        /// Stores the caller's list itself, not a copy.
        /// </summary>
        public void SetFinalStepSize(List<double> step) {
            mFinalStepSize = step;
        }
        
        /// <summary>
        /// Non-positive values fall back to HjDefaultFinalStepSize.
        /// </summary>
        public void SetFinalStepSize(double step) {
            mFinalStepSize.Clear();
            mFinalStepSize.Add(step > 0 ? step : HjDefaultFinalStepSize);
        }

        public double GetStepReductionFactor() {
            return mStepReductionFactor;
        }

        public void SetStepReductionFactor(double val) {
            // Only values strictly between 0 and 1 are accepted, so steps always shrink; for
            // example 0.2 turns a step of 0.5 into 0.1.
            mStepReductionFactor = (val > 0.0 && val < 1.0) ? val : HjDefaultStepReductionFactor;
        }

        public double GetSignificantReduction() {
            return mSignificantReduction;
        }

        public void SetSignificantReduction(double val) {
            mSignificantReduction = val > 0.0 ? val : HjDefaultSignificantReduction;
        }

        public int GetIterationCount() {
            return mIterationCount;
        }

        public void IncrementIterationCount() {
            ++mIterationCount;
        }

        public void SetIterationLimit(int n) {
            mIterationLimit = n > 0 ? n : HjDefaultIterationLimit;
        }

        public int GetIterationLimit() {
            return mIterationLimit;
        }

        public double ApplyFunctor(List<double> rX) {
            return mrFunctor.Eval(rX);
        }

        /// <summary>
        /// Returns 0 when every step has fallen below its final size and -1 when the iteration
        /// limit is reached first. rX is the base point and shares rParams, so the best point found
        /// is written into the caller's list; x is the exploration point and works on a copy.
        /// </summary>
        public int Minimize(List<double> rParams) {
            // home in on this point
            // on failure we go back to the previous point
            // we then reduce the step size.

            double initialValue = ApplyFunctor(rParams);
            int numParams = rParams.Count;
            List<double> newParams = new List<double>(rParams);

            CmOptValue rX = new CmOptValue(rParams, initialValue, this);
            CmOptValue x = new CmOptValue(newParams, initialValue, this);

            mStepSize = new List<double>(mInitialStepSize);
            mIterationCount = 0;

            while (mIterationCount < mIterationLimit) {

                // Test Improvement
                if (x.CheckAround(mStepSize) < rX.mFuncVal - mSignificantReduction) {

                    // Perform Pattern Search
                    do {
                        // Update distance of pattern search
                        for (int i = 0; i < numParams; ++i) {
                            // Pattern move: the base takes the explored point and x jumps the same
                            // distance again, to x + (x - oldBase); for example base 1.0 and
                            // explored point 1.5 give base 1.5 and next trial point 2.0.
                            double oldr = rX.mrX[i];
                            rX.mrX[i] = x.mrX[i];
                            x.mrX[i] += x.mrX[i] - oldr;
                        }

                        // The base value becomes the explored value, and x is evaluated again at
                        // the extrapolated point before the next sweep around it.
                        rX.mFuncVal = x.mFuncVal;
                        x.mFuncVal = ApplyFunctor(x.mrX);
                        
                        // Check if next guess is good enough to iterate
                    } while (mIterationCount < mIterationLimit && x.CheckAround(mStepSize) < rX.mFuncVal - mSignificantReduction);
                    
                    // When the pattern stops paying off, x returns to the last base point, so the
                    // next sweep starts from the best accepted point.
                    for (int i = 0; i < numParams; ++i)
                        x.mrX[i] = rX.mrX[i];
                    x.mFuncVal = rX.mFuncVal;

                } else {
                    // i counts the parameters whose step is now below its final size.
                    int i = 0;
                    if (mFinalStepSize.Count == 1) {
                        // Adjust array to match param size.
                        double stepsize = mFinalStepSize[0];
                        // A single final step is expanded once into one entry per working step.
                        mFinalStepSize = new List<double>(mStepSize.Count);
                        for (int j = 0; j < mStepSize.Count; j++) {
                            mFinalStepSize.Add(stepsize);
                        }
                    }
                    // Example with the defaults: a step of 0.5 shrinks by 0.2 per failed sweep and
                    // first falls below 1e-5 after seven reductions, at 6.4e-6.
                    for (int j = 0; j < mStepSize.Count; j++) {
                        mStepSize[j] *= mStepReductionFactor;
                        if (mStepSize[j] < mFinalStepSize[j]) ++i;
                    }
                    if (i == mStepSize.Count)
                        return 0;
                }
            }
            return -1;
        }

        class CmOptValue
        {
            public CmOptValue(List<double> rX, double funcVal, CmMinimizerHookeJeeves rMhj) {
                mrX = rX;
                mFuncVal = funcVal;
                mrMhj = rMhj;
            }
            
            /// <summary>
            /// Exploratory sweep: for each parameter it tries +step, then -step, keeps the first
            /// move that lowers the current value and otherwise restores the coordinate. Accepted
            /// moves update mFuncVal at once, so later parameters are compared against the improved
            /// value. A one-entry step list is expanded to all parameters. A sweep uses at most two
            /// evaluations per parameter and returns the value reached.
            /// </summary>
            public double CheckAround(List<double> paramStep) {
                List<double> step = paramStep;
                int numParams = mrX.Count;
                if (step.Count == 1) {
                    double val = step[0];
                    step = new List<double>(numParams);
                    for (int i = 0; i < numParams; i++) step.Add(val);
                }

                for (int i = 0; i < numParams; i++) {
                    double tmp = mrX[i];
                    mrX[i] = tmp + step[i];

                    // Check Positive
                    double val = mrMhj.ApplyFunctor(mrX);
                    if (val < mFuncVal) {
                        mFuncVal = val;
                        continue;
                    }

                    // Otherwise Check Negative
                    mrX[i] = tmp - step[i];

                    val = mrMhj.ApplyFunctor(mrX);
                    if (val < mFuncVal) {
                        mFuncVal = val;
                        continue;
                    }

                    // Otherwise revert evaluation point
                    mrX[i] = tmp;
                }

                // Each sweep counts toward the limit that Minimize checks.
                mrMhj.IncrementIterationCount();
                return mFuncVal;
            }

            public List<double> mrX;
            public double mFuncVal;
            public CmMinimizerHookeJeeves mrMhj;
        }
    }
}
