namespace Alrinor.Sprout.Reporting.Reports {
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Reporting.Properties;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class CodeTableReport : ReportTemplateBase<ReportTemplateModel> {

public override void Execute()
{
WriteLiteral(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(16292));

  var codeTables = Model.DynamicParameters.CodeTables as IEnumerable<ICodeTable>;

WriteLiteral(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(16304));

Write(Resources.CodeTableReport_Title);

WriteLiteral(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(77438));

  this.Write(Include(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13452)));

WriteLiteral(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(18694));

  this.Write(this.Include(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(16772), Model.WithParameters(new { Title = Resources.CodeTableReport_Title })));

WriteLiteral(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(16800));

   foreach (var codeTable in codeTables)
   {

      Write(Include(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(96610), Model.WithParameters(new { CodeTable = codeTable })));

     if (codeTable.CodeGroups.Count > 0)
     {
         foreach (var codeGroup in codeTable.CodeGroups.OrderBy(cg => cg.Name))
         { 
            Write(Include(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(96726), Model.WithParameters(new { CodeGroup = codeGroup })));

            foreach (var code in codeGroup.Codes.OrderBy(c => c.Name))
            {
                Write(Include(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(96788), Model.WithParameters(new { Code = code, CodeTable = codeTable })));
            }
         }
     }

     if (codeTable.Layers != null && codeTable.Layers.Count > 0)
     { 

WriteLiteral(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(96826));

           Write(Include(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(96860), Model.WithParameters(new { Layers = codeTable.Layers.OrderBy(l => l.Name) })));
     }

     if (codeTable.Blocks != null && codeTable.Blocks.Count > 0)
     { 

WriteLiteral(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(96826));

           Write(Include(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(96902), Model.WithParameters(new { Blocks = codeTable.Blocks.OrderBy(b => b.Name) })));
     }
   }

WriteLiteral(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(77572));
}
    }
}
