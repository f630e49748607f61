/*
 * A DomainItemViewModelContext that also carries a ValidationContext, which it exposes through the
 * ValidationContext property as part of IValidationAggregator.
 */
namespace Alrinor.Sprout.Windows.Components
{
    using System;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.ComponentModel.Validation;

    public class ValidatingDomainItemViewModelContext : DomainItemViewModelContext, IValidationAggregator
    {
        private readonly ValidationContext validationContext;

        public ValidatingDomainItemViewModelContext(IDocumentContext documentContext, ValidationContext validationContext) : base(documentContext)
        {
            // The base constructor runs first, so it has already received documentContext when
            // this check runs. Both arguments must be non-null.
            if ( documentContext == null )
                throw new ArgumentNullException( nameof( documentContext ) );

            if ( validationContext == null )
                throw new ArgumentNullException( nameof( validationContext ) );

            this.validationContext = validationContext;
        }

        public ValidationContext ValidationContext
        {
            get { return this.validationContext; }
        }
    }
}
