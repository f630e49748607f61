/*
 * Shared state for call-like nodes: an optional target node, a function name, and an argument list
 * that stays null until AddArgument first creates it. Constness, text form, equality and hashing
 * all derive from these three, with names compared without regard to case.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Telerik.Reporting.Expressions
{
	internal abstract class FunctionNodeBase : ExpressionNode
	{
		private readonly ExpressionNode node;

		private readonly string name;

		private IList<ExpressionNode> arguments;

		public ExpressionNode Node
		{
			get
			{
				return this.node;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
		}

		public IList<ExpressionNode> Arguments
		{
			get
			{
				return this.arguments;
			}
		}

		/// <summary>
		/// Constant only when there is no target or the target is constant, and every argument is
		/// constant. A call with no arguments counts as having all arguments constant.
		/// </summary>
		public override bool IsConst
		{
			get
			{
				return (null == this.node || this.node.IsConst) && this.AllArgumentsConst();
			}
		}

		protected FunctionNodeBase(ExpressionNode node, string name, IList<ExpressionNode> arguments)
		{
			this.node = node;
			this.name = name;
			this.arguments = arguments;
		}

		/// <summary>
		/// Creates the list lazily, so a call built without arguments can keep a null list.
		/// </summary>
		public void AddArgument(ExpressionNode argument)
		{
			if (this.arguments == null)
			{
				this.arguments = new List<ExpressionNode>();
			}
			this.arguments.Add(argument);
		}

		private bool AllArgumentsConst()
		{
			if (this.arguments != null)
			{
				for (int i = 0; i < this.arguments.Count; i++)
				{
					if (!this.arguments[i].IsConst)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Produces Name(arg1, arg2) from the arguments' own text. The target node is not included,
		/// and a call without arguments gives Name().
		/// </summary>
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(this.name);
			stringBuilder.Append("(");
			if (this.arguments != null)
			{
				for (int i = 0; i < this.arguments.Count; i++)
				{
					if (i > 0)
					{
						stringBuilder.Append(", ");
					}
					stringBuilder.Append(this.arguments[i].ToString());
				}
			}
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}

		protected override bool EqualsOverride(object obj)
		{
			FunctionNodeBase functionNodeBase = (FunctionNodeBase)obj;
			// The target node is compared with Equals, names ignoring case, and arguments
			// pairwise with Equals. A null list and an empty list are equal.
			if (!object.Equals(this.node, functionNodeBase.node) || string.Compare(functionNodeBase.name, this.name, StringComparison.OrdinalIgnoreCase) != 0)
			{
				return false;
			}
			int num = (this.arguments != null) ? this.arguments.Count : 0;
			if (num != ((functionNodeBase.arguments != null) ? functionNodeBase.arguments.Count : 0))
			{
				return false;
			}
			for (int i = 0; i < num; i++)
			{
				if (!this.arguments[i].Equals(functionNodeBase.arguments[i]))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Uppercasing the name lets names that differ only in case hash alike. A null list adds
		/// nothing, just as an empty one does, which keeps the hash in line with EqualsOverride.
		/// </summary>
		protected override int GetHashCodeOverride()
		{
			int num = 17;
			num = num * 23 + ((null == this.node) ? 0 : this.node.GetHashCode());
			num = num * 23 + this.name.ToUpper().GetHashCode();
			int num2 = (this.arguments != null) ? this.arguments.Count : 0;
			for (int i = 0; i < num2; i++)
			{
				num = num * 23 + this.arguments[i].GetHashCode();
			}
			return num;
		}
	}
}
