/*
 * Represents a 2D coordinate pair that is read from and written to a binary stream as two
 * consecutive doubles, X then Y. The array form of Read returns null for a count of zero or less.
 * On a stream that cannot seek, it reads point by point into a list; otherwise it checks the
 * remaining length first.
 */
namespace Alrinor.Sprout.Data.ShapeFile{using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// Explicit offsets place x at byte 0 and y at byte 8, matching the 16 bytes each point takes in
/// the stream.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
internal struct Point{[FieldOffset(0)]
readonly double x;[FieldOffset(8)]readonly double y
;public Point(double x,double y)
{this.x=x;this.y=y;}public double X{get{
return x;}}public double Y{get{return y;}}public
 static bool operator==(Point a,Point b){if(System
.Math.Abs(a.X-b.X)>=1e-12)return false;return 
System.Math.Abs(a.Y-b.Y)<1e-12;}public static 
bool operator!=(Point a,Point b){return!(a==b
);}public static Point Read(BinaryReader reader){
if(reader==null)throw new ArgumentNullException
(Strings.binaryReaderIsNull);return new Point(
reader.ReadDouble(),reader.ReadDouble());}public 
static Point[] Read(BinaryReader reader,int count)
{if(reader==null)throw new ArgumentNullException(
Strings.binaryReaderIsNull);if(count<=0)return null
;Stream stream=reader.BaseStream;if(!stream.CanSeek){var list=new List<Point>();
for(int i=0;i<count;i++)list.Add(Read(reader));return list.ToArray();}
// With 40 bytes left, 40/16 gives 2, so a count of 3 throws before the array is allocated.
if(count>(stream.Length-stream.Position)/16)throw new EndOfStreamException();
var points=new Point[count];for(int i=0;i<count;i
++)points[i]=Read(reader);return points;}public bool 
Equals(Point other){return x.Equals(other.x)&&y
.Equals(other.y);}public override bool Equals(
object obj){if(ReferenceEquals(null,obj))return 
false;return obj is Point&&Equals((Point)obj
);}public override int GetHashCode(){unchecked
{return((x.GetHashCode())*397)^y.GetHashCode
();}}public void Write(BinaryWriter binaryWriter
){if(binaryWriter==null)return;binaryWriter.
Write(X);binaryWriter.Write(Y);}}}
