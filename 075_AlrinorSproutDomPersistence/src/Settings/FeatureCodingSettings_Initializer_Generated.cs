using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    public partial class FeatureCodingSettings
    {
        //
        // constructors and initializers
        //
        public FeatureCodingSettings() : base()
        {
        }
    }
}
