/*
 * Fixed product identifiers of the same Guid type as Product.ProductUniqueID, each parsed once
 * when the class is first used.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    using System;

    public static class ProductUniqueIds
    {
        /// <summary>
        /// Guid.Parse ignores letter case, so the upper-case and lower-case literals here parse the
        /// same way; a malformed literal would throw during static initialization and leave the
        /// whole class unusable.
        /// </summary>
        public static readonly Guid SiteMapView = Guid.Parse("E80ABBFE-6E64-4337-A019-479012C5ABBA");
        public static readonly Guid RoverLiveView = Guid.Parse("5b4dbd29-bd6c-4c36-9703-35be9f3da250");
        public static readonly Guid NetworkProcessStatus = Guid.Parse("c1011821-8e06-43f1-b597-eb530356b359");
        public static readonly Guid XposRinexData = Guid.Parse("027ca7ae-5f76-41bc-a70f-531a062d0a0d");
        public static readonly Guid XposCCKinematic = Guid.Parse("985f97cf-6c59-4cb3-aac0-a58dbcb92468");
        public static readonly Guid XposCCStatic = Guid.Parse("fa5a1500-a800-4d30-9c1c-1485a66a6ef7");
        public static readonly Guid XposCTransform = Guid.Parse("0034BB9F-1D41-4F49-A113-C20301690313");
        public static readonly Guid XposVirtualRinex = Guid.Parse("A81C6D6F-2AC1-40B8-938C-B9C15203E2B8");
        public static readonly Guid XposRinexDataBasic = Guid.Parse("ef8e7eed-f133-41ba-b6a9-49645e591de1");
    }
}
