/*
 * Wraps a LinearUnit so it can be shown as a selectable item. The readable Name is not stored;
 * each read asks AsciiModel.DisplayName for the localized text of the wrapped unit.
 */
using Alrinor.Sprout.Data.Ascii.Models;
using Alrinor.Sprout.Math.Units;


namespace Alrinor.Sprout.Data.Ascii
{
    /// <summary>
    /// 单位对象
    /// </summary>
    public class UnitItem
    {
        #region Field
        LinearUnit m_type;
        #endregion

        #region Properties
        /// <summary>
        /// 单位类型
        /// </summary>
        public LinearUnit Type
        {
            get { return m_type; }
            // The setter is private, so the unit is fixed once the constructor has run.
            private set { m_type = value; }
        }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string Name
        {
            get { return AsciiModel.DisplayName(m_type); }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        public UnitItem(LinearUnit linearUnit) 
        {
            this.m_type = linearUnit;
        }
        #endregion
    }
}
