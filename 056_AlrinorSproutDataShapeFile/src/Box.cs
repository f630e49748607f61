/*
 * Holds a bounding rectangle as four doubles and moves it to and from a binary stream, reading and
 * writing MinX, MinY, MaxX, MaxY in that order so a written box reads back unchanged. The ==
 * operator treats coordinates within 1e-12 as equal, while Equals compares them exactly.
 * GetLabelPosition returns the centre: MinX 0 and MaxX 4 give X 2.
 */
namespace Alrinor.Sprout.Data.ShapeFile{using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using System;
using System.IO;

internal class Box{double bt;double bu;double bv
;double bw
;public double MaxX
{get{return bt;}set{bt=value;}}public double
MaxY{get{return bu;}set{bu=value;}}public 
double MinX{get{return bv;}set{bv=value;}}
/// <summary>
/// The == operator returns true for the same reference and false when exactly one side is null.
/// Otherwise it returns true only when every coordinate differs by less than 1e-12.
/// </summary>
public double MinY{get{return bw;}set{bw=value
;}}public static bool operator==(Box a,Box b)
{if((((object)a)==b))return true;if(((object)
a)==null||((object)b)==null)return false;if(System
.Math.Abs(a.MinX-b.MinX)>=1e-12)return false;if(
System.Math.Abs(a.MaxX-b.MaxX)>=1e-12)return false;if(System.Math.Abs(a.MaxY-b.MaxY
)>=1e-12)return false;return System.Math.Abs(a.MinY-b.MinY)<1e-12;}public static
 bool operator!=(Box a,Box b){return!(a==b);}public static Box Read(BinaryReader 
binaryReader){if(binaryReader==null)throw new ArgumentNullException(Strings.
binaryReaderIsNull);Box box=new Box();box.MinX=binaryReader.ReadDouble();box.MinY
=binaryReader.ReadDouble();box.MaxX=binaryReader.ReadDouble();box.MaxY=
binaryReader.ReadDouble();return box;}public override bool Equals(object obj){if(null
==obj)return false;Box box=obj as Box;return this.Equals(box);}public bool Equals(Box 
other){if(((object)this)==other)return true;if(((object)other)==null)return false;return MinX
.Equals(other.MinX)&&MaxX.Equals(other.MaxX)&&MinY.Equals(other.MinY)&&MaxY
.Equals(other.MaxY);}public override int GetHashCode(){return MinX.GetHashCode()+MaxX.
GetHashCode()+MinY.GetHashCode()+MaxY.GetHashCode();}public IPoint3 GetLabelPosition()
{return new Point3((MinX+MaxX)/2.0,(MinY+MaxY)/2.0);}public void Write(BinaryWriter
 binaryWriter){binaryWriter.Write(MinX);binaryWriter.Write(MinY);binaryWriter.Write(MaxX);
// The constructor starts all four coordinates at the same value, -1.01E+39, so a new box has MinX
// equal to MaxX.
binaryWriter.Write(MaxY);}public Box(){MaxX=-1.01E+39;MaxY=-1.01E+39;MinX=-1.01E+39;MinY
=-1.01E+39;}}}
