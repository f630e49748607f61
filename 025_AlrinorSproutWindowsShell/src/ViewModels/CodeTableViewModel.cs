using System;
using Alrinor.Sprout.Dom.Coding;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
	/// <summary>
	/// A view model of code table.
	/// </summary>
	public class CodeTableViewModel
	{
		/// <summary>
		/// Empty code table
		/// </summary>
		private static readonly Lazy<CodeTableViewModel> LazyEmptyCodeTableViewModel = new Lazy<CodeTableViewModel>(CodeTableViewModel.GetEmptyCodeTableViewModel);

		/// <summary>
		/// Get an empty CodeTableViewModel instance
		/// </summary>
		public static CodeTableViewModel Empty
		{
			// Lazy builds the shared empty instance on first access only, and its default
			// thread-safe mode makes concurrent first readers receive the same object. Every
			// caller of Empty therefore shares one instance, so it must not be treated as a fresh
			// copy.
			get { return CodeTableViewModel.LazyEmptyCodeTableViewModel.Value; }
		}

		/// <summary>
		/// The code table.
		/// </summary>
		private readonly ICodeTable codeTable;

		/// <summary>
		/// The kind.
		/// </summary>
		private readonly int kind;

		/// <summary>
		/// The name.
		/// </summary>
		private readonly string name;


		/// <summary>
		/// Initializes a new instance of the <see cref="CodeTableViewModel" /> class.
		/// </summary>
		/// <param name="codeTable">
		/// The code table.
		/// </param>
		/// <param name="name">
		/// Name of the code table.
		/// </param>
		/// <param name="kind">
		/// Kind of code table.
		/// </param>
		private CodeTableViewModel(ICodeTable codeTable, string name, int kind)
		{
		}

		/// <summary>
		/// Gets the code table.
		/// </summary>
		/// <value>
		/// The code table.
		/// </value>
		public ICodeTable CodeTable
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the code table is empty.
		/// </summary>
		public bool IsEmptyCodeTable
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the name of the code table.
		/// </summary>
		/// <value>
		/// The name of the code table.
		/// </value>
		public string Name
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Creates an instance from the provided code table.
		/// </summary>
		/// <param name="codeTable">The code table.</param>
		/// <returns>The view model of the code table.</returns>
		public static CodeTableViewModel FromInventory(ICodeTable codeTable)
		{
			return null;
		}

		/// <summary>
		/// Creates an instance from the current project's code table individually.
		/// </summary>
		/// <param name="codeTable">The code table.</param>
		/// <returns>The view model of the code table.</returns>
		public static CodeTableViewModel FromProject(ICodeTable codeTable)
		{
			return null;
		}

		/// <summary>
		/// Determines whether the providing code table is identical to the current one.
		/// </summary>
		/// <param name="otherVm">The other code table.</param>
		/// <returns>True if the code tables are identical; otherwise false.</returns>
		public bool IsIdentical(CodeTableViewModel otherVm)
		{
			return true;
		}

		/// <summary>
		/// Gets a value indicating whether the code table is from the inventory.
		/// </summary>
		public bool IsFromInventory
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Creates the empty code table view model.
		/// </summary>
		/// <returns>The empty code table view model.</returns>
		private static CodeTableViewModel GetEmptyCodeTableViewModel()
		{
			// The shared empty instance is built with no code table, an empty name and kind 0. It
			// can only be created here because the constructor is private, and the other public
			// entry points are the FromInventory and FromProject factories.
			return new CodeTableViewModel(null, string.Empty, 0);
		}
	}
}
