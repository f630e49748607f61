/*
 * Reads and replaces the smart rover certificate records of a service package, with each method
 * working in its own context. UpdateSmartRovers validates every supplied certificate through the
 * authorization service and adds those whose thumbprint is not stored yet. It then removes stored
 * rovers whose thumbprint was not supplied and saves once at the end.
 */
namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories;

using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;
using Alrinor.Spider.BusinessCenter.Core.Model.Dtos;
using Alrinor.Spider.BusinessCenter.Core.Repositories;
using Alrinor.Spider.BusinessCenter.Core.Services;

internal sealed class EFSmartRoversRepository : EFBaseRepository, ISmartRoversRepository
{
    private readonly IAuthorizationService _authorizationService;

    public EFSmartRoversRepository(IAuthorizationService authorizationService, ISbcDbContextProvider sbcContextProvider, IDateProvider dateProvider)
        : base(sbcContextProvider, dateProvider)
    {
        _authorizationService = authorizationService;
    }

    SmartRoverDto ISmartRoversRepository.GetSmartRover(int smartRoverId)
    {
        using var contex = OpenContext();
        // Returns null when no rover has the given id.
        return contex.SmartRovers.FirstOrDefault(y => y.Id == smartRoverId)?.ToModel();
    }

    IList<SmartRoverDto> ISmartRoversRepository.GetSmartRoversForArticle(int servicePackageId)
    {
        using var context = OpenContext();
        // AsEnumerable ends the database query here, so ToModel runs on the loaded rows in memory.
        return context.SmartRovers.Where(sr => sr.ServicePackageId == servicePackageId).AsEnumerable().Select(y => y.ToModel()).ToList();
    }

    bool ISmartRoversRepository.UpdateSmartRovers(int servicePackageId, List<byte[]> smartRoverCertificates)
    {
        using var context = OpenContext();
        var smartRovers = context.SmartRovers.Where(sr => sr.ServicePackageId == servicePackageId).ToArray();
        var thumbprints = new List<string>();
        if (smartRoverCertificates != null)
        {
            foreach (var certificateBytes in smartRoverCertificates)
            {
                var result = _authorizationService.ValidateSmartRoverCertificate(certificateBytes);
                // A single invalid certificate returns false before SaveChanges, so none of the
                // pending additions or removals are stored.
                if (result.ValidationResult != Core.Model.Dtos.SmartRoverCertificateValidationResultType.Valid)
                {
                    return false;
                }

                thumbprints.Add(result.Thumbprint);
                // Matching is by thumbprint against the rows loaded before the loop, and a
                // matching row is kept unchanged.
                var smartRover = smartRovers.FirstOrDefault(x => x.CertificateThumbprint == result.Thumbprint);

                if (smartRover == null)
                {
                    context.SmartRovers.Add(new Core.Model.SmartRovers
                    {
                        ServicePackageId = servicePackageId,
                        ClientAppName = result.ClientName,
                        Company = result.CompanyName,
                        CertificateThumbprint = result.Thumbprint,
                        Certificate = certificateBytes
                    });
                }
            }
        }

        // Stored rovers whose thumbprint was not supplied are deleted, and a null list removes
        // every rover of the package. Example: stored A and B with B and C supplied keeps B, adds
        // C and removes A.
        foreach (var smartRover in smartRovers)
        {
            if (thumbprints.Contains(smartRover.CertificateThumbprint))
            {
                continue;
            }

            context.SmartRovers.Remove(smartRover);
        }

        context.SaveChanges();
        return true;
    }
}
