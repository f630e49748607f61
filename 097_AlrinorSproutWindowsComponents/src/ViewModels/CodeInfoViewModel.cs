using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// A view model describing a code and its code group.
    /// </summary>
    public sealed class CodeInfoViewModel
    {
        #region Public Fields

        /// <summary>
        /// Represents an empty code.
        /// </summary>
        public static readonly CodeInfoViewModel NoCode = new CodeInfoViewModel(Alrinor.Sprout.Windows.Components.Properties.Resources.NoCode);
        #endregion Public Fields

        #region Private Fields

        private readonly IDomainItemViewModel _code;
        private IDomainItemViewModel _codeGroup;
        private readonly CodeInfo _codeInfo;
        private readonly string _name;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeInfoViewModel"/> class.
        /// </summary>
        /// <param name="context">Object that keeps track of view models already created for the domain objects.</param>
        /// <param name="codeInfo">Code and code group to create the view model for.</param>
        public CodeInfoViewModel(DomainItemViewModelContext context, CodeInfo codeInfo)
        {
            if (codeInfo == null)
                throw new System.ArgumentNullException(Alrinor.Sprout.Windows.Components.Properties.Resources.CodeInfoViewModel_CodeInfoViewModel_codeInfo_cannot_be_null);

            // The code wrapper is created even when the code is null, so HasCode is true for every
            // instance built from CodeInfo.
            _code = new DomainItemViewModel(context, (Alrinor.Sprout.Model.IDomainObject)codeInfo.Code);
            CodeGroup = new DomainItemViewModel(context, (Alrinor.Sprout.Model.IDomainObject)codeInfo.CodeGroup);
			// The name is read before the null check on the code is needed elsewhere; a null code
			// gives a null name, which ToString then returns.
			_name = codeInfo.Code?.Name;
            _codeInfo = codeInfo;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeInfoViewModel"/> class.
        /// </summary>
        public CodeInfoViewModel(string name)
        {
            // This constructor leaves Code null, so HasCode is false and the static helpers treat
            // the instance as having no code.
            _name = name;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Gets code.
        /// </summary>
        public IDomainItemViewModel Code => _code;

        /// <summary>
        /// Gets code group.
        /// </summary>
        public IDomainItemViewModel CodeGroup
        {
            get => _codeGroup;

            private set
            {
                _codeGroup = value;
            }
        }

        /// <summary>
        /// Gets code info.
        /// </summary>
        public CodeInfo CodeInfo => _codeInfo;

        /// <summary>
        /// Gets a value indicating whether a code has been set.
        /// </summary>
        public bool HasCode => Code != null;

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name => _name;

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Checks whether the given code container has a valid code set.
        /// </summary>
        /// <param name="codeContainer">Container to check for valid code.</param>
        /// <returns>true - when the code of the container is valid, otherwise false.</returns>
        public static bool IsCodeValid(ICodeContainer codeContainer)
        {
            // A missing container, a selection that is not this type, an empty code or a missing
            // instance all count as valid, so validation only fails when there is a real code and
            // instance to compare.
            if (codeContainer == null)
                return true;

            CodeInfoViewModel codeInfoViewModel = codeContainer.SelectedCode as CodeInfoViewModel;

            if (codeInfoViewModel == null)
                return true;

            if (!codeInfoViewModel.HasCode)
                return true;

            if (codeContainer.CodeInstance == null)
                return true;

            return CodeInstance.AreAttributesValid(codeInfoViewModel.Code.DomainObject as ICode, codeContainer.CodeInstance);
        }

        /// <summary>
        /// Update the code of the given code container.
        /// </summary>
        /// <param name="codeContainer">Container to update code for.</param>
        /// <param name="looseCodes">Loose attributes retrieved from the code instance before updating. Used to repopulate loose attributes.</param>
        public static void UpdateCode(ICodeContainer codeContainer, IDictionary<string, object> looseCodes)
        {
            CodeInfoViewModel selectedCode = codeContainer?.SelectedCode as CodeInfoViewModel;
            List<ICodeInstance> codeInstanceContainer = codeContainer?.CodeInstanceContainer;

            // An empty or null instance list is left untouched, so a container with no instance
            // never gets one created here.
            if (codeInstanceContainer?.FirstOrDefault() is ICodeInstance codeInstance)
            {
                if (selectedCode == null || selectedCode == CodeInfoViewModel.NoCode)
                {
                    // Choosing no code drops every stored instance rather than clearing the first
                    // one's code.
                    codeContainer.CodeInstanceContainer = null;
                }
                else
                {
                    // Only the first instance is updated; any further instances in the list keep
                    // their old code.
                    codeInstance.CodeId = selectedCode.Name;
                    // The name-only constructor leaves CodeInfo null, so such a selection changes
                    // the code id but never prunes attributes.
                    if (selectedCode.CodeInfo?.Code != null)
                        CodeInstance.PruneAttributes(selectedCode.Code.DomainObject as ICode, codeInstance, looseCodes);
                }
            }
        }

        /// <summary>
        /// Returns an error message of the code attributes are invalid.
        /// </summary>
        /// <param name="codeContainer">Container to check for valid code and attributes.</param>
        /// <returns>Error message when code attributes are invalid; otherwise null.</returns>
        public static string ValidateCode(ICodeContainer codeContainer)
        {
            // The message comes from the same checks as IsCodeValid, so each case treated as valid
            // there gives null here.
            if (IsCodeValid(codeContainer))
                return null;

            return Alrinor.Sprout.Windows.Components.Properties.Resources.CodeInfoViewModel_ValidateCode_Code_attributes_are_not_valid;
        }

        /// <summary>
        /// Refreshes the code attribute summary label with the value format - code + number of attributes.
        /// </summary>
        /// <param name="codeContainer">Container containing code and code instance.</param>
        public static void RefreshCodeAttributeSummary(ICodeContainer codeContainer)
        {
            CodeInfoViewModel selectedCode = codeContainer?.SelectedCode as CodeInfoViewModel;

            // NoCode is compared by reference, so another instance built from the same name is not
            // treated as NoCode here.
            if (selectedCode == null || selectedCode == NoCode)
            {
                // A null container also reaches this branch through the null-conditional above,
                // and the assignment then throws.
                codeContainer.CodeAttributeSummary = UnitAwareBaseControl.NaNText;
                return;
            }

            // A missing instance sets the summary to null instead of the NaN text used when no
            // code is chosen.
            codeContainer.CodeAttributeSummary = codeContainer.CodeInstance?.GetCodeAttributeSummary(selectedCode?.CodeInfo?.Code as ICode);
        }

        /// <summary>
        /// Gets a dictionary containing key/value pair that should populate the loose attribute.
        /// </summary>
        /// <param name="codeInstance">Instance containing the code and attribute.</param>
        /// <param name="codeInfo">Code information containing the code.</param>
        /// <returns>Dictionary containing the loose attribute key/value pair.</returns>
        public static IDictionary<string, object> GetLooseCodes(ICodeInstance codeInstance, CodeInfoViewModel codeInfo)
        {
            Dictionary<string, object> looseCodes = new Dictionary<string, object>();

            if (codeInstance?.Attributes == null)
                return looseCodes;

            // Starts from every stored attribute; those the code defines are removed below, so
            // what remains are the loose ones. For instance attributes A, B, C and code attributes
            // A, B, the result holds only C.
            looseCodes.AddRange(codeInstance.Attributes);

            // Without code info, such as for NoCode or a name-only entry, every stored attribute
            // counts as loose.
            if (codeInfo?.CodeInfo?.Code?.Attributes == null)
                return looseCodes;

            foreach (ICodeAttribute codeAttribute in codeInfo.CodeInfo.Code.Attributes)
                looseCodes.Remove(codeAttribute.Name);

            return looseCodes;
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion Public Methods
    }
}
