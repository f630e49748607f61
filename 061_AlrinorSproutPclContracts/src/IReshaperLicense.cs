/*
 * Declares a single check that reports whether a license is valid.
 */
namespace Alrinor.Sprout.Pcl.Contracts
{
    public interface IReshaperLicense
    {
        bool IsLicenseValid();
    }
}
