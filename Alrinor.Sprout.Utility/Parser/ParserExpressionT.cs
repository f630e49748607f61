namespace Alrinor.Sprout.Utility.Parser
{
    /// <summary>
    /// A placeholder whose value is taken from an argument of type <typeparamref name="T"/>.
    /// </summary>
    public abstract class ParserExpression<T> : ParserExpression
    {
        /// <summary>Returns <paramref name="value"/> with this placeholder replaced by its value for <paramref name="argument"/>.</summary>
        public abstract string Parse(string value, T argument);
    }
}
