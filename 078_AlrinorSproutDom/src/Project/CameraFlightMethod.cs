/*
 * Lists camera flight methods, numbered in declaration order with Undefined as zero.
 */
namespace Alrinor.Sprout.Dom.Project
{
    public enum CameraFlightMethod
    {
        Undefined,

        ViewPoints,

        OrbitView,

        LookAround,

        FlyAlong,
    }
}
