/*
 * Exposes storage helpers to COM under a fixed GUID, with ICwStorageUtils as the default
 * interface. Each of its three methods passes its arguments unchanged to the matching static
 * method of CwStorageUtils and returns that result, so the actual behaviour lives there.
 */
using System;

using System.Runtime.InteropServices;


using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Utils;
using Microsoft.Win32;
using System.Reflection;
using SelviZa.Licensing;

namespace SelviZa.CloudWorx.CoClass
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("7bb705ad-7017-318f-e297-557e6b3b577a")]
    [ComDefaultInterface(typeof(ICwStorageUtils))]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CCwStorageUtils : ICwStorageUtils
    {
        public ICwNode CreateShortcut(ICwNode node)
        {
            return CwStorageUtils.CreateShortcut(node);
        }

        public ICwNode CreateModelspaceView(ICwNode node)
        {
            return CwStorageUtils.CreateModelspaceView(node);
        }

        public void Rename(ICwNode node, string name)
        {
            CwStorageUtils.Rename(node, name);
        }

    }
}
