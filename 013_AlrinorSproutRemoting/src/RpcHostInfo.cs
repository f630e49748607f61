/*
 * Describes the running host for remote callers: the machine name, plus the name and the major and
 * minor version of the program's assembly. Its serialized member names are short keys.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Alrinor.Sprout.Remoting
{
    /// <summary>
    /// Represents a DTO of an RPC host.
    /// </summary>
    [Serializable]
    public sealed class RpcHostInfo
    {
        /// <summary>
        /// Gets or sets the executing assembly name.
        /// </summary>
        /// <value>The executing assembly name.</value>
        [DataMember(Name = "ean")]
        public string ExecutingAssemblyName;

        /// <summary>
        /// Gets or sets the machine name.
        /// </summary>
        /// <value>The machine name.</value>
        [DataMember(Name = "mn")]
        public string MachineName;

        /// <summary>
        /// Gets or sets the major version.
        /// </summary>
        /// <value>The major version.</value>
        [DataMember(Name = "a")]
        public int MajorVersion;

        /// <summary>
        /// Gets or sets the minor version.
        /// </summary>
        /// <value>The minor version.</value>
        [DataMember(Name = "i")]
        public int MinorVersion;

        /// <summary>
        /// Creates a new instance of the <see cref="RpcHostInfo"/> class.
        /// </summary>
        /// <returns>
        /// The new <see cref="RpcHostInfo"/> instance.
        /// </returns>
        public static RpcHostInfo Create()
        {
            // GetEntryAssembly returns null when there is no managed entry point, for example when
            // the code is loaded from unmanaged code. In that case the assembly that contains this
            // code is used.
            var assemblyName = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly())
                .GetName();
            return new RpcHostInfo
            {
                MachineName = Environment.MachineName, ExecutingAssemblyName = assemblyName.Name,
                MajorVersion = assemblyName.Version.Major, MinorVersion = assemblyName.Version.Minor
            };
        }
    }
}
