/*
 * Calls a named function through reflection. Eval evaluates every argument first, then picks the
 * target: the Node's value when there is one, otherwise the context. When the target is itself a
 * sequence of MethodInfo, the candidate methods come from it; otherwise they are the public
 * instance methods of its type. The first candidate whose name matches ignoring case and whose
 * parameters accept the argument values is chosen and cached per target type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;

namespace Telerik.Reporting.Expressions
{
	internal class FunctionNode : FunctionNodeBase
	{
        /// <summary>
        /// The resolved method is cached per target runtime type only. It is looked up again when
        /// it is null or does not accept the current arguments.
        /// </summary>
        private readonly Dictionary<Type, MethodInfo> methods = new Dictionary<Type, MethodInfo>();

		public FunctionNode(string name) : this(null, name, null)
		{
		}

		public FunctionNode(ExpressionNode node, string name) : this(node, name, null)
		{
		}

		public FunctionNode(ExpressionNode node, string name, IList<ExpressionNode> arguments) : base(node, name, arguments)
		{
		}

		private object[] EvalArguments(object row, object context)
		{
			IList<ExpressionNode> list = base.Arguments;
			if (list == null)
			{
				return new object[0];
			}
			int count = list.Count;
			object[] array = new object[count];
			for (int i = 0; i < count; i++)
			{
				array[i] = list[i].Eval(row, context);
			}
			return array;
		}

		public override object Eval(object row, object context)
		{
			object[] args = this.EvalArguments(row, context);
			object obj = context;
			if (null != base.Node)
			{
				obj = base.Node.Eval(row, context);
			}
			MethodInfo methodInfo;
            Type type = obj.GetType();
            // A cached method is reused only while it still accepts the current arguments. A
            // different argument shape starts a new search, and a failed search stores null.
            if (!this.methods.TryGetValue(type, out methodInfo) || null == methodInfo || !FunctionNode.MatchArguments(methodInfo, args))
            {
                this.methods[type] = methodInfo = this.GetMethod(obj, args);
            }
			if (null == methodInfo)
			{
				throw InvalidExpressionException.UndefinedFunction(base.Name);
			}
			object result;
			try
			{
				result = methodInfo.Invoke(obj, args);
			}
			catch (Exception ex)
			{
				throw InvalidExpressionException.ErrorInFunc(methodInfo.Name, ex);
			}
			return result;
		}

		private MethodInfo GetMethod(object target, object[] args)
		{
			return this.GetMethod(FunctionNode.GetMethods(target), args);
		}

		private MethodInfo GetMethod(IEnumerable<MethodInfo> methods, object[] args)
		{
            MethodInfo result;
			try
			{
				foreach (MethodInfo current in methods)
				{
					if (string.Compare(current.Name, base.Name, StringComparison.OrdinalIgnoreCase) == 0 && FunctionNode.MatchArguments(current, args))
					{
						result = current;
						return result;
					}
				}
			}
			catch (Exception ex)
			{
				// Any error while enumerating candidates is only traced, so the search yields null
				// and Eval reports the function as undefined.
				Trace.WriteLine(string.Concat(ex));
			}
			result = null;
			return result;
		}

		/// <summary>
		/// Matching needs the same count and uses no conversions. Null fits a reference or Nullable
		/// parameter but not int. A non-null value must be assignable, so a boxed int matches
		/// object or int but not double.
		/// </summary>
		private static bool MatchArguments(MethodInfo info, object[] args)
		{
			ParameterInfo[] parameters = info.GetParameters();
			if (parameters.Length != args.Length)
			{
				return false;
			}
			for (int i = 0; i < args.Length; i++)
			{
				Type parameterType = parameters[i].ParameterType;
				object obj = args[i];
				if (obj == null)
				{
					if (parameterType.IsValueType && null == Nullable.GetUnderlyingType(parameterType))
					{
						return false;
					}
				}
				else
				{
					if (!parameterType.IsAssignableFrom(obj.GetType()))
					{
						return false;
					}
				}
			}
			return true;
		}

		private static IEnumerable<MethodInfo> GetMethods(object target)
		{
			if (target is IEnumerable<MethodInfo>)
			{
				return (IEnumerable<MethodInfo>)target;
			}
			return target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public);
		}
	}
}
