using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Cyvovan.Persistence;
using Cyvovan.Persistence.Reflection;
using Cyvovan.Persistence.Serialization;
using Alrinor.Sprout.Core;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Dom.Persistence.KeyValue
{
  public abstract class Serialization
  {
    private static readonly Regex StripCulture = new Regex("STRIP_CULTURE_PATTERN", RegexOptions.Compiled);
    private static readonly Regex StripCustom = new Regex("STRIP_CUSTOM_PATTERN", RegexOptions.Compiled);
    private static readonly Regex StripPublicKey = new Regex("STRIP_PUBLIC_KEY_PATTERN", RegexOptions.Compiled);
    private static readonly Regex StripPublicKeyToken = new Regex("STRIP_PUBLIC_KEY_TOKEN_PATTERN", RegexOptions.Compiled);
    private static readonly Regex StripVersion = new Regex("STRIP_VERSION_PATTERN", RegexOptions.Compiled);
    private static bool registered;
    
    #region static methods
    
    /// <summary>
    /// Registers custom serialization data structures.
    /// </summary>
    public static void RegisterEncoders()
    {
      // Registration is done once per process; later calls return without doing anything.
      if (registered)
      {
        return;
      }

      // Maps a renamed property on read: a stored name of "PreProcessingModeChecked" on image data
      // or deliveries is read into "PreProcessingMode". Returning null means the name is left as
      // stored.
      Resolver.PropertyNameResolver = (type, name) =>
                                        {
                                          // No type of this program has image data or delivery with that property.
#if IMAGE_DATA_DELIVERY_TYPES
                                          if (typeof(IImageData).IsAssignableFrom(type) &&
                                              string.Equals(name, "PreProcessingModeChecked"))
                                          {
                                            return "PreProcessingMode";
                                          }

                                          if (typeof(IDelivery).IsAssignableFrom(type) &&
                                              string.Equals(name, "PreProcessingModeChecked"))
                                          {
                                            return "PreProcessingMode";
                                          }
#endif

                                          return null;
                                        };

      // Lazy defers the export lookup until the first obsolete property is actually met, which may
      // be well after registration and after the service provider is set up. The result, including
      // null, is cached for the life of this delegate.
      var tempSerializer = new Lazy<IPersistenceSerializer>(() =>
                                                            {
                                                              var tempPersistenceProvider = ServiceProvider.Current.GetExport<IPersistenceProvider>()
                                                                                                           .Value;
                                                              // A missing persistence provider yields a null
                                                              // serializer, and the obsolete resolver then
                                                              // silently ignores properties it cannot map.
                                                              return tempPersistenceProvider != null ? tempPersistenceProvider.GetSerializer() : null;
                                                            });

      Resolver.ObsoletePropertyResolver = (instance, propertyName, value) =>
                                          {
                                            var p = instance as IMvsProcessingParameter;
                                            if (p != null)
                                            {
                                              // Only this one obsolete property is converted here;
                                              // every other obsolete property, or any instance
                                              // that is not an IMvsProcessingParameter, falls
                                              // through to the serializer's resolvers below.
                                              if (propertyName == "GroundControlPointSigma")
                                              {
                                                // The cast unboxes directly, so this throws if the
                                                // stored value is boxed as anything other than
                                                // double, such as float or int.
                                                double doubleValue = (double)value;
                                                // The legacy sigma is treated as a bound of a
                                                // uniform spread, so the variance is sigma squared
                                                // over three. Example: a stored sigma of 3.0 gives a
                                                // variance of 9.0 / 3.0 = 3.0.
                                                double variance = (doubleValue * doubleValue) / 3.0;
                                                
                                                // The 1D value gets twice the variance of the 2D
                                                // value. With the example above, 2 * 3.0 = 6.0.
                                                double doubleVariance = 2.0 * variance;
                                                // With a stored sigma of 3.0 this sets the 2D sigma
                                                // to sqrt(3.0), about 1.732, and the 1D sigma to
                                                // sqrt(6.0), about 2.449.
                                                p.GroundControlPointSigma2D = System.Math.Sqrt(variance);
                                                p.GroundControlPointSigma1D = System.Math.Sqrt(doubleVariance);
                                                // Returning here skips the serializer's own
                                                // resolvers, so the legacy sigma is only handled by
                                                // this conversion for these parameters.
                                                return;
                                              }
                                            }

                                            if (tempSerializer.Value != null)
                                            {
                                              foreach (var resolver in tempSerializer.Value.ObsoletePropertyResolvers)
                                              {
                                                if (resolver(instance, propertyName, value))
                                                {
                                                  return;
                                                }
                                              }
                                            }
                                          };
      
      Decoder.TypeReader = binaryReader =>
                           {
                             string containingAssemblyName = Decoder.ReadString(binaryReader);
                             // The version is stripped from the name used for all later lookups,
                             // so a type saved by any assembly version binds to the currently
                             // loaded one.
                             containingAssemblyName = StripVersion.Replace(containingAssemblyName, string.Empty);

                             // The culture, public key, key token and custom parts are stripped
                             // only from this copy, which serves only for the "Custom" check
                             // below. The lookups keep the culture and key parts of the name.
                             string strippedName = StripCulture.Replace(containingAssemblyName, string.Empty);
                             strippedName = StripPublicKey.Replace(strippedName, string.Empty);
                             strippedName = StripPublicKeyToken.Replace(strippedName, string.Empty);
                             strippedName = StripCustom.Replace(strippedName, string.Empty);

                             // The check runs after the named parts have been stripped, so
                             // "Custom" here means it appears in the assembly or type name itself
                             // and not in one of those parts.
                             if (strippedName.Contains("Custom"))
                             {
                               try
                               {
                                 // For these names, the string read first is passed to
                                 // TypeLoader.GetType on its own, and the second string is not
                                 // read on this path. The stream position therefore differs from
                                 // the default path below.
                                 return TypeLoader.GetType(containingAssemblyName);
                               }
                               catch
                               {
                                 try
                                 {
                                   // If the direct load throws, the old namespace is rewritten to
                                   // its current one and the load is tried again.
                                   return TypeLoader.GetType(TypeBinder.ResolveNamespace(containingAssemblyName));
                                 }
                                 catch { }
                               }
                             }

                             // The default path reads the type name as a second string and binds
                             // it together with the assembly name.
                             string name = Decoder.ReadString(binaryReader);
                             return Encoder.Configuration.Binder.BindToType(containingAssemblyName, name);
                           };

      // The binder is set after the TypeReader delegate is created, but that delegate reads
      // Encoder.Configuration.Binder only when a type is read, so it uses TypeBinder.
      Encoder.Configuration.Binder = TypeBinder.Instance;
      
      // Type codes are registered before the per-area encoders, which rely on these codes already
      // being in place.
      RegisterTypeCodes();

      SerializationMath.RegisterEncoders();
      SerializationGeometry.RegisterEncoders();
      SerializationMedia.RegisterEncoders();
      SerializationDomain.RegisterEncoders();
      SerializationAdjustment.RegisterEncoders();

      // The flag is set only at the end, so a throw part-way leaves it false. A later call then
      // registers the resolvers again but throws on the first type code that is already
      // registered. The flag is not synchronised, so concurrent first calls can both run
      // registration.
      registered = true;
    }

    /// <summary>
    /// Reads a single version byte and rejects any record whose version differs, so a record
    /// written with another layout fails fast instead of being misread.
    /// </summary>
    internal static void ReadAndValidateVersion(BinaryReader br, byte expectedVersion)
    {
      // Any mismatch is rejected, whether the stored version is older or newer than expected.
      if (expectedVersion != Decoder.ReadByte(br))
      {
        throw new InvalidDataException("Encoded object version does not match expected version");
      }
    }

    /// <summary>
    /// Writes the version byte that ReadAndValidateVersion expects first in the record.
    /// </summary>
    internal static void WriteVersion(BinaryWriter bw, byte recordVersion)
    {
      Encoder.WriteByte(bw, recordVersion, false);
    }

    /// <summary>
    /// Each code is persisted in the data, so a code must keep its type forever. Changing or
    /// reusing a code makes existing saved data decode as the wrong type. New entries need a code
    /// unused by any entry.
    /// </summary>
    private static void RegisterTypeCodes()
    {
      // The types that this table names (a library of generic point sets, shapes, grids, storage, job and
      // documentation records) are in no part of this program, so no value of them is ever written or read here.
#if TYPE_CODE_LIBRARY
      var typeCodes = new[]
                      {
                        new {c = 80, t = typeof(Points<float>) }, 
                        new {c = 81, t = typeof(Boundary<float>) }, 
                        new {c = 82, t = typeof(LinkedPoints<float>) }, 
                        new {c = 96, t = typeof(Points<double>) }, 
                        new {c = 97, t = typeof(Boundary<double>) }, 
                        new {c = 98, t = typeof(LinkedPoints<double>) }, 
                        new {c = 99, t = typeof(Points<int>) }, 
                        new {c = 100, t = typeof(Boundary<int>) }, 
                        new {c = 101, t = typeof(LinkedPoints<int>) }, 
                        new {c = 102, t = typeof(Points<long>) }, 
                        new {c = 103, t = typeof(Boundary<long>) }, 
                        new {c = 104, t = typeof(LinkedPoints<long>) }, 
                        new {c = 105, t = typeof(HashPoints<long>) }, 
                        new {c = 106, t = typeof(Points<short>) }, 
                        new {c = 107, t = typeof(Boundary<short>) }, 
                        new {c = 108, t = typeof(LinkedPoints<short>) }, 
                        new {c = 109, t = typeof(Points<byte>) }, 
                        new {c = 110, t = typeof(Boundary<byte>) }, 
                        new {c = 111, t = typeof(LinkedPoints<byte>) }, 
                        new {c = 112, t = typeof(HashPoints<byte>) }, 
                        new {c = 113, t = typeof(Points<uint>) }, 
                        new {c = 114, t = typeof(Boundary<uint>) }, 
                        new {c = 115, t = typeof(LinkedPoints<uint>) }, 
                        new {c = 116, t = typeof(Points<ulong>) }, 
                        new {c = 117, t = typeof(Boundary<ulong>) }, 
                        new {c = 118, t = typeof(LinkedPoints<ulong>) }, 
                        new {c = 119, t = typeof(Points<ushort>) }, 
                        new {c = 120, t = typeof(Boundary<ushort>) }, 
                        new {c = 121, t = typeof(LinkedPoints<ushort>) }, 
                        new {c = 122, t = typeof(BackLinkedPoints<ushort>) }, 
                        new {c = 123, t = typeof(Points<sbyte>) }, 
                        new {c = 124, t = typeof(Boundary<sbyte>) }, 
                        new {c = 125, t = typeof(LinkedPoints<sbyte>) }, 
                        new {c = 126, t = typeof(Points<Half>) }, 
                        new {c = 127, t = typeof(Boundary<Half>) }, 
                        new {c = 128, t = typeof(LinkedPoints<Half>) }, 
                        new {c = 129, t = typeof(Points<decimal>) }, 
                        new {c = 130, t = typeof(Boundary<decimal>) }, 
                        new {c = 131, t = typeof(LinkedPoints<decimal>) }, 
                        new {c = 132, t = typeof(Points<DateTime>) }, 
                        new {c = 133, t = typeof(Boundary<DateTime>) }, 
                        new {c = 134, t = typeof(LinkedPoints<DateTime>) }, 
                        new {c = 135, t = typeof(Points<TimeSpan>) }, 
                        new {c = 136, t = typeof(Boundary<TimeSpan>) }, 
                        new {c = 137, t = typeof(LinkedPoints<TimeSpan>) }, 
                        new {c = 138, t = typeof(BackLinkedPoints<TimeSpan>) }, 
                        
                        new {c = 224, t = typeof(Points<Vector2<float>>) }, 
                        new {c = 225, t = typeof(Boundary<Vector2<float>>) }, 
                        new {c = 226, t = typeof(LinkedPoints<Vector2<float>>) }, 
                        new {c = 227, t = typeof(Points<Vector2<double>>) }, 
                        new {c = 228, t = typeof(Boundary<Vector2<double>>) }, 
                        new {c = 229, t = typeof(LinkedPoints<Vector2<double>>) }, 
                        new {c = 230, t = typeof(Points<Vector2<int>>) }, 
                        new {c = 231, t = typeof(Boundary<Vector2<int>>) }, 
                        new {c = 232, t = typeof(LinkedPoints<Vector2<int>>) }, 
                        new {c = 233, t = typeof(Points<Vector2<long>>) }, 
                        new {c = 234, t = typeof(Boundary<Vector2<long>>) }, 
                        new {c = 235, t = typeof(LinkedPoints<Vector2<long>>) }, 
                        new {c = 236, t = typeof(HashPoints<Vector2<long>>) }, 
                        new {c = 237, t = typeof(Points<Vector2<short>>) }, 
                        new {c = 238, t = typeof(Boundary<Vector2<short>>) }, 
                        new {c = 239, t = typeof(LinkedPoints<Vector2<short>>) }, 
                        
                        new {c = 256, t = typeof(Points<Vector3<float>>) }, 
                        new {c = 257, t = typeof(Boundary<Vector3<float>>) }, 
                        new {c = 288, t = typeof(Points<Vector4<float>>) }, 
                        new {c = 289, t = typeof(Boundary<Vector4<float>>) }, 
                        new {c = 290, t = typeof(LinkedPoints<Vector4<float>>) }, 
                        
                        new {c = 4096, t = typeof(Point2<float>) }, 
                        new {c = 4097, t = typeof(Size<float>) }, 
                        new {c = 4098, t = typeof(Rect<float>) }, 
                        new {c = 4099, t = typeof(ColorTransform) }, 
                        new {c = 4100, t = typeof(Point2<double>) }, 
                        new {c = 4101, t = typeof(ColorOffset) }, 
                        new {c = 4102, t = typeof(ElementColor) }, 
                        new {c = 4103, t = typeof(Size<double>) }, 
                        new {c = 4104, t = typeof(CoordinateOrder) }, 
                        new {c = 4105, t = typeof(Point2<int>) }, 
                        new {c = 4106, t = typeof(Size<int>) }, 
                        new {c = 4107, t = typeof(Rect<int>) }, 
                        new {c = 4108, t = typeof(Point2<long>) }, 
                        new {c = 4109, t = typeof(Size<long>) }, 
                        new {c = 4110, t = typeof(Rect<long>) }, 
                        new {c = 4111, t = typeof(Point2<short>) }, 
                        new {c = 4112, t = typeof(Size<short>) }, 
                        new {c = 4113, t = typeof(Rect<short>) }, 
                        new {c = 4114, t = typeof(Point2<ushort>) }, 
                        new {c = 4115, t = typeof(Size<ushort>) }, 
                        new {c = 4116, t = typeof(Double32) }, 
                        new {c = 4117, t = typeof(Rect<ushort>) }, 
                        new {c = 4118, t = typeof(Point2<uint>) }, 
                        new {c = 4119, t = typeof(Half2) }, 
                        new {c = 4120, t = typeof(Size<uint>) }, 
                        new {c = 4121, t = typeof(Rect<uint>) }, 
                        new {c = 4122, t = typeof(Point2<ulong>) }, 
                        new {c = 4123, t = typeof(Point2<decimal>) }, 
                        new {c = 4124, t = typeof(Size<ulong>) }, 
                        new {c = 4125, t = typeof(Rect<ulong>) }, 
                        new {c = 4126, t = typeof(Point2<sbyte>) }, 
                        new {c = 4127, t = typeof(Size<sbyte>) }, 
                        new {c = 4128, t = typeof(Rect<sbyte>) }, 
                        new {c = 4352, t = typeof(Point2<Half>) }, 
                        new {c = 4353, t = typeof(Size<Half>) }, 
                        new {c = 4354, t = typeof(Rect<Half>) }, 
                        new {c = 4355, t = typeof(Matrix2x2<float>) }, 
                        new {c = 4356, t = typeof(Extent) }, 
                        new {c = 4357, t = typeof(Matrix2x2<double>) }, 
                        new {c = 4358, t = typeof(Matrix3x3<float>) }, 
                        new {c = 4359, t = typeof(Point2<Double32>) }, 
                        new {c = 4360, t = typeof(PerspectiveTransform) }, 
                        new {c = 4361, t = typeof(ImageElementType) }, 
                        new {c = 4362, t = typeof(HomogeneousTransform) }, 
                        new {c = 4363, t = typeof(Matrix3x3<double>) }, 
                        new {c = 4364, t = typeof(Size<Double32>) }, 
                        new {c = 4365, t = typeof(Matrix4x4) }, 
                        new {c = 4366, t = typeof(Rect<Double32>) }, 
                        new {c = 4416, t = typeof(Line2<float>) }, 
                        new {c = 4417, t = typeof(Line2<double>) }, 
                        new {c = 4418, t = typeof(Line2<int>) }, 
                        new {c = 4419, t = typeof(Ellipse2<float>) }, 
                        new {c = 4420, t = typeof(PolyLine<float>) }, 
                        new {c = 4421, t = typeof(Triangle<float>) }, 
                        new {c = 4480, t = typeof(Line3<float>) }, 
                        new {c = 4481, t = typeof(Line3<double>) }, 
                        new {c = 4482, t = typeof(Line3<int>) }, 
                        new {c = 4483, t = typeof(Ellipse3<float>) }, 
                        new {c = 4484, t = typeof(Ellipse3<double>) }, 
                        new {c = 4485, t = typeof(Ellipse3<int>) }, 
                        new {c = 4486, t = typeof(Ellipse3<DateTime>) }, 
                        new {c = 4487, t = typeof(Triangle<Vector3<float>>) }, 
                        new {c = 4488, t = typeof(Line3<Vector3<float>>) }, 
                        new {c = 4544, t = typeof(Box2<float>) }, 
                        new {c = 4545, t = typeof(Box2<double>) }, 
                        new {c = 4546, t = typeof(Box2<int>) }, 
                        new {c = 4547, t = typeof(Circle2<float>) }, 
                        new {c = 4548, t = typeof(Circle2<double>) }, 
                        new {c = 4549, t = typeof(Circle2<int>) }, 
                        new {c = 4550, t = typeof(Box3<float>) }, 
                        new {c = 4551, t = typeof(Box3<double>) }, 
                        new {c = 4552, t = typeof(Vector3BoboxesPoolMemory<float>) },
                        new {c = 4553, t = typeof(Box3<int>) }, 
                        new {c = 4554, t = typeof(PointCloudPool) }, 
                        new {c = 4555, t = typeof(Vector3PoolMemory<float>) }, 
                        new {c = 4608, t = typeof(Plane3<float>) }, 
                        new {c = 4609, t = typeof(Plane3<double>) }, 
                        new {c = 4610, t = typeof(Plane3<int>) }, 
                        new {c = 4611, t = typeof(Plane3<DateTime>) }, 
                        new {c = 4612, t = typeof(Ellipsoid<float>) }, 
                        new {c = 4613, t = typeof(Ellipsoid<double>) }, 
                        new {c = 4672, t = typeof(Mesh<float>) }, 
                        new {c = 4673, t = typeof(TriangleMesh<float>) },
                        new {c = 4813, t = typeof(TriangularMesh<float>) },
                        new {c = 4674, t = typeof(Mesh<double>) },
                        new {c = 4675, t = typeof(TriangleMesh<double>) }, 
                        new {c = 4736, t = typeof(Cylinder3<float>) }, 
                        new {c = 4737, t = typeof(TriangleMesh<int>) }, 
                        new {c = 4738, t = typeof(Cylinder3<double>) }, 
                        new {c = 4739, t = typeof(TriangleMesh<short>) }, 
                        new {c = 4740, t = typeof(AlgebraicLine3<float>) }, 
                        new {c = 4741, t = typeof(TriangleMesh<long>) }, 
                        new {c = 4742, t = typeof(Cylinder3<int>) }, 
                        new {c = 4743, t = typeof(TriangleMesh<float>) }, 
                        new {c = 4744, t = typeof(Cylinder3<DateTime>) }, 
                        new {c = 4745, t = typeof(Mesh<double>) }, 
                        new {c = 4746, t = typeof(Mesh<int>) }, 
                        new {c = 4747, t = typeof(Mesh<long>) }, 
                        new {c = 4748, t = typeof(Polygon<float>) }, 
                        new {c = 4749, t = typeof(Polygon<double>) }, 
                        new {c = 4800, t = typeof(TriangleMesh<float>) },
                        new {c = 4801, t = typeof(Mesh<float>) },
                        new {c = 4802, t = typeof(TriangleMesh<Vector3<float>>) },
                        new {c = 4803, t = typeof(Mesh<Vector3<double>>) },
                        new {c = 4804, t = typeof(TriangularMeshNospace<float>) },
                        new {c = 4805, t = typeof(TriangularMeshNospace<double>) },
                        new {c = 4806, t = typeof(Mesh<Vector3<float>>) },
                        new {c = 4807, t = typeof(TriangleMesh<Vector3<double>>) },
                        new {c = 4808, t = typeof(TriangleMesh<DateTime>) },
                        new {c = 4809, t = typeof(TriangleMeshNospace<float>) },
                        new {c = 4810, t = typeof(TriangleMeshNospace<double>) },
                        new {c = 4864, t = typeof(ScalarFunction2<float>) }, 
                        new {c = 4865, t = typeof(LineStrip2<float>) }, 
                        new {c = 4866, t = typeof(VectorFunction2<float>) }, 
                        new {c = 4867, t = typeof(SplineCurve2<float>) }, 
                        new {c = 4868, t = typeof(LineStrip2<double>) }, 
                        new {c = 4869, t = typeof(SplineCurve2<double>) }, 
                        new {c = 4928, t = typeof(ScalarFunction3<float>) }, 
                        new {c = 4930, t = typeof(VectorFunction3<float>) }, 
                        new {c = 4931, t = typeof(LineStrip3<float>) }, 
                        new {c = 4993, t = typeof(SplineCurve3<float>) }, 
                        new {c = 4992, t = typeof(UniSplineCurve3<float>) }, 
                        new {c = 4994, t = typeof(SplineCurve3<double>) }, 
                        new {c = 4995, t = typeof(LineStrip3<double>) }, 
                        new {c = 4996, t = typeof(UniSplineCurve3<double>) }, 
                        new {c = 4997, t = typeof(LineStrip3<int>) }, 
                        new {c = 4998, t = typeof(SplineCurve3<long>) }, 
                        new {c = 4999, t = typeof(SplineCurve3<short>) }, 
                        new {c = 5000, t = typeof(SplineCurve3<int>) }, 
                        new {c = 5001, t = typeof(UniSplineCurve3<int>) }, 
                        new {c = 5002, t = typeof(SplineCurve3<long>) }, 
                        new {c = 5003, t = typeof(SplineCurve3<decimal>) }, 
                        new {c = 5004, t = typeof(SplineCurve3<DateTime>) }, 
                        new {c = 5005, t = typeof(SplineCurve3<uint>) }, 
                        new {c = 8192, t = typeof(ScalarFunction3<double>) },
                        new {c = 8193, t = typeof(VectorFunction3<double>) },
                        new {c = 5056, t = typeof(ScalarSurface3<float>) }, 
                        new {c = 4129, t = typeof(Range3<float>) }, 
                        new {c = 4367, t = typeof(Bend3<float>) },
                        new {c = 4368, t = typeof(Range1<float>) },
                        new {c = 4369, t = typeof(Range2<float>) }, 
                        new {c = 240, t = typeof(DirectionalTransform<float>) }, 
                        new {c = 241, t = typeof(Transform<float>) }, 
                        new {c = 242, t = typeof(RigidBodyTransform) }, 
                        new {c = 5120, t = typeof(Arc3<float>) }, 
                        new {c = 5121, t = typeof(Wire3<float>) }, 
                        new {c = 5122, t = typeof(Wire3<double>) }, 
                        new {c = 5123, t = typeof(Arc3<double>) }, 
                        new {c = 5124, t = typeof(Range3<int>) }, 
                        new {c = 5125, t = typeof(FscComment) }, 
                        new {c = 5126, t = typeof(Wire3<int>) }, 
                        new {c = 5127, t = typeof(Wire3<uint>) }, 
                        new {c = 5128, t = typeof(Range3<uint>) }, 
                        new {c = 258, t = typeof(Transform<double>) }, 
                        new {c = 139, t = typeof(BackLinkedPoints<long>) }, 
                        new {c = 4811, t = typeof(TriangularMesh<double>) }, 
                        new {c = 4812, t = typeof(TriangularMesh<int>) }, 
                        new {c = 4422, t = typeof(Ellipse2<double>) }, 
                        new {c = 4870, t = typeof(ScalarFunction2<double>) }, 
                        new {c = 4871, t = typeof(VectorFunction2<double>) }, 
                        new {c = 4872, t = typeof(ScalarSurface2<float>) }, 
                        new {c = 8448, t = typeof(MatrixNxM) }, 
                        new {c = 8449, t = typeof(VectorN) }, 
                        new {c = 140, t = typeof(HashPoints<int>) }, 
                        new {c = 141, t = typeof(BackLinkedPoints<int>) }, 
                        new {c = 142, t = typeof(NumberedPoints<int>) }, 
                        new {c = 4130, t = typeof(Range2<int>) }, 
                        new {c = 4131, t = typeof(Range2<double>) }, 
                        new {c = 4132, t = typeof(Range1D<Length>) }, 
                        new {c = 4133, t = typeof(Range3<double>) }, 
                        new {c = 4370, t = typeof(Bend3<double>) }, 
                        new {c = 4371, t = typeof(ScalarSurface2<double>) }, 
                        new {c = 4372, t = typeof(ScalarSurface3<double>) }, 
                        new {c = 4489, t = typeof(Rect3<float>) }, 
                        new {c = 4556, t = typeof(RenderGroup) }, 
                        new {c = 4557, t = typeof(Matrix4x4) }, 
                        new {c = 4558, t = typeof(SimpleMaterial) }, 
                        new {c = 4559, t = typeof(Texture) }, 
                        new {c = 4560, t = typeof(Image.Tile) }, 
                        new {c = 8528, t = typeof(Vector2Double32) }, 
                        new {c = 8529, t = typeof(CompressedImage.Tile) }, 
                        new {c = 8530, t = typeof(Image) }, 
                        new {c = 8531, t = typeof(CompressedImage) }, 
                        new {c = 8532, t = typeof(Image) }, 
                        new {c = 8533, t = typeof(Tile) }, 
                        new {c = 8534, t = typeof(TextureParameter) }, 
                        new {c = 8535, t = typeof(ProcessingParameterSet) }, 
                        new {c = 8512, t = typeof(RgbColor) }, 
                        new {c = 8513, t = typeof(Apply) }, 
                        new {c = 8514, t = typeof(Bind) }, 
                        new {c = 5129, t = typeof(Index<uint>) }, 
                        new {c = 5130, t = typeof(Mapping<uint>) }, 
                        new {c = 5131, t = typeof(FarmHand) }, 
                        new {c = 5132, t = typeof(Index<byte>) }, 
                        new {c = 5133, t = typeof(Workload) }, 
                        new {c = 5134, t = typeof(FarmTask) }, 
                        new {c = 5135, t = typeof(Index<long>) }, 
                        new {c = 5136, t = typeof(Mapping<long>) }, 
                        new {c = 5137, t = typeof(IoOperation) }, 
                        new {c = 5138, t = typeof(Index<ulong>) }, 
                        new {c = 5139, t = typeof(MeteorMarker) }, 
                        new {c = 5140, t = typeof(Bspcurve<float>) }, 
                        new {c = 5141, t = typeof(Index<ushort>) }, 
                        new {c = 5142, t = typeof(Index<short>) }, 
                        new {c = 5143, t = typeof(FarmNetwork) }, 
                        new {c = 5144, t = typeof(Mapping<ushort>) }, 
                        new {c = 5145, t = typeof(ScaleRange) }, 
                        new {c = 5146, t = typeof(ExecutionProfile) }, 
                        new {c = 5147, t = typeof(WorkerThread) }, 
                        new {c = 5148, t = typeof(WorkPackage) }, 
                        new {c = 5149, t = typeof(Thumbnail) }, 
                        new {c = 5150, t = typeof(Index<Vector3<int>>) }, 
                        new {c = 5151, t = typeof(Index<Vector2<int>>) }, 
                        new {c = 5152, t = typeof(Index<int>) }, 
                        new {c = 5153, t = typeof(FarmDocumentation) }, 
                        new {c = 5154, t = typeof(SelfIntersections) }, 
                        new {c = 5155, t = typeof(Observation) }, 
                        new {c = 5156, t = typeof(Prefilter) }, 
                        new {c = 5157, t = typeof(CurveSegment) }, 
                        new {c = 5158, t = typeof(Contiguous) }, 
                        new {c = 5159, t = typeof(Lason) }, 
                        new {c = 5160, t = typeof(Method) }, 
                        new {c = 5161, t = typeof(CorrelationModel) }, 
                        new {c = 5162, t = typeof(Tin25DPool) }, 
                        new {c = 5163, t = typeof(Index<ushort2>) }, 
                        new {c = 4873, t = typeof(Bend3<DateTime>) }, 
                        new {c = 4874, t = typeof(TriangleMesh<long>) }, 
                        new {c = 4134, t = typeof(Range3<long>) }, 
                        new {c = 4490, t = typeof(TriangleMesh<Vector3<float>>) }, 
                        new {c = 5164, t = typeof(DtmStorageBlock) }, 
                        new {c = 5165, t = typeof(DtmLeafNode<float>) }, 
                        new {c = 5166, t = typeof(ShmResource<byte>) }, 
                        new {c = 5167, t = typeof(DtmLeafNode<short>) }, 
                        new {c = 5168, t = typeof(DtmLeafNode<int>) }, 
                        new {c = 5169, t = typeof(DtmLeafNode<sbyte>) }, 
                        new {c = 5170, t = typeof(DtmLeafNode<long>) }, 
                        new {c = 5171, t = typeof(MultiDescriptor) }, 
                        new {c = 5172, t = typeof(ConversionOptions) }, 
                        new {c = 5173, t = typeof(DtmIndexNode<float>) }, 
                        new {c = 5174, t = typeof(GridConversion) }, 
                        new {c = 5175, t = typeof(ConversionStep) }, 
                        new {c = 5176, t = typeof(DtmRoot<int>) }, 
                        new {c = 5177, t = typeof(Persistence.Dom.Store) }, 
                        new {c = 5178, t = typeof(Mapping2D) }, 
                        new {c = 5179, t = typeof(ElementConversionStep) }, 
                        new {c = 5180, t = typeof(DtmIndexNode<byte>) }, 
                        new {c = 5181, t = typeof(ImageBlock) }, 
                        new {c = 5182, t = typeof(Descriptor) }, 
                        new {c = 5183, t = typeof(DtmStore) }, 
                        new {c = 5184, t = typeof(DtmHandle) }, 
                        new {c = 5185, t = typeof(ConsistencyIndex) }, 
                        new {c = 5186, t = typeof(DtmRoot<uint>) }, 
                        new {c = 5187, t = typeof(Adjustment<float>) }, 
                        new {c = 5188, t = typeof(Store) }, 
                        new {c = 5189, t = typeof(DistributedLeaf<float>) }, 
                        new {c = 5190, t = typeof(DtmRoot<byte>) }, 
                        new {c = 5191, t = typeof(DistributedMapping) }, 
                        new {c = 5192, t = typeof(Workpool) }, 
                        new {c = 8576, t = typeof(Descriptor) }, 
                        new {c = 8577, t = typeof(TransactionHandler) }, 
                        new {c = 8578, t = typeof(DynamicLeaf) }, 
                        new {c = 8579, t = typeof(TransactionLog) }, 
                        new {c = 8580, t = typeof(TransactionQueue) }, 
                        new {c = 8581, t = typeof(TransactionRecord) }, 
                        new {c = 8582, t = typeof(DomainStore) }, 
                        new {c = 8583, t = typeof(Data) }, 
                        new {c = 8584, t = typeof(Session) }, 
                        new {c = 4373, t = typeof(CameraCalibration) }, 
                        new {c = 4374, t = typeof(CameraCalibrationModel) }, 
                        new {c = 4375, t = typeof(CameraCalibrationDescriptor) }, 
                        new {c = 143, t = typeof(NumberedPoints<uint>) }, 
                        new {c = 144, t = typeof(HashPoints<short>) }, 
                        new {c = 145, t = typeof(HashPoints<Vector2<int>>) }, 
                        new {c = 5376, t = typeof(AlignmentResult) }, 
                        new {c = 5377, t = typeof(ParameterSet) }, 
                        new {c = 5378, t = typeof(AlignmentVariables) }, 
                        new {c = 5379, t = typeof(ControlPointChange) }, 
                        new {c = 5380, t = typeof(CameraModelBase) }, 
                        new {c = 5381, t = typeof(CameraModelJaehne1996) }, 
                        new {c = 5383, t = typeof(AutopositioningModified) }, 
                        new {c = 5382, t = typeof(AutopositioningModifiedByComparisonRuns) }, 
                        new {c = 5193, t = typeof(Network) }, 
                        new {c = 146, t = typeof(ExplicitMetaIndex) }, 
                        new {c = 147, t = typeof(ExplicitMetaSlice) }, 
                        new {c = 148, t = typeof(ExplicitMetaType) }, 
                        new {c = 149, t = typeof(ExplicitMetaString) }, 
                        new {c = 150, t = typeof(ExplicitMetaIndexedString) }, 
                        new {c = 4135, t = typeof(Range1<Length>) }, 
                        new {c = 4136, t = typeof(Range1<double>) }, 
                        new {c = 4376, t = typeof(Bend3<Vector3<float>>) }, 
                        new {c = 5440, t = typeof(QueuedRecord) }, 
                        new {c = 5441, t = typeof(Schedule) }, 
                        new {c = 5442, t = typeof(SchedulingProperties) }, 
                        new {c = 5443, t = typeof(Resource) }, 
                        new {c = 5444, t = typeof(Partlist) }, 
                        new {c = 5445, t = typeof(Task) }, 
                        new {c = 5446, t = typeof(Slot) }, 
                        new {c = 5447, t = typeof(Operation) }, 
                        new {c = 5448, t = typeof(ReservationGroup) }, 
                        new {c = 5449, t = typeof(Environment) }, 
                        new {c = 5450, t = typeof(Bay) }, 
                        new {c = 5451, t = typeof(Content) }, 
                        new {c = 5452, t = typeof(Blueprint) }, 
                        new {c = 5453, t = typeof(Illustration) }, 
                        new {c = 5454, t = typeof(Operator) }, 
                        new {c = 5455, t = typeof(Location) }, 
                        new {c = 5632, t = typeof(Template) }, 
                        new {c = 5633, t = typeof(Project) }, 
                        new {c = 5634, t = typeof(Directory) }, 
                        new {c = 5635, t = typeof(MList) }, 
                        new {c = 5636, t = typeof(Site) }, 
                        new {c = 5637, t = typeof(MDictionary) }, 
                        new {c = 5638, t = typeof(MDocument) }, 
                        new {c = 5639, t = typeof(Index<int3>) }, 
                        new {c = 5640, t = typeof(RootDictionary) }, 
                        new {c = 5641, t = typeof(PersistentDocument) }, 
                        new {c = 5642, t = typeof(Top) }, 
                        new {c = 5643, t = typeof(Index<uint2>) }, 
                        new {c = 8585, t = typeof(Connection) }, 
                        new {c = 8586, t = typeof(QueuedResults) }, 
                        new {c = 8587, t = typeof(ResultBlock) }, 
                        new {c = 8588, t = typeof(Catalog) }, 
                        new {c = 8589, t = typeof(ItemConnection) }, 
                        new {c = 8590, t = typeof(CatalogPacket) }, 
                        new {c = 8591, t = typeof(CatalogData) }, 
                        new {c = 8592, t = typeof(ItemData) }, 
                        new {c = 8593, t = typeof(Index) }, 
                        new {c = 8594, t = typeof(ObservationData) }, 
                        new {c = 8595, t = typeof(Item) }, 
                        new {c = 8596, t = typeof(ItemReference) }, 
                        new {c = 8597, t = typeof(ObservationDataOffset) }, 
                        new {c = 8598, t = typeof(Catalogs) }, 
                        new {c = 8599, t = typeof(Store) }, 
                        new {c = 8600, t = typeof(Processing) }, 
                        new {c = 8601, t = typeof(StorageProcessingState) }, 
                        new {c = 8602, t = typeof(Thread) }, 
                        new {c = 8603, t = typeof(QueuedConnection) }, 
                        new {c = 8604, t = typeof(ProcessingState) }, 
                        new {c = 8605, t = typeof(ThreadStatus) }, 
                        new {c = 8606, t = typeof(Job) }, 
                        new {c = 5006, t = typeof(SplineCurve3<DateTimeOffset>) }, 
                        new {c = 8536, t = typeof(ColorMapLut) }, 
                        new {c = 4137, t = typeof(Range3<decimal>) }, 
                        new {c = 4491, t = typeof(Circle2<double>) }, 
                        new {c = 4492, t = typeof(ParametricCurve3<float>) }, 
                        new {c = 4493, t = typeof(ParametricCurve3<double>) }, 
                        new {c = 180, t = typeof(SerializableRectangularPoints<float>) }, 
                        new {c = 5007, t = typeof(QuadPatches<Vector3<float>>) }, 
                        new {c = 5008, t = typeof(Index<long2>) }, 
                        new {c = 5009, t = typeof(QuadPatches<float>) }, 
                        new {c = 5010, t = typeof(QuadPatches<Vector3<double>>) }, 
                        new {c = 5011, t = typeof(QuadPatches<double>) }, 
                        new {c = 4377, t = typeof(Bend4<float>) }, 
                        new {c = 5194, t = typeof(Distributed25DPool<float>) }, 
                        new {c = 5195, t = typeof(Roi) }, 
                        new {c = 5196, t = typeof(DtmTriangularMeshIndexNode) }, 
                        new {c = 5197, t = typeof(DtmRoot<long>) }, 
                        new {c = 8704, t = typeof(LevelOneJob) }, 
                        new {c = 8705, t = typeof(OrthoimageMosaicLevelOneJob) }, 
                        new {c = 8714, t = typeof(UserProjectInfo) }, 
                        new {c = 8706, t = typeof(LevelTwoJob) }, 
                        new {c = 8707, t = typeof(PointCloudLevelOneJob) }, 
                        new {c = 8708, t = typeof(DigitalSurfaceModelLevelOneJob) }, 
                        new {c = 8709, t = typeof(OrthoimageMosaicLevelTwoJob) }, 
                        new {c = 8710, t = typeof(PointCloudLevelTwoJob) }, 
                        new {c = 8711, t = typeof(DigitalTerrainModelLevelOneJob) }, 
                        new {c = 8712, t = typeof(DigitalSurfaceModelLevelTwoJob) }, 
                        new {c = 8713, t = typeof(DigitalTerrainModelLevelTwoJob) }, 
                        new {c = 8715, t = typeof(VectorLevelOneJob) }, 
                        new {c = 8716, t = typeof(VectorLevelTwoJob) }, 
                        new {c = 8717, t = typeof(TexturedMeshLevelOneJob) }, 
                        new {c = 8718, t = typeof(TexturedMeshLevelTwoJob) }, 
                        new {c = 4138, t = typeof(Range2<Length>) }, 
                        new {c = 4875, t = typeof(PointsNormal<Vector3<float>>) }, 
                        new {c = 4876, t = typeof(QuadPatches<Vector4<float>>) }, 
                        new {c = 8450, t = typeof(ComplexNxM) }, 
                        new {c = 8452, t = typeof(ComplexN) }, 
                        new {c = 8453, t = typeof(ComplexNx1) }, 
                        new {c = 8451, t = typeof(BigMatrixNxM) }, 
                        new {c = 528, t = typeof(PixelNumberImage) }, 
                        new {c = 4378, t = typeof(CircularConvolution2<float>) }, 
                        new {c = 4379, t = typeof(CircularCorrelation2<float>) }, 
                        new {c = 4877, t = typeof(PolyPath3<float>) }, 
                        new {c = 5198, t = typeof(MemoryPool<Vector3BoboxesPoolMemory<float>>) }, 
                        new {c = 8537, t = typeof(Descriptor) }, 
                        new {c = 4878, t = typeof(Range1<DateTimeOffset>) }, 
                        new {c = 4879, t = typeof(PolyPathEx3<float>) }, 
                        new {c = 4380, t = typeof(CircularConvolution3<float>) }, 
                        new {c = 4381, t = typeof(DimensionBlock) }, 
                        new {c = 5199, t = typeof(Job) }, 
                        new {c = 4382, t = typeof(CircularCorrelation3<float>) }, 
                        new {c = 5012, t = typeof(PointPairCloud) }, 
                        new {c = 4423, t = typeof(Ellipse2<Vector2<float>>) }, 
                        new {c = 8768, t = typeof(SourceCodeDocumentation) }, 
                        new {c = 8771, t = typeof(ConstructorDocumentation) }, 
                        new {c = 8769, t = typeof(OwnerTypeDocumentation) }, 
                        new {c = 8770, t = typeof(DomainPropertyDocumentation) }, 
                        new {c = 4383, t = typeof(Circle2<float>) }, 
                        new {c = 4384, t = typeof(UniSplineCurve3<float>) }, 
                        new {c = 151, t = typeof(BackLinkedPoints<uint>) }, 
                        new {c = 8607, t = typeof(QueuedRecord) }, 
                        new {c = 8608, t = typeof(JobConnection) }, 
                        new {c = 4880, t = typeof(BSplineCurve<float>) }, 
                        new {c = 4882, t = typeof(BSplineCurve<double>) }, 
                        new {c = 5200, t = typeof(ProjectivePlane3<float>) }, 
                        new {c = 5201, t = typeof(Matrix3x2<float>) }, 
                        new {c = 5202, t = typeof(TriangleMeshTangentSpace<float>) }
                      };
#endif

      // Strict mode is set before any Register call, so every registration below is checked under
      // it.
      Encoder.Configuration.StrictExplicitTypeCodes = true;
      
      // Dates are stored as UTC, so they read back the same on every time zone.
      Encoder.Configuration.DateTimeBehavior = DateTimeBehavior.Utc;
      
#if TYPE_CODE_LIBRARY
      foreach (var typeCode in typeCodes)
      {
        // Register returning false aborts the whole setup with an exception, leaving registration
        // incomplete.
        if(!Encoder.Register(typeCode.c, typeCode.t))
        {
          // The message shows the type, not the numeric code, so the entry must be looked up by
          // type in the table above.
          throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
            "Supplied type code {0} has already been registered", typeCode.t));
        }
      }
#endif
    }
    
    #endregion
    
    #region nested types
    
    /// <summary>
    /// Binds stored assembly and type names to types. Names under a namespace from an earlier
    /// release are remapped to the current namespace so older projects still load.
    /// </summary>
    private sealed class TypeBinder : Cyvovan.Persistence.Serialization.Binder
    {
      /// <summary>
      /// Keys are old namespace prefixes and values are their replacements. The key order during
      /// enumeration is not defined, so the longest key that prefixes a name is the one used.
      /// </summary>
      private static readonly ConcurrentDictionary<string, string> NamespaceMapping;

      private static readonly TypeBinder instance;

      private TypeBinder()
      {
        
      }
      
      #region static methods
      
      public static TypeBinder Instance { get { return instance; } }
      
      #endregion

      #region instance methods

      /// <summary>
      /// Replaces the longest matching old prefix. Replace also swaps every other occurrence
      /// of that key in the string. A name with no matching prefix is returned unchanged.
      /// </summary>
      public static string ResolveNamespace(object name)
      {
        KeyValuePair<string, string>? best = null;
        using (var mappingEnumerator = NamespaceMapping.GetEnumerator())
        {
          while (mappingEnumerator.MoveNext())
          {
            var mapping = mappingEnumerator.Current;
            // The name is cast to string here, so passing a non-string throws
            // InvalidCastException.
            if (((string)name).StartsWith(mapping.Key) &&
                (best == null || mapping.Key.Length > best.Value.Key.Length))
            {
              best = mapping;
            }
          }
        }

        if (best != null)
        {
          return ((string)name).Replace(best.Value.Key, best.Value.Value);
        }

        return (string)name;
      }
      
      public override Type BindToType(string assemblyName, string typeName)
      {
        // The base binder runs first, so remapping is only tried for names it cannot resolve.
        Type result = base.BindToType(assemblyName, typeName);

        if (result != null)
        {
          return result;
        }

        // Only the text before the first comma, the simple assembly name, is looked up, and it
        // must match a key exactly. A namespace that only starts with a key is not remapped here.
        var assemblyMap = assemblyName.Split(new [] {','});
        string value;
        if (!NamespaceMapping.TryGetValue(assemblyMap[0], out value))
        {
          return result;
        }

        // Each occurrence of the old name is replaced in both the assembly and the type name,
        // since they share it as a prefix.
        assemblyName = assemblyName.Replace(assemblyMap[0], value);
        typeName = typeName.Replace(assemblyMap[0], value);
        // If the remapped type still cannot be loaded, the outcome is whatever TypeLoader.GetType
        // does for that name.
        return TypeLoader.GetType(Assembly.CreateQualifiedName(assemblyName, typeName));
      }
      
      #endregion

      /// <summary>
      /// The static constructor fills the mapping before the single instance is created, so
      /// Instance never sees an empty map.
      /// </summary>
      static TypeBinder()
      {
        NamespaceMapping = new ConcurrentDictionary<string, string>(new Dictionary<string, string>
        {
          {"Imagine.Sprout.Infrastructure", "Alrinor.Sprout.Infrastructure"}, 
          {"Imagine", "Alrinor.Sprout"}, 
          {"Cyvovan.Persistence.kDom", "Alrinor.Sprout.Persistence.Dom"}
        });

        instance = new TypeBinder();
      }
    }

    #endregion
  }
}
