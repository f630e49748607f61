/*
 * Adds a Name to data model elements and builds a dotted expression path from the chain of named
 * parents, which the Description getter then appends to the plain description text.
 */
using System;
using System.Text;
using Telerik.Reporting.Processing.Data.DataModeling.Interfaces;
using Telerik.Reporting.Design;

namespace Telerik.Reporting.Processing.Data.DataModeling
{
    abstract class NamedDataModelElement : DataModelElement, INamedDataModelElement
    {
        #region Constructor
        protected NamedDataModelElement() 
        {
        } 
        #endregion                        

		#region IDataModelElement Members  
		/// <summary>
		/// Returns the stored description, then a line break, then Expression; the break appears
		/// only when both parts are non-empty, and a null base description counts as empty.
		/// </summary>
		public override string Description
		{
			get
			{
			    string exp = this.Expression;
                StringBuilder sb = new StringBuilder(base.Description);
                if (sb.Length > 0 &&
                    !string.IsNullOrEmpty(exp))
                {
                    sb.Append(Environment.NewLine);
                }
                sb.Append(exp);
                return sb.ToString();
            }
			set
			{
				base.Description = value;
			}
		}
	
		#endregion

        #region INamedDataModelElement Members

        public string Name { get; set; }

        public virtual string Expression
        {
			get
			{
				StringBuilder sb = new StringBuilder();

				INamedDataModelElement namedParent = this.Parent as INamedDataModelElement;
				if (null != namedParent)
				{
					sb.Append(namedParent.Expression);
				}

				// The dot is added only when a named parent contributed text, giving "<parent
				// expression>.<escaped Name>", or just the escaped Name when there is no named
				// parent.
				if(sb.Length > 0)
				{
					sb.Append(".");
				}
			  
				sb.Append(ExpressionFormatter.EscapeIdentifier(Name));

				return sb.ToString();
			}
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion
    }
}
