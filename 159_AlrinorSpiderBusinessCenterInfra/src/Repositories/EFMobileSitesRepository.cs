/*
 * Stores the list of mobile web sites and reads the predefined sites, keeping a per-site SortId
 * that sets display order. Each method opens its own context and materializes its results before
 * that context is disposed. Inserts append at the end of the order, deletes close the gap, and
 * moves shift neighbours and then renumber every site from 1, so SortId stays a dense sequence.
 * The backend query supports either a single-site lookup or a sorted, paged listing with a total
 * count.
 */
namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    using System.Collections.Generic;
    using System.Linq;
    using Core.Model;
    using Core.Repositories;
    using Core.Services;
    using Tools;

    internal sealed class EFMobileSitesRepository : EFBaseRepository, IMobileSitesRepository
    {
        public EFMobileSitesRepository(ISbcDbContextProvider sbcContextProvider, IDateProvider dateProvider)
            : base(sbcContextProvider, dateProvider)
        {

        }

        IList<MobileSiteModel> IMobileSitesRepository.GetPredefinedSites()
        {
            using (var dbContext = this.OpenContext())
            {
                // Predefined sites are ordered by Id, not SortId, and carry their image bytes,
                // unlike GetSites below, which returns only label, URL and id in SortId order.
                var predefs = dbContext.MobileWebSitesPredefined.OrderBy(x => x.Id).Select(x =>
                    new MobileSiteModel
                    {
                        Id = x.Id,
                        Label = x.Label,
                        Url = x.Url,
                        Image = new MobileSiteImage
                        {
                            Data = x.ImageData,
                            ContentType = x.ImageContentType
                        }
                    });

                return predefs.ToList();
            }
        }

        IList<MobileSiteInfo> IMobileSitesRepository.GetSites()
        {
            using (var dbContext = this.OpenContext())
            {
                var sites = dbContext.MobileWebSites.OrderBy(x => x.SortId).Select(x =>
                    new MobileSiteInfo
                    {
                        Label = x.Label,
                        Url = x.Url,
                        Id = x.Id
                    });

                return sites.ToList();
            }
        }

        MobileSiteImage IMobileSitesRepository.GetImage(int imageId)
        {
            using (var dbContext = this.OpenContext())
            {
                // The argument is matched against the site Id, and null is returned when no site
                // has it.
                var site = dbContext.MobileWebSites.SingleOrDefault(x => imageId == x.Id);
                if (null == site)  return null;

                return new MobileSiteImage
                {
                    Data = site.ImageData,
                    ContentType = site.ImageContentType
                };
            }
        }

        MobileSites IMobileSitesRepository.GetSitesForBackend(QueryDetails queryDetails)
        {
            using (var dbContext = this.OpenContext())
            {
                var query = dbContext.MobileWebSites.AsQueryable();
                int totalCount;
                // A "siteId" entry in ExtraBag switches to a single-site lookup; TotalCount is
                // then fixed at 1 even if no site matches.
                if (null != queryDetails.ExtraBag && queryDetails.ExtraBag.ContainsKey("siteId"))
                {
                    totalCount = 1;
                    var siteId = (byte)queryDetails.ExtraBag["siteId"];
                    query = query.Where(x => x.Id == siteId);
                }
                else
                {
                    // Counted before sorting and paging so that TotalCount covers every site, not
                    // just the returned page; SortId is also handed to ApplySort.
                    totalCount = query.Count();
                    query = query.ApplySort(queryDetails.OrderBy, queryDetails.OrderAscending, x => x.SortId)
                        .ApplyPaging(queryDetails.SkipSize, queryDetails.PageSize);
                }

                // Rows are loaded here and mapped to MobileSiteItem in memory, each item pairing
                // its info, including SortId, with its image.
                var lSites = query.ToList();
                var sites = lSites.Select(x => new
                    {
                        x.Label,
                        x.Url,
                        x.Id,
                        x.ImageContentType,
                        x.ImageData,
                        x.SortId
                    });


                var model = new MobileSites
                {
                    Sites = sites.Select(x =>new MobileSiteItem
                    {
                        Info = new MobileSiteInfo
                        {
                            Id = x.Id,
                            Url = x.Url,
                            Label = x.Label,
                            SortId = x.SortId
                        },
                        Image = new MobileSiteImage
                        {
                            Data = x.ImageData,
                            ContentType = x.ImageContentType
                        }
                    }).ToList(),
                    TotalCount = totalCount
                };

                return model;
            }
        }

        void IMobileSitesRepository.DeleteMobileWebSite(int siteId)
        {
            using (var dbContext = this.OpenContext())
            {
                var site = dbContext.MobileWebSites.SingleOrDefault(x => siteId == x.Id);
                if (null == site) return;

                // Example: deleting the site at SortId 3 of 1..5 moves sites 4 and 5 to 3 and 4,
                // so the sequence has no gap; the removed site has SortId 3 and is not matched by
                // the greater-than filter.
                var sortId = site.SortId;

                dbContext.MobileWebSites.Remove(site);

                foreach (var s in dbContext.MobileWebSites.Where(x => x.SortId > sortId).OrderBy(x => x.SortId))
                {
                    s.SortId = sortId++;
                }

                dbContext.SaveChanges();
            }
        }

        int IMobileSitesRepository.SaveMobileWebSite(MobileSiteModel model)
        {
            if (!model.Id.HasValue)
            {
                using (var dbContext = this.OpenContext())
                {
                    // A new site goes after the current last one, or gets SortId 1 when the table
                    // is empty; an insert reads model.Image unconditionally, so it must be set.
                    byte sortIf = 1;
                    if (dbContext.MobileWebSites.Any())
                    {
                        sortIf = (byte)(1 + dbContext.MobileWebSites.Max(x => x.SortId));
                    }

                    var siteItem = new MobileWebSites
                    {
                        Label = model.Label,
                        Url = model.Url,
                        SortId = sortIf,
                        ImageContentType = model.Image.ContentType,
                        ImageData = model.Image.Data
                    };
                    dbContext.MobileWebSites.Add(siteItem);

                    dbContext.SaveChanges();

                    // Id holds the value generated by the database once SaveChanges has run.
                    return siteItem.Id;
                }
            }

            using (var dbContext = this.OpenContext())
            {
                var id = model.Id.Value;
                var site = dbContext.MobileWebSites.SingleOrDefault(x => x.Id == id);
                // An unknown Id saves nothing but still returns that Id; the stored image is
                // replaced only when the model carries one.
                if (null != site)
                {
                    site.Label = model.Label;
                    site.Url = model.Url;
                    if (null != model.Image)
                    {
                        site.ImageContentType = model.Image.ContentType;
                        site.ImageData = model.Image.Data;
                    }

                    dbContext.SaveChanges();
                }
                return id;
            }
        }

        bool IMobileSitesRepository.MoveMobileWebSite(int siteId, int targetId, bool isBelowTarget)
        {
            using (var dbContext = this.OpenContext())
            {
                var site = dbContext.MobileWebSites.SingleOrDefault(x => siteId == x.Id);

                if (null == site)
                    return false;

                var targetSite = dbContext.MobileWebSites.SingleOrDefault(x => targetId == x.Id);
                if (null == targetSite)
                    return false;

                // Every site after the target moves down one place, except the site being moved,
                // whose old SortId is overwritten next.
                foreach (var s in dbContext.MobileWebSites.Where(x => x.SortId > targetSite.SortId).OrderBy(x => x.SortId))
                {
                    if (s.Id == siteId) continue;
                    s.SortId++;
                }

                // Below the target, the site takes the freed slot right after it; above the
                // target, it takes the target's slot and the target moves down one.
                if (isBelowTarget) site.SortId = (byte)(targetSite.SortId + 1);
                else
                {
                    site.SortId = targetSite.SortId;
                    targetSite.SortId++;
                }

                dbContext.SaveChanges();

                // Renumbering from 1 closes the hole left at the moved site's old position.
                // Example: with A1 B2 C3 D4, moving A below C makes D 5 and A 4, then renumbering
                // gives B1 C2 A3 D4.
                byte count = 1;

                foreach (var site2 in dbContext.MobileWebSites.OrderBy(x => x.SortId))
                {
                    site2.SortId = count++;
                }

                dbContext.SaveChanges();

                return true;
            }
        }

        bool IMobileSitesRepository.DoesMobileWebSiteExists(int? siteId, string label)
        {
            using (var dbContext = this.OpenContext())
            {
                var site = dbContext.MobileWebSites.FirstOrDefault(x => x.Label == label);

                // A null siteId never equals an Id, so any site with the label counts; when
                // editing, the site's own label is not a clash. Only the first site with the label
                // is checked.
                return null != site && site.Id != siteId;
            }
        }
    }
}
