/*
 * Copies company rows into new Company objects that carry only the Id, Name and Number fields. The
 * copy is kept both as a query expression and as a compiled delegate.
 */
namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    using System;
    using System.Linq.Expressions;
    using BusinessCenter.Core.Model;

    internal static class CompaniesExtensions
    {
        /// <summary>
        /// Converts a <see cref="Company"/> into a <see cref="Company"/>.
        /// </summary>
        internal static Expression<Func<Company, Company>> ToModelExpr { get; } = x => new Company()
        {
            Id = x.Id,
            Name = x.Name,
            Number = x.Number,
        };

        /// <summary>
        /// Compiled once when the type initializes and reused by every ToModel call.
        /// </summary>
        private static readonly Func<Company, Company> ToModelFunc = ToModelExpr.Compile();

        /// <summary>
        /// Returns null for a null input. Otherwise it returns a fresh Company with only the three
        /// copied fields set.
        /// </summary>
        internal static Company ToModel(this Company x) => x == null ? null : ToModelFunc(x);
    }
}
