/*
 * Holds a literal value of an expression tree, either given directly or parsed from source text
 * according to its ValueType. Eval ignores the row and context and returns the stored value, and
 * IsConst is always true. Equality and hashing follow the stored value.
 */
using System;
using System.Globalization;
namespace Telerik.Reporting.Expressions
{
	internal class ConstNode : ExpressionNode
	{
		private object value;

		public override bool IsConst
		{
			get
			{
				return true;
			}
		}

		public ConstNode(object value)
		{
			this.value = value;
		}

		public ConstNode(ValueType type, string text)
		{
			this.Init(type, text);
		}

		public override object Eval(object row, object context)
		{
			return this.value;
		}

		private void Init(ValueType type, string text)
		{
			switch (type)
			{
			case ValueType.Null:
				this.value = null;
				return;
			case ValueType.Bool:
				this.value = Convert.ToBoolean(text);
				return;
			// Tries the narrowest reading first: int, then hexadecimal int, then long, then
			// invariant double, and otherwise keeps the raw text. For example, "10" gives int 10
			// and "FF" gives 255. "3000000000" is too large for both int readings and gives a
			// long, and "1.5" ends as a double.
			case ValueType.Numeric:
				try
				{
					int num = Convert.ToInt32(text);
					this.value = num;
				}
				catch (Exception)
				{
					try
					{
						int num2 = int.Parse(text, NumberStyles.HexNumber);
						this.value = num2;
					}
					catch (Exception)
					{
						try
						{
							long num3 = Convert.ToInt64(text);
							this.value = num3;
						}
						catch (Exception)
						{
							try
							{
								double num4 = Convert.ToDouble(text, NumberFormatInfo.InvariantInfo);
								this.value = num4;
							}
							catch (Exception)
							{
								this.value = text;
							}
						}
					}
				}
				break;
			case ValueType.String:
			{
				// The first character is taken as the quote. The surrounding quotes are dropped
				// and a doubled quote collapses to one, so 'it''s' becomes it's.
				char c = text[0];
				char[] array = text.ToCharArray(1, text.Length - 2);
				int num5 = 0;
				for (int i = 0; i < array.Length; i++)
				{
					if (array[i] == c)
					{
						i++;
					}
					array[num5] = array[i];
					num5++;
				}
				text = new string(array, 0, num5);
				this.value = text;
				return;
			}
			case ValueType.Float:
				this.value = Convert.ToDouble(text, NumberFormatInfo.InvariantInfo);
				return;
			case ValueType.Decimal:
				try
				{
					decimal num6 = Convert.ToDecimal(text, NumberFormatInfo.InvariantInfo);
					this.value = num6;
				}
				catch (Exception)
				{
					try
					{
						double num7 = Convert.ToDouble(text, NumberFormatInfo.InvariantInfo);
						this.value = num7;
					}
					catch (Exception)
					{
						this.value = text;
					}
				}
				break;
			case ValueType.Date:
				this.value = DateTime.Parse(text, CultureInfo.InvariantCulture);
				return;
			default:
				throw new ArgumentOutOfRangeException(type.ToString(), "type");
			}
		}

		public override string ToString()
		{
			return "Const(" + this.value + ")";
		}

		protected override bool EqualsOverride(object obj)
		{
			ConstNode constNode = (ConstNode)obj;
			if (this.value == null)
			{
				return null == constNode.value;
			}
			return object.Equals(this.value, constNode.value);
		}

		protected override int GetHashCodeOverride()
		{
			return 391 + ((this.value == null) ? 0 : this.value.GetHashCode());
		}
	}
}
