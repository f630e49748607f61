namespace Alrinor.Sprout.Reporting.Reports {
    using System.Collections.Generic;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Reporting.Properties;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    public class CodesReport : ReportTemplateBase<ReportTemplateModel> {

public override void Execute()
{
WriteLiteral(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(16292));

    var codeTables = Model.DynamicParameters.CodeTables as IEnumerable<ICodeTable>;

WriteLiteral(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(16304));

Write(Resources.CodesReport_Title);

WriteLiteral(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(77438));

    this.Write(Include(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13452)));

WriteLiteral(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(18694));

    this.Write(this.Include(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(16772), Model.WithParameters(new { Title = Resources.CodesReport_Title })));

WriteLiteral(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(16800));

   foreach (var codeTable in codeTables) {

      Write(Include(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(96610), Model.WithParameters(new { CodeTable = codeTable })));

      Write(Include(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(96672), Model.WithParameters(new { CodeTable = codeTable })));
   }

WriteLiteral(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(18912));
}
    }
}
