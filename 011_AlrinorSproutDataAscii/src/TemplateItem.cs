using Alrinor.Sprout.Data.Ascii.Models;

namespace Alrinor.Sprout.Data.Ascii
{
    /// <summary>
    /// 模板对象
    /// </summary>
    public class TemplateItem
    {
        /// <summary>
        /// 导入参数
        /// </summary>
        public AsciiImportParameter ImportParameter {get;set;}
    }
}
