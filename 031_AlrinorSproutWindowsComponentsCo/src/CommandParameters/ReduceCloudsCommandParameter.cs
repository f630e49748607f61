/*
 * Carries a display-only flag, a reduction factor and a reduce-scan method kind for a cloud
 * reduction command. The method-kind constructor fixes the factor at 100 and display-only at
 * false. The other constructor takes both values but leaves the method kind at its enum default.
 */
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Scanning;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
	public class ReduceCloudsCommandParameter : BaseCommandParameters
	{
	    private readonly bool displayOnly;
        private readonly int reductionFactor;
        private readonly ReduceScanMethodKind reduceScanMethod;

		public ReduceCloudsCommandParameter(IDocumentContext documentContext, ReduceScanMethodKind reduceScanMethod) : base(documentContext)
		{
			this.displayOnly = false;
			this.reductionFactor = 100;
            this.reduceScanMethod = reduceScanMethod;
		}

		public ReduceCloudsCommandParameter(IDocumentContext documentContext, int reductionFactor, bool displayOnly) : base(documentContext)
		{
			this.displayOnly = displayOnly;
			this.reductionFactor = reductionFactor;
		}

		public bool DisplayOnly
		{
			get
			{
				return this.displayOnly;
			}
		}

		public int ReductionFactor
		{
			get
			{
				return this.reductionFactor;
			}
		}

        public ReduceScanMethodKind ReduceScanMethod
        {
            get
            {
                return this.reduceScanMethod;
            }
        }
	}
}
