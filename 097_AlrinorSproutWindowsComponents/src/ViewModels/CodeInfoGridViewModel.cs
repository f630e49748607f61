using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Base class for view models that are rendered in grids and present code information data in certain columns.
    /// </summary>
    public abstract class CodeInfoGridViewModel : DomainItemViewModel
    {
        private string attributes;
        private string code;
        private CodeInfo codeInfo;
        private IEnumerable<ICodeInstance> codeInstances;
        private CodeKind featureCodeKind;

        protected CodeInfoGridViewModel(DomainItemViewModelContext context, IDomainObject domainObject)
            : base(context, domainObject)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeInfoGridViewModel"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="domainObject">The domain object.</param>
        /// <param name="dateTime">The date/time.</param>
        protected CodeInfoGridViewModel(DomainItemViewModelContext context, IDomainObject domainObject, DateTime dateTime)
            : base(context, domainObject, dateTime)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeInfoGridViewModel"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="domainObject">The domain object.</param>
        /// <param name="representation">The representation.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="datetime">The time stamp.</param>
        protected CodeInfoGridViewModel(
            DomainItemViewModelContext context,
            IDomainObject domainObject,
            EntityRepresentation representation, 
            string toolTip,
            DateTime datetime)
            : base(context, domainObject, representation, toolTip, datetime)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeInfoGridViewModel"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="domainObject">The domain object.</param>
        /// <param name="name">The name.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="imageKey">The image key.</param>
        /// <param name="dateTime">The time stamp.</param>
        protected CodeInfoGridViewModel(DomainItemViewModelContext context, IDomainObject domainObject, string name, string toolTip, string imageKey, DateTime dateTime)
            : base(context, domainObject, name, toolTip, imageKey, dateTime)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeInfoGridViewModel"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="domainObject">The domain object.</param>
        /// <param name="label">The label.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="imageKey">The image key.</param>
        protected CodeInfoGridViewModel(DomainItemViewModelContext context, IDomainObject domainObject, string label, string toolTip, string imageKey)
            : base(context, domainObject, label, toolTip, imageKey)
        { }

        /// <summary>
        /// Gets the attributes as readable string.
        /// </summary>
        /// <value>The attributes.</value>
        public string Attributes
        {
            // The summary is cached after the first read, and an empty string also counts as
            // cached, so it is only recomputed after SetData clears the field; changing
            // CodeInstances alone does not refresh it.
            get { return attributes ?? (attributes = GetCodeInstanceAttributes()); }
        }

        /// <summary>
        /// Gets the code as readable name.
        /// </summary>
        /// <value>The code.</value>
        public string Code
        {
            get { return code ?? (code = GetCode()); }
        }

        /// <summary>
        /// Gets the code description.
        /// </summary>
        /// <value>The code description.</value>
        public string CodeDescription
        {
            get
            {
                return CodeInfo?.Code?.Description ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets the name of the code group.
        /// </summary>
        /// <value>The name of the code group.</value>
        public string CodeGroup
        {
            get
            {
                // Falls back to the group exposed by the first code instance's metadata provider
                // when no code info was found; yields an empty string when neither gives a name.
                return CodeInfo?.CodeGroup?.Name ?? (CodeInstances?.FirstOrDefault() as ICodeGroup)?.Name ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets the quick code.
        /// </summary>
        /// <value>The quick code.</value>
        public string QuickCode
        {
            get
            {
                // Unlike the other columns, this returns null rather than an empty string when no
                // code info or no ICode is available.
                var codeInfo = CodeInfo;
                if (codeInfo != null)
                {
                    var quickCode = (codeInfo?.Code as ICode)?.QuickCode;
                    return quickCode;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the code instances associated with the view model.
        /// </summary>
        protected IEnumerable<ICodeInstance> CodeInstances
        {
            get { return codeInstances; }
            set { codeInstances = value; }
        }

        /// <summary>
        /// Gets or sets the kind of the feature code.
        /// </summary>
        /// <value>The kind of the feature code.</value>
        protected CodeKind FeatureCodeKind
        {
            get { return featureCodeKind; }
            set { featureCodeKind = value; }
        }

        private CodeInfo CodeInfo
        {
            // Lookup runs only while a domain object is set. When no instance yields a code info,
            // the null result is not cached, so every later read repeats the lookup over all code
            // instances.
            get { return codeInfo ?? (DomainObject == null ? null : (codeInfo = GetCodeInfos().FirstOrDefault())); }
        }

        /// <summary>
        /// Returns the name of the code of the associated code info, otherwise the code id of the first code instance.
        /// </summary>
        /// <returns>The code as string representation.</returns>
        public string GetCode()
        {
            // The code name of the resolved code info wins; only without one is the raw code id of
            // the first instance shown, and an empty string when there are no instances.
            if (CodeInfo?.Code != null)
            {
                return CodeInfo.Code.Name;
            }

            var codeInstance = CodeInstances?.FirstOrDefault();
            return codeInstance != null ? (string) codeInstance.CodeId : string.Empty;
        }

        /// <summary>
        /// Called when [replace domain object].
        /// </summary>
        /// <param name="oldObject">The old object.</param>
        /// <param name="newObject">The new object.</param>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // Caches are cleared before the change notification and the base call, so handlers
            // reading the code properties see values of the new object.
            SetData(newObject);
            NotifyOfPropertyChange(nameof(DomainObject));
            base.OnReplaceDomainObject(oldObject, newObject);
        }

        /// <summary>
        /// Sets the domain object changed data.
        /// </summary>
        /// <param name="domainObject">The domain object.</param>
        protected virtual void SetData(IDomainObject domainObject)
        {
            // Every cached value is cleared here so the next read of Code, Attributes or CodeInfo
            // looks the data up again for the new object; a field left out would keep showing data
            // of the old object.
            codeInfo = null;
            // The kind is reset to Feature on every replacement, so a derived class that needs
            // another kind must set it again after calling this method.
            FeatureCodeKind = CodeKind.Feature;
            code = null;
            CodeInstances = null;
            attributes = null;
        }

        /// <summary>
        /// Takes the code data of a technical point: the planar codes of its abstract point.
        /// </summary>
        protected void SetCodeData(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint == null)
            {
                return;
            }

            FeatureCodeKind = CodeKind.Planar;
            if (technicalPoint.AbstractPoint != null)
            {
                CodeInstances = technicalPoint.AbstractPoint.CodeInstances;
            }
        }

        private IEnumerable<CodeInfo> GetCodeInfos()
        {
            if (CodeInstances != null)
            {
                foreach (var codeInstance in CodeInstances)
                {
                    // The lookup depends on FeatureCodeKind, so changing the kind after CodeInfo
                    // has been cached has no effect until SetData clears the cache.
                    CodeViewModelProvider.Instance.TryGetCodeInfo(codeInstance, this.FeatureCodeKind, out var codeInfo);
                    if (codeInfo != null)
                    {
                        yield return codeInfo;
                    }
                }
            }
        }

        private string GetCodeInstanceAttributes()
        {
            // The summary is built from the first code instance only, and CodeInfo?.Code may be
            // passed as null when no code info was resolved.
            return CodeInstances?.FirstOrDefault()?.GetCodeAttributeSummary(CodeInfo?.Code) ?? string.Empty;
        }
    }
}
