using System;
using System.Runtime.InteropServices;

/// <summary>
/// Marks the assembly with Dotfuscator settings
/// </summary>
[ComVisible(false)]
[AttributeUsage(AttributeTargets.Assembly)]
public sealed class DotfuscatorAttribute : Attribute
{
	/// <summary>
	/// Both values are set once by the constructor and are only read back through A and C.
	/// </summary>
	private String Name;
	private Int32 Options;

	/// <summary>
	/// Marks the assembly with Dotfuscator settings
	/// </summary>
	public DotfuscatorAttribute(String name, Int32 options)
	{
		this.Name = name;
		this.Options = options;
	}


	/// <summary>
	/// Gets the name
	/// </summary>
	public String A
	{
		get
		{
			return this.Name;
		}
	}

	/// <summary>
	/// Gets the options
	/// </summary>
	public Int32 C
	{
		get
		{
			return this.Options;
		}
	}

}
