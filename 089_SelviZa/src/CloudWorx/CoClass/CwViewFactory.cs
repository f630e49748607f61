/*
 * COM-visible factory that creates views and view cameras. The constructor validates a license
 * through LicenseManager, using the shared license context, and LicenseManager throws if
 * validation fails. CreateViewCameraUsingTransforms gives the new camera its matrices first and
 * then its viewport size.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.CoClass;

using SelviZa.Licensing;

namespace SelviZa.CloudWorx.CoClass
{
	[ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(ICwViewFactory))]
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)] 
		[LicenseProvider(typeof(AuthorizationComponent))]
		public class CwViewFactory : CwFactory, ICwViewFactory, IModuleLicensing 
	{
		public const string ClassName = "View";

		#region IModuleLicensing Members

		public string LicenseModuleName
		{
			get { return "CWSDK"; }
		}		
		#endregion

		#region CwFactory overrides
 
		protected override string GetName() {return ClassName;}

		public CwViewFactory()
		{
			LicenseManager.CurrentContext = LicenseUtilities.License;
			// The license returned by Validate is disposed at once, because only the check itself
			// is needed.
			using (LicenseManager.Validate(this.GetType(), this)) 
			{}
		}
		#endregion

		#region ICwViewFactory Members

		public ICwView CreateView(ICwProject project)
		{
			// The cast throws InvalidCastException for any ICwProject that is not a CwProject.
			return new CwView((CwProject)project);
		}

		public ICwViewCamera CreateViewCamera()
		{
			return new CwViewCamera();
		}

		/// <summary>
		/// The arrays and the rowMajor flag are passed unchanged to SetViewMatrix. SetViewport then
		/// only stores the width and height.
		/// </summary>
		public ICwViewCamera CreateViewCameraUsingTransforms(int width, int height, double[] world2CameraMatrix, double[] projectionMatrix, bool rowMajor)
		{
			CwViewCamera vc = new CwViewCamera();
			vc.SetViewMatrix(world2CameraMatrix, projectionMatrix, rowMajor);
			vc.SetViewport(width, height);
			return vc;
		}

		#endregion
	}

}
