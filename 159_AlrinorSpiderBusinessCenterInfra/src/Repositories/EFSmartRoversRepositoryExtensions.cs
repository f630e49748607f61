/*
 * Maps a smart rover entity to its DTO field by field; the Certificate byte array is assigned by
 * reference, so the DTO and the entity share the same array.
 */
namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories;

using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;

internal static class EFSmartRoversRepositoryExtensions
{
    internal static SmartRoverDto ToModel(this SmartRovers smartRover)
    {
        return new SmartRoverDto
        {
            Id = smartRover.Id,
            ServicePackageId = smartRover.ServicePackageId,
            ClientAppName = smartRover.ClientAppName,
            Company = smartRover.Company,
            CertificateThumbprint = smartRover.CertificateThumbprint,
            Certificate = smartRover.Certificate
        };
    }
}
