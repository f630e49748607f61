/*
 * Writes GPS position tags into a copy of an image through GDI+ property items. WriteMetaData
 * loads the source file as a Bitmap, sets latitude, longitude and altitude, each as a value tag
 * plus a reference tag, then saves to the destination and disposes the bitmap. Each setter gets a
 * PropertyItem from InitObjIfNotInitialized, overwrites its Id, Value, Len and Type, and stores it
 * with SetPropertyItem, which replaces any tag with the same Id. DMSAngleHexLef24Bits packs angles
 * into three rationals.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Runtime.Serialization;
using EVRILIX.UAV.GenericToolsCs;

namespace EVRILIX.UAV.MetaData
{
    public class JpegMetaDataMaker
    {
        /// <summary>
        /// PropertyItem has no public constructor, so when the image lacks the tag an uninitialized
        /// instance is made through FormatterServices; otherwise the existing item is fetched.
        /// Either way the caller must set every field before storing it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PropertyItem InitObjIfNotInitialized(Image oImg, int GidTag)
        {
            PropertyItem propertyItem1;
            if (((IEnumerable<int>)oImg.PropertyIdList).Contains<int>(GidTag))
            {
                propertyItem1 = oImg.GetPropertyItem(GidTag);
            }
            else
            {
                PropertyItem propertyItem2 = (PropertyItem)FormatterServices.GetUninitializedObject(typeof(PropertyItem));
                propertyItem1 = propertyItem2;
            }
            return propertyItem1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetGPSLatitude(ref Image oImg, Position geoLocation)
        {
            PropertyItem EmptyPropItem1 = JpegMetaDataMaker.InitObjIfNotInitialized(oImg, 6);
            // Latitude must have a value, since Nullable.Value throws otherwise; the decimal
            // degrees go through Converters.DegToDMS and then become 24 bytes of rationals stored
            // under tag 2.
            byte[] numArray = JpegMetaDataMaker.DMSAngleHexLef24Bits(Converters.DegToDMS((double)geoLocation.Latitude.Value));
            EmptyPropItem1.Id = 2;
            EmptyPropItem1.Value = numArray;
            EmptyPropItem1.Len = 24;
            EmptyPropItem1.Type = (short)5;
            oImg.SetPropertyItem(EmptyPropItem1);
            PropertyItem EmptyPropItem2 = JpegMetaDataMaker.InitObjIfNotInitialized(oImg, 5);
            EmptyPropItem2.Id = 1;
            // One of two reference strings is picked by sign, with zero counted as non-negative,
            // and a suffix string is appended before ASCII encoding; Len 2 with Type 2 marks a
            // two-byte ASCII value.
            string str = geoLocation.Latitude.Value >= Decimal.Zero ? LCuNKOQE57ZRJucKON.oSKJhCq1y1SYh3FF2G.zGEqtpjbfP(2172) : LCuNKOQE57ZRJucKON.oSKJhCq1y1SYh3FF2G.zGEqtpjbfP(2178);
            byte[] bytes = Encoding.ASCII.GetBytes(str + LCuNKOQE57ZRJucKON.oSKJhCq1y1SYh3FF2G.zGEqtpjbfP(2184));
            EmptyPropItem2.Value = bytes;
            EmptyPropItem2.Len = 2;
            EmptyPropItem2.Type = (short)2;
            oImg.SetPropertyItem(EmptyPropItem2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetGPSLongitude(ref Image oImg, Position geoLocation)
        {
            PropertyItem EmptyPropItem1 = JpegMetaDataMaker.InitObjIfNotInitialized(oImg, 6);
            byte[] numArray1 = JpegMetaDataMaker.DMSAngleHexLef24Bits(Converters.DegToDMS((double)geoLocation.Longitude.Value));
            EmptyPropItem1.Id = 4;
            EmptyPropItem1.Value = numArray1;
            EmptyPropItem1.Len = 24;
            EmptyPropItem1.Type = (short)5;
            oImg.SetPropertyItem(EmptyPropItem1);
            PropertyItem EmptyPropItem2 = JpegMetaDataMaker.InitObjIfNotInitialized(oImg, 3);
            EmptyPropItem2.Id = 3;
            // Same sign rule as latitude, here stored under reference tag 3 alongside value tag 4.
            string str = geoLocation.Longitude.Value >= Decimal.Zero ? LCuNKOQE57ZRJucKON.oSKJhCq1y1SYh3FF2G.zGEqtpjbfP(2190) : LCuNKOQE57ZRJucKON.oSKJhCq1y1SYh3FF2G.zGEqtpjbfP(2196);
            byte[] bytes = Encoding.ASCII.GetBytes(str + LCuNKOQE57ZRJucKON.oSKJhCq1y1SYh3FF2G.zGEqtpjbfP(2184));
            EmptyPropItem2.Value = bytes;
            EmptyPropItem2.Len = 2;
            EmptyPropItem2.Type = (short)2;
            oImg.SetPropertyItem(EmptyPropItem2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetGPSAltitude(ref Image oImg, Position geoLocation)
        {
            PropertyItem EmptyPropItem1 = JpegMetaDataMaker.InitObjIfNotInitialized(oImg, 6);
            EmptyPropItem1.Id = 6;
            byte[] numArray1 = new byte[8];
            uint num = 10000;
            // Height in hundredths of a millimetre over 10000, e.g. 123.4567 m becomes
            // 1234567/10000; the magnitude is written and above about 429496 m does not fit in uint.
            byte[] numArray2 = BitConverter.GetBytes((uint)((Decimal)num * Math.Abs(geoLocation.EllipsoidHeight.Value)));
            // The numerator fills bytes 0 to 3 and the denominator 10000 fills bytes 4 to 7, each
            // in the machine byte order that BitConverter produces.
            numArray2.CopyTo((Array)numArray1, 0);
            BitConverter.GetBytes(num).CopyTo((Array)numArray1, 4);
            EmptyPropItem1.Value = numArray1;
            EmptyPropItem1.Len = 8;
            EmptyPropItem1.Type = (short)5;
            oImg.SetPropertyItem(EmptyPropItem1);
            PropertyItem EmptyPropItem2 = JpegMetaDataMaker.InitObjIfNotInitialized(oImg, 5);
            // Altitude reference 0 marks height above the reference and 1 below it; only the first
            // byte is used since Len is 1.
            byte[] bytes = BitConverter.GetBytes(geoLocation.EllipsoidHeight.Value < Decimal.Zero ? 1 : 0);
            EmptyPropItem2.Id = 5;
            EmptyPropItem2.Value = bytes;
            EmptyPropItem2.Len = 1;
            EmptyPropItem2.Type = (short)1;
            oImg.SetPropertyItem(EmptyPropItem2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetGPSMapDatum(ref Image oImg, Position geoLocation)
        {
            PropertyItem EmptyPropItem = JpegMetaDataMaker.InitObjIfNotInitialized(oImg, 18);
            EmptyPropItem.Id = 18;
            string s = "WGS-84";
            byte[] bytes = Encoding.ASCII.GetBytes(s);
            EmptyPropItem.Value = bytes;
            EmptyPropItem.Len = s.Length;
            EmptyPropItem.Type = (short)1;
            oImg.SetPropertyItem(EmptyPropItem);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool WriteMetaData(string sourceImageFileName, string destFileName, Position position)
        {
            // Construction throws if the source file is missing or not a readable image, and the
            // method returns true whenever it gets past Save, so failure only shows as an
            // exception; Save has to come before Dispose because the tags live on this loaded
            // bitmap.
            Image oImg = (Image)new Bitmap(sourceImageFileName);
            JpegMetaDataMaker.SetGPSLatitude(ref oImg, position);
            JpegMetaDataMaker.SetGPSLongitude(ref oImg, position);
            JpegMetaDataMaker.SetGPSAltitude(ref oImg, position);
            oImg.Save(destFileName);
            oImg.Dispose();
            return true;
        }

        /// <summary>
        /// Packs degrees, minutes and seconds as three pairs of 4-byte numerator and denominator:
        /// degrees/1, minutes/1 and seconds times 1000 over 1000, each truncated toward zero. For
        /// example, (47, 22, 30.5678) gives 47/1, 22/1 and 30567/1000, so anything finer than a
        /// thousandth of a second is lost.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] DMSAngleHexLef24Bits(Tuple<double, double, double> DMS)
        {
            byte[] numArray = new byte[24];
            int item1 = (int)DMS.Item1;
            int num = 1;
            int startIndex = 0;
            BitConverter.GetBytes(item1).CopyTo((Array)numArray, startIndex);
            int index = startIndex + 4;
            BitConverter.GetBytes(num).CopyTo((Array)numArray, index);
            int startIndex1 = index + 4;
            BitConverter.GetBytes((int)DMS.Item2).CopyTo((Array)numArray, startIndex1);
            int index1 = startIndex1 + 4;
            BitConverter.GetBytes(num).CopyTo((Array)numArray, index1);
            int num1 = 1000;
            int startIndex2 = index1 + 4;
            BitConverter.GetBytes((int)(DMS.Item3 * (double)num1)).CopyTo((Array)numArray, startIndex2);
            int index2 = startIndex2 + 4;
            BitConverter.GetBytes(num1).CopyTo((Array)numArray, index2);
            return numArray;
        }
    }
}
