/*
 * Declares two contracts for UI controls. One holds the actions a clash manager calls to show or
 * focus clusters, compute a clash for a project, follow up and close. The other holds the close
 * and update calls that a control exposes.
 */
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Interface.Native;
using SelviZa.CloudWorx.UIControls;
using SelviZa.CloudWorx.Utils;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.GeomAlgUtils;
using SelviZa.CycloneModel.GeomFacet;
using SelviZa.CycloneModel.Geometry.Exchange;
using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;
using SelviZa.Licensing;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SelviZa.CloudWorx.UIControls {
	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICuClashManagerAction {
		void DisplayCluster(List<ICwCluster> cluster);
		void FocusClusterCB(ICwCluster cluster);
		/// <summary>
		/// clashResult is valid only when the method returns true.
		/// </summary>
		bool ProcessClash(ICwProject cwProject,out ICwClashResult clashResult);

		void PostProcessClash();
		void OnClose();
	}

	[Obfuscation(Exclude=true,ApplyToMembers=true)]
	public interface ICuControl {
		void CloseControl();
		void UpdateCwControl();
	}
}
