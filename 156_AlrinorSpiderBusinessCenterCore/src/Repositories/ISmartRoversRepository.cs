/*
 * Declares smart rover access: one by id, the list for a service package, and updating a package
 * from raw certificate byte arrays with a bool result.
 */
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

namespace Alrinor.Spider.BusinessCenter.Core.Repositories
{
    public interface ISmartRoversRepository
    {
        SmartRoverDto GetSmartRover(int smartRoverId);

        IList<SmartRoverDto> GetSmartRoversForArticle(int servicePackageId);

        bool UpdateSmartRovers(int servicePackageId, List<byte[]> smartRoverCertificates);
    }
}
