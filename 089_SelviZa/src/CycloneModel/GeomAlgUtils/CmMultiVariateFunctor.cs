using System.Collections.Generic;

namespace SelviZa.CycloneModel.GeomAlgUtils
{
    /// <summary>
    /// A function of several variables, as minimised by CmMinimizerHookeJeeves.
    /// </summary>
    public abstract class CmMultiVariateFunctor
    {
        public abstract double Eval(List<double> x);
    }
}
