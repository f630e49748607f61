/*
 * Exposes to COM a factory that creates the fitting and finding objects, each bound to the project
 * passed in. The constructor validates a license through the standard LicenseManager, so no
 * factory method is reached on an unlicensed instance. The LicenseModuleName and GetName overrides
 * supply the module identifiers that the licensing and base factory code ask for. The two named
 * creators route a string to the typed creators by exact, case-sensitive comparison.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Interface;
using System.ComponentModel;
using SelviZa.Licensing;

namespace SelviZa.CloudWorx.CoClass
{
    /// <summary>
    /// Implementation of <see cref="ICwFittingFactory"/>
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    [ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [ComDefaultInterface(typeof (ICwFittingFactory))]
    [LicenseProvider(typeof(AuthorizationComponent))]
    public class CwFittingFactory : CwFactory, ICwFittingFactory, IModuleLicensing
    {
        /// <summary>
        /// Name of the module as it would be found in ModuleString property of <see cref="CmLicensing"/>
        /// </summary>
        public const string ClassName = "Fitting";

        #region IModuleLicensing Members

        public string LicenseModuleName
        {
            get { return "CWFIT"; }
        }
        #endregion

        #region Overrides of CwFactory

        protected override string GetName()
        {
            return ClassName;
        }

    	#endregion
    
        public CwFittingFactory()
        {
            // The static license context is replaced before validating, so the check below runs
            // against LicenseUtilities.License. Because the property is static, the new context
            // also applies to every later LicenseManager call in the process, not only to this
            // object.
            LicenseManager.CurrentContext = LicenseUtilities.License;
            // Validate throws LicenseException when no valid license is granted, so construction
            // fails rather than yielding an unlicensed factory. The returned License is disposed
            // at once because only the check itself is needed.
            using (LicenseManager.Validate(GetType(), this))
            {
            }
        }

        /// <summary>
        /// Each creator casts the project to CwProject, so any other ICwProject implementation
        /// throws InvalidCastException. CreateFittingTools is the only creator that passes the
        /// interface on without the cast.
        /// </summary>
        public ICwFitFromPoints CreateFitPlane(ICwProject project)
        {
            return new CwFitPlane((CwProject)project);
        }

        public ICwFitFromPoints CreateFitCylinder(ICwProject project)
        {
            return new CwFitCylinder((CwProject)project);
        }

        public ICwFitPatch CreateFitPatch(ICwProject project)
        {
            return new CwFitPatch((CwProject)project);
        }

        public ICwFitPolyline CreateFitPolyline(ICwProject project)
        {
            return new CwFitPolyline((CwProject)project);
        }

        public ICwFindFromSeed CreateFindPlane(ICwProject project)
        {
            return new CwFindPlane((CwProject)project);
        }

        public ICwFindFromSeed CreateFindCylinder(ICwProject project)
        {
            return new CwFindCylinder((CwProject)project);
        }

        public ICwFindPatch CreateFindPatch(ICwProject project)
        {
            return new CwFindPatch((CwProject)project);
        }

        public ICwFindFlange CreateFindFlange(ICwProject project)
        {
            return new CwFindFlange((CwProject)project);
        }

        public ICwFittingTools CreateFittingTools(ICwProject project)
        {
            return new CwFittingTools(project);
        }

        public ICwFindSteel CreateFindSteel(ICwProject project)
        {
            return new CwFindSteel((CwProject)project);
        }

        public ICwFitSteel CreateFitSteel(ICwProject project)
        {
            return new CwFitSteel((CwProject)project);
        }

        /// <summary>
        /// Resolves a fitter from its name, accepting the bare name or, for patch, polyline and
        /// steel, also the interface name. For example, "ICwFitSteel" and "FitSteel" both reach
        /// CreateFitSteel, while "ICwFitPlane" is rejected. A null or unmatched name falls through
        /// every test to the ArgumentException.
        /// </summary>
        public ICwFitFromPoints CreateNamedFitter(ICwProject project, string name)
        {
            if (string.Compare(name, "FitPlane") == 0)
                return CreateFitPlane(project);
            if (string.Compare(name, "FitCylinder") == 0)
                return CreateFitCylinder(project);
            if (string.Compare(name, "FitPatch") == 0 || string.Compare(name, "ICwFitPatch") == 0)
                return CreateFitPatch(project);
            if (string.Compare(name, "FitPolyline") == 0 || string.Compare(name, "ICwFitPolyline") == 0)
                return CreateFitPolyline(project);
            if (string.Compare(name, "FitSteel") == 0 || string.Compare(name, "ICwFitSteel") == 0)
                return CreateFitSteel(project);
            throw new System.ArgumentException("Unsupported name", "p_name");
        }

        /// <summary>
        /// Uses the same dispatch as CreateNamedFitter, but for finders. FindPlane and FindCylinder
        /// match only their bare names, while patch, flange and steel also accept their ICw
        /// interface names.
        /// </summary>
        public ICwFindFromSeed CreateNamedFinder(ICwProject project, string name)
        {
            if (string.Compare(name, "FindPlane") == 0)
                return CreateFindPlane(project);
            if (string.Compare(name, "FindCylinder") == 0)
                return CreateFindCylinder(project);
            if (string.Compare(name, "FindPatch") == 0 || string.Compare(name, "ICwFindPatch") == 0)
                return CreateFindPatch(project);
            if (string.Compare(name, "FindFlange") == 0 || string.Compare(name, "ICwFindFlange") == 0)
                return CreateFindFlange(project);
            if (string.Compare(name, "FindSteel") == 0 || string.Compare(name, "ICwFindSteel") == 0)
                return CreateFindSteel(project);
            throw new System.ArgumentException("Unsupported name", "p_name");
        }
    }
}
