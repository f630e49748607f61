namespace SelviZa.CloudWorx.Cyclone.Com
{
    /// <summary>
    /// Class ids that the database configuration passes to CyCom.GetRelatives and compares with
    /// CmDbRef.ClsId.
    /// </summary>
    public static class COOR_CLASS_ID
    {
        /// <summary>
        /// No class; with CmRelationEnum.ANY it filters nothing out.
        /// </summary>
        public const int CLASS_ID_INVALID = 0;

        /// <summary>
        /// The broad class of database objects, as CmHierModel passes it (5) to list all children.
        /// </summary>
        public const int CLASS_DESIGN_ASSET = Clsid.DbObj;

        public const int CLASS_DB_INFO = Clsid.DbInfo;
    }
}
