/*
 * Single shared factory that picks a value evaluator by trust level, reached through Instance
 * because the constructor is private.
 */
using Telerik.Reporting.Common;

namespace Telerik.Reporting.Expressions
{
	internal class ValueEvaluatorFactory : IValueEvaluatorFactory
	{
		private ValueEvaluatorFactory()
		{
		}

        public IValueEvaluator CreateValueProvider(TrustLevel trustLevel, string propertyName)
		{
            // Only Medium yields the medium-trust evaluator; Unspecified, High and any other value
            // fall back to full trust.
            switch (trustLevel)
            {
                case TrustLevel.Unspecified:
                case TrustLevel.High:
                    return new FullTrustValueEvaluator(propertyName);
                case TrustLevel.Medium:
                    return new MediumTrustValueEvaluator(propertyName);
                default:
                    return new FullTrustValueEvaluator(propertyName);
            }
		}


        public static ValueEvaluatorFactory Instance = new ValueEvaluatorFactory();
	}
}
