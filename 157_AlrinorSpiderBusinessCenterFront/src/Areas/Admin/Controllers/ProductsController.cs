/*
 * Serves the admin screens and JSON grid endpoints for products, split into GNSS Spider products
 * and the other product types. The list endpoints turn grid paging, sorting and filter parameters
 * into query details, choose a search mode for ApiRepository.GetProducts, and flatten each
 * returned product into a numbered row. Add and Edit share the AddOrEditProduct view and validate
 * through ValidateFormEntries, which writes into ModelState before any save is attempted. Service
 * package assignments are loaded by FillServicePackages for editing. Service faults with the
 * EmptyArticlesError code come back as form errors through AddEmptyArticleErrors. Host-name
 * migration first lists the affected products, then moves them.
 */
using Alrinor.Spider.BusinessCenter.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Alrinor.Spider.BusinessCenter.Frontend.Models;
using Alrinor.Spider.BusinessCenter.Frontend.Utils;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using ProductSearchMode = Alrinor.Spider.BusinessCenter.Core.Model.ProductSearchMode;

namespace Alrinor.Spider.BusinessCenter.Frontend.Areas.Admin.Controllers
{
    /// <summary>
    /// Any of these roles may reach the controller, but most actions narrow access further with
    /// their own Authorize attribute. Only the JSON list endpoints keep the full set.
    /// </summary>
    [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
    public sealed class ProductsController : SbcAdminControllerBase
    {
        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public ActionResult Index()
        {
            // The product area has no landing page of its own, so its entry point is the GNSS
            // Spider list.
            return RedirectToAction("GNSSSpider");
        }

        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public ActionResult GNSSSpider()
        {
            // Privileges are passed to the view so it can decide what the current user may see or
            // do there.
            ViewBag.UserRole = Session.UserPrivileges;

            return View();
        }

        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public ActionResult VariousTypes()
        {
            ViewBag.UserRole = Session.UserPrivileges;

            return View();
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public JsonResult ListVariousTypesProducts(DataTableParameters parameters)
        {
            // ToQueryDetails converts the grid's paging, sort and filter values; the lines below
            // only adjust that result.
            var queryDetails = parameters.ToQueryDetails();

            // The client sends this flag when the whole catalogue is wanted; if it is absent, the
            // narrower type-filtered search is used.
            var isListAllProducts = parameters.GetBool("isListAllProducts", false);

            if (!isListAllProducts)
            {
                // This branch replaces ExtraBag with a new dictionary, so any entries
                // ToQueryDetails had put there are dropped. The else branch writes into the
                // existing bag instead.
                queryDetails.ExtraBag = new Dictionary<string, object>
                {
                    {"ProductSearchMode", ProductSearchMode.AllProductsFurtherFilteredByType}
                };
            }
            else
            {
                queryDetails.ExtraBag["ProductSearchMode"] = ProductSearchMode.AllProducts;
            }

            // Maps grid column names that have no field of the same name on the backend. For
            // example, sorting the StatusLight column orders by Status. Any other column name is
            // passed through unchanged.
            switch (parameters.SortBy)
            {
                case "ProductTypeName":
                    queryDetails.OrderBy = "ProductType";
                    break;
                case "StatusLight":
                    queryDetails.OrderBy = "Status";
                    break;
                case "NetworkServer":
                    queryDetails.OrderBy = "HostName";
                    break;
                case "RTKFormat":
                    queryDetails.OrderBy = "Format";
                    break;
            }

            var result = ApiRepository.GetProducts(SessionToken, queryDetails);

            // Row numbers continue across pages. With SkipSize 20, the first row gets SNo 21 and
            // the third gets 23. When SkipSize is zero or negative, numbering starts at 1.
            var rCounter = 1;

            if (queryDetails.SkipSize > 0)
            {
                rCounter = queryDetails.SkipSize + 1;
            }

            // Product names and type names are localized here; ListProducts sends raw names.
            // ProductTypeName is derived from the numeric type so the grid can show and sort a
            // readable label.
            var entries = result.Entries.Select((r, index) => new Models.Products
            {
                SNo = rCounter + index,
                Id = r.Id,
                ProductName = GetProductNameLocalizedString(r),
                ProductType = (int)r.ProductType,
                ProductTypeName = GetProductTypeLocalizedName((int)r.ProductType),
                NetworkName = r.NetName,
                HostName = r.HostName,
                RTKProxy = r.RTKProxy,
                RTProductType = r.RTProductType,
                SiteName = r.SiteName,
                DataChannel = r.DataChannel,
                AuthenticationType = r.Authentication,
                Format = r.Format,
                GNSS = r.GNSS,
                TCPPort = r.TCPPort,
                MountPoint = r.MountPoint,
                Description = r.Description,
                Metadata = r.Metadata,
                Status = r.Status,
                MaxDistProvidingCorrections = r.MaxDistProvidingCorrections.GetValueOrDefault(),
                MaxDistProvidingCorrectionsEnabled = r.MaxDistProvidingCorrectionsEnabled,
                CoordinateSystem = r.CoordinateSystem,
                SendNullAntenna = r.SendNullAntenna,
                FallbackDistance = r.FallbackDistance,
                FallbackOnDistance = r.FallbackOnDistance,
                FallbackOnNetworkOff = r.FallbackOnNetworkOff,
                CodeSmoothing = r.CodeSmoothing,
                AutoSelectCell = Convert.ToBoolean(r.AutoSelectCell),
                DistanceForChanging = r.DistanceForChanging,
                ColorCode = r.ColorCode
            }).ToArray();


            // Every grid endpoint answers with the same shape: a result string, the page of
            // Records, and the total count across all pages for the pager.
            return Json(new
            {
                result = "OK",
                Records = entries,
                TotalRecordCount = result.TotalCount
            });
        }


        [HttpPost]
        [Authorize(Roles = "MasterAdmin, SupportViewer, DistributionChannelAdministrator, DealerAdministrator, Operator")]
        public JsonResult ListProducts(DataTableParameters parameters)
        {
            // Unlike ListVariousTypesProducts, the column mapping happens on the parameters before
            // ToQueryDetails, so the converted query already carries the backend field name.
            switch (parameters.SortBy)
            {
                case "StatusLight":
                    parameters.SortBy = "Status";
                    break;
                case "NetworkServer":
                    parameters.SortBy = "HostName";
                    break;
                case "RTKFormat":
                    parameters.SortBy = "Format";
                    break;
            }
            var queryDetails = parameters.ToQueryDetails();

            // The filter text is copied explicitly onto the query details after conversion.
            queryDetails.FilterString = parameters.FilterString;

            // This mode asks the backend for RTK correction products without duplicates. The grid
            // here has no option to show all products.
            queryDetails.ExtraBag["ProductSearchMode"] = ProductSearchMode.AllUniqueRtkCorrections;

            var result = ApiRepository.GetProducts(SessionToken, queryDetails);

            var rCounter = 1;

            if (queryDetails.SkipSize > 0)
            {
                rCounter = queryDetails.SkipSize + 1;
            }

            // Unlike the other list, this one fills NetworkServer and RTKFormat from HostName and
            // Format, because the grid binds those column names directly.
            var entries = result.Entries.Select((r, index) => new Models.Products
            {
                SNo = rCounter + index,
                Id = r.Id,
                ProductName = r.ProductName,
                ProductType = (int)r.ProductType,
                NetworkName = r.NetName,
                NetworkServer = r.HostName,
                RTKProxy = r.RTKProxy,
                RTProductType = r.RTProductType,
                RTKFormat = r.Format,
                SiteName = r.SiteName,
                DataChannel = r.DataChannel,
                AuthenticationType = r.Authentication,
                Format = r.Format,
                GNSS = r.GNSS,
                TCPPort = r.TCPPort,
                MountPoint = r.MountPoint,
                Description = r.Description,
                Status = r.Status,
                HostName = r.HostName,
                MaxDistProvidingCorrections = r.MaxDistProvidingCorrections.GetValueOrDefault(),
                MaxDistProvidingCorrectionsEnabled = r.MaxDistProvidingCorrectionsEnabled,
                CoordinateSystem = r.CoordinateSystem,
                SendNullAntenna = r.SendNullAntenna,
                FallbackDistance = r.FallbackDistance,
                FallbackOnDistance = r.FallbackOnDistance,
                FallbackOnNetworkOff = r.FallbackOnNetworkOff,
                CodeSmoothing = r.CodeSmoothing,
                AutoSelectCell = Convert.ToBoolean(r.AutoSelectCell),
                DistanceForChanging = Convert.ToBoolean(r.AutoSelectCell) ? r.DistanceForChanging : 0,
                ColorCode = r.ColorCode
            });

            return Json(new
            {
                result = "OK",
                Records = entries,
                TotalRecordCount = result.TotalCount
            });
        }


        [HttpGet]
        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public ActionResult ViewGNSSSpider([FromRoute] int id, [FromQuery] string fromPage = null)
        {
            // Passing ProductType.SpiderProduct restricts the lookup to Spider products.
            var data = ApiRepository.GetProductById(SessionToken, id, ProductType.SpiderProduct);

            ViewBag.UserRole = Session.UserPrivileges;
            // fromPage is kept so the detail view can link back to the page the user came from.
            ViewBag.NavigateTo = fromPage;

            ViewBag.Mode = "Detail";
            ViewBag.DistributionChannelsDictionary = GetDistributionChannelsDictionary(Lang.Raw("IDS_DISTRIBUTION_CHANNEL_ONLY_DIRECT_LABEL"), false);

            return View(data.ToViewModel());
        }


        [HttpGet]
        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public ActionResult ViewRTSpider([FromQuery] string spiderProductName, [FromQuery] string spiderNetworkServer, [FromQuery] string fromPage = null)
        {
            // RT Spider links identify a product by its name plus network server host name rather
            // than by id. That pair is resolved to an id here.
            var productId = ApiRepository.GetProductIdByNameAndHostname(SessionToken, spiderProductName, spiderNetworkServer);

            if (productId != null)
            {
                // A match reuses the regular detail page, and fromPage is carried along so the
                // back link still works.
                return RedirectToAction("ViewGNSSSpider", new { id = productId.Value, fromPage });
            }

            // With no match, the error message is queued for the next page and the user lands on
            // the list through Index.
            NotificationBoxes.AddErrorMessage(this, Lang.Raw("IDS_PRODUCTS_ERROR_CANT_FIND_SPIDERPRODUCT"));
            return RedirectToAction("Index");
        }


        [Authorize(Roles = "MasterAdmin, SupportViewer, Operator")]
        public ActionResult ViewVariousTypes([FromRoute] int id)
        {
            // No type restriction is passed here. The product is handed to the view as the raw
            // Product, not converted to a view model as the Spider detail page does.
            var data = ApiRepository.GetProductById(SessionToken, id);

            ViewBag.ProductStatusDictionary = GetProductStatusDictionary();
            ViewBag.UserRole = Session.UserPrivileges;

            ViewBag.Mode = "Detail";
            ViewBag.DistributionChannelsDictionary = GetDistributionChannelsDictionary(Lang.Raw("IDS_DISTRIBUTION_CHANNEL_ONLY_DIRECT_LABEL"), false);

            return View(data);
        }


        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Add()
        {
            ViewBag.ProductStatusDictionary = GetProductStatusDictionary();
            ViewBag.Mode = "Add";

            // New products made through this form are always custom products and start as active.
            var model = new Product
            {
                ProductType = ProductType.CustomProduct,
                Status = ProductStatus.Active
            };

            return View("AddOrEditProduct", model);
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Add([FromForm] Product model)
        {
            // The type is forced before validation so that ValidateFormEntries runs its
            // custom-product checks (name required, no quotes, unique name, description length)
            // whatever the form posted.
            model.ProductType = ProductType.CustomProduct;

            ValidateFormEntries(model, true);

            if (ModelState.IsValid)
            {
                // Status, metadata and a new unique id are set by the server, not by the form.
                // Metadata mirrors the description.
                model.Status = ProductStatus.Active;
                model.Metadata = model.Description;
                model.ProductUniqueID = Guid.NewGuid();

                ApiRepository.AddProduct(model, SessionToken);

                NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));

                // The SaveAndClose button returns to the list. Any other submit opens a fresh Add
                // form for entering the next product.
                return Request.Form.ContainsKey("SaveAndClose") ? RedirectToAction("VariousTypes") : RedirectToAction("Add");
            }

            // ViewBag does not survive between requests, so the dropdown data and mode are rebuilt
            // before the form is shown again with its errors.
            ViewBag.ProductStatusDictionary = GetProductStatusDictionary();
            ViewBag.Mode = "Add";

            model.ProductType = ProductType.CustomProduct;
            model.Status = ProductStatus.Active;

            return View("AddOrEditProduct", model);
        }


        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Edit([FromRoute] int id)
        {
            // Spider products are edited through EditGNSSSpider. This form only accepts other
            // types; a missing product or a Spider product sends the user back to the list.
            var data = ApiRepository.GetProductById(SessionToken, id);

            if (data != null && data.ProductType != ProductType.SpiderProduct)
            {
                ViewBag.ProductStatusDictionary = GetProductStatusDictionary();
                ViewBag.DistributionChannelsDictionary = GetDistributionChannelsDictionary(Lang.Raw("IDS_DISTRIBUTION_CHANNEL_ONLY_DIRECT_LABEL"), false);

                // Preselects the service packages already linked to the product, because the
                // product returned by the lookup is not relied on to carry them.
                FillServicePackages(data);

                ViewBag.Mode = "Edit";

                return View("AddOrEditProduct", data);
            }

            return RedirectToAction("VariousTypes");
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult Edit([FromRoute] int id, [FromForm] Product model)
        {
            // The stored product is loaded first and becomes the object that gets saved. Only
            // chosen fields are copied onto it from the posted model.
            var product = ApiRepository.GetProductById(SessionToken, id);

            if (product != null)
            {
                // Takes the type from storage, so the form cannot change it, and so validation
                // follows the stored type.
                model.ProductType = product.ProductType;

                ValidateFormEntries(model, false);

                try
                {
                    if (ModelState.IsValid)
                    {
                        product.Description = model.Description;

                        // Custom products accept a new name, with metadata kept equal to the
                        // description. Other types keep their name and accept a new status
                        // instead.
                        if (product.ProductType == ProductType.CustomProduct)
                        {
                            product.ProductName = model.ProductName;
                            product.Metadata = model.Description;
                        }
                        else
                        {
                            product.Status = model.Status;
                        }

                        // A form with no packages selected posts no ids. That null becomes an
                        // empty array, which saves the product with no packages rather than
                        // leaving the ids unset.
                        product.ServicePackagesIds = model.ServicePackagesIds ?? Array.Empty<int>();

                        ApiRepository.ModifyProduct(product, SessionToken);

                        NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));

                        // Either close button returns to the list. Otherwise the edit form is
                        // shown again below with the saved values.
                        if (Request.Form.ContainsKey("SaveAndClose") || Request.Form.ContainsKey("SaveAndCloseArticles"))
                        {
                            return RedirectToAction("VariousTypes");
                        }
                    }
                }
                catch (SbcFaultException e) when (e.Code.Equals("EmptyArticlesError"))
                {
                    AddEmptyArticleErrors(e);
                }

                ViewBag.ProductStatusDictionary = GetProductStatusDictionary();
                ViewBag.DistributionChannelsDictionary = GetDistributionChannelsDictionary(Lang.Raw("IDS_DISTRIBUTION_CHANNEL_ONLY_DIRECT_LABEL"), false);
                ViewBag.Mode = "Edit";
                // The view receives the stored product with any accepted changes applied, not the
                // posted model.
                return View("AddOrEditProduct", product);
            }

            return RedirectToAction("VariousTypes");
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public JsonResult Delete([FromBody] int[] ids)
        {
            // Each id is deleted on its own, so one failure does not stop the rest. Failures are
            // collected by id, formatted with the invariant culture so the client can match them
            // to its rows.
            var errorRows = new Dictionary<string, string>();

            var deletedCount = 0;
            foreach (var id in ids)
            {
                try
                {
                    ApiRepository.DeleteProduct(id, SessionToken);
                    deletedCount++;
                }
                catch (SbcFaultException e)
                {
                    // Only a CannotDeleteProduct fault passes its message to the client. Other
                    // fault codes record the id with an empty message.
                    errorRows.Add(id.ToString(CultureInfo.InvariantCulture), e.Code.Equals("CannotDeleteProduct") ? e.Message : "");
                }
            }


            // result is "OK" only when every id was deleted; TotalRecordCount reports how many
            // were. An empty id array yields "OK" with a count of 0.
            var response = new
            {
                result = errorRows.Any() ? "" : "OK",
                Records = errorRows,
                TotalRecordCount = deletedCount
            };
            return Json(response);
        }


        /// <summary>
        /// Supplies the status choices for the product forms: only Active and Pending are offered,
        /// with localized labels.
        /// </summary>
        private Dictionary<ProductStatus, string> GetProductStatusDictionary()
        {
            return new Dictionary<ProductStatus, string>
            {
                {ProductStatus.Active, Lang.Raw("IDS_PRODUCT_STATUS_ACTIVE")},
                {ProductStatus.Pending, Lang.Raw("IDS_PACKAGE_STATUS_PENDING")}
            };
        }

        /// <summary>
        /// Adds errors to ModelState rather than returning a value, so callers must check
        /// ModelState.IsValid afterwards. Products that are not custom pass without any check.
        /// </summary>
        private void ValidateFormEntries(Product model, bool isAdd)
        {
            if (model.ProductType == ProductType.CustomProduct)
            {
                // The name checks form a chain: a missing name or a name containing a double quote
                // stops before the backend lookup for duplicates runs.
                if (string.IsNullOrEmpty(model.ProductName))
                {
                    ModelState.AddModelError("ProductName", Lang.Raw("IDS_PRODUCTS_PRODUCT_NAME_REQUIRED"));
                }
                else if (model.ProductName.Contains("\""))
                {
                    ModelState.AddModelError("ProductName", Lang.Raw("IDS_ERROR_USER_NAME_DOUBLE_QUOTES_ERROR"));
                }
                else
                {
                    // Asks for a single product whose name or network name matches the entered
                    // text. Only that first match is compared below.
                    var queryDetails = new WcfQueryDetails
                    {
                        SkipSize = 0,
                        PageSize = 1,
                        FilterString = model.ProductName,
                        ExtraBag = new Dictionary<string, object>
                        {
                            {"ProductSearchMode", ProductSearchMode.ByNameOrNetworkName}
                        }
                    };

                    var product = ApiRepository.GetProducts(SessionToken, queryDetails).Entries.FirstOrDefault();
                    var ok = false;

                    if (product == null)
                    {
                        ok = true;
                    }
                    else if (!isAdd && product.Id == model.Id)
                    {
                        ok = true;
                    }

                    if (!ok)
                    {
                        ModelState.AddModelError("ProductName", string.Format(Lang.Raw("IDS_PRODUCTS_PRODUCT_NAME_ALREADY_EXIST"), model.ProductName));
                    }
                }

                // The description is limited to 256 characters. For example, 257 characters gives
                // an error, while an empty description is allowed.
                if (!string.IsNullOrEmpty(model.Description) && model.Description.Length > 256)
                {
                    ModelState.AddModelError("Description", Lang.Raw("IDS_PRODUCTS_ERROR_DESCRIPTION_LENGTH_EXCEEDED"));
                }
            }
        }

        private string GetProductNameLocalizedString(Product product)
        {
            // For map service and observation service products, the stored name is used as a
            // resource key and translated. Every other type returns its name unchanged.
            switch (product.ProductType)
            {
                case ProductType.MapServiceSpider:
                case ProductType.ObservationServiceSpider:
                    {
                        return Lang.Raw(product.ProductName);
                    }

                default:
                    return product.ProductName;
            }
        }

        [HttpGet]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult EditGNSSSpider([FromRoute] int id)
        {
            // data may be null here. The ViewBag setup below only runs for a product that was
            // found.
            var data = ApiRepository.GetProductById(SessionToken, id, ProductType.SpiderProduct);

            if (data != null)
            {
                ViewBag.DistributionChannelsDictionary = GetDistributionChannelsDictionary(Lang.Raw("IDS_DISTRIBUTION_CHANNEL_ONLY_DIRECT_LABEL"), false);

                FillServicePackages(data);

                ViewBag.Mode = "Edit";
            }

            return View(data.ToViewModel());
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public ActionResult EditGNSSSpider([FromRoute] int id, [FromForm] Product product)
        {
            // Only the service package selection is taken from the posted form. All other fields
            // are saved as loaded from storage.
            var data = ApiRepository.GetProductById(SessionToken, id, ProductType.SpiderProduct);

            if (data == null)
            {
                return RedirectToAction("Index");
            }

            data.ServicePackagesIds = product.ServicePackagesIds ?? Array.Empty<int>();

            try
            {
                ApiRepository.ModifyProduct(data, SessionToken);

                NotificationBoxes.AddSuccessMessage(this, Lang.Raw("IDS_CONFIGURATION_SETTINGS_CONFIRMATIONMESSAGE"));
                // Save and close returns to the Spider list; otherwise the edit page is shown
                // again with the saved state.
                if (Request.Form.ContainsKey("SaveAndClose"))
                {
                    return RedirectToAction("GNSSSpider");
                }
            }
            catch (SbcFaultException e) when (e.Code.Equals("EmptyArticlesError"))
            {
                AddEmptyArticleErrors(e);
            }

            // This also sets ProductStatusDictionary, which the GET action does not.
            ViewBag.ProductStatusDictionary = GetProductStatusDictionary();

            ViewBag.Mode = "Edit";
            ViewBag.DistributionChannelsDictionary = GetDistributionChannelsDictionary(Lang.Raw("IDS_DISTRIBUTION_CHANNEL_ONLY_DIRECT_LABEL"), false);

            return View(data.ToViewModel());
        }


        /// <summary>
        /// Maps a service fault onto the package selector so its messages appear next to that
        /// field.
        /// </summary>
        private void AddEmptyArticleErrors(SbcFaultException fe)
        {
            string[] errors;

            try
            {
                // The fault message may hold a JSON array of messages, one per problem. A JSON
                // null falls back to the raw message. If the text is not a JSON string array, the
                // exception from parsing is caught and the whole message becomes the single error.
                errors = JsonConvert.DeserializeObject<string[]>(fe.Message) ?? new[] { fe.Message };
            }
            catch
            {
                errors = new[] { fe.Message };
            }

            foreach (var er in errors)
            {
                // Every message is keyed to ServicePackagesIds, so the view shows all of them next
                // to the package selector.
                ModelState.AddModelError(nameof(Product.ServicePackagesIds), er);
            }
        }


        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public JsonResult ListNetworkServerHostNames()
        {
            // Supplies the host names offered as old and new server in the migration screen; the
            // count is simply the number of names returned.
            var result = ApiRepository.GetNetworkServerHostNames(SessionToken);

            return Json(new
            {
                result = "OK",
                Records = result,
                TotalRecordCount = result.Length
            });
        }


        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public JsonResult ListProductsForMigration(DataTableParameters parameters)
        {
            var oldHostName = parameters.GetString("oldHostName", string.Empty);
            var newHostName = parameters.GetString("newHostName", string.Empty);

            // Both host names are required, and they must differ. Failures answer with result
            // false plus a localized message instead of the usual "OK" string, so the client has
            // to handle both shapes.
            if (string.IsNullOrEmpty(oldHostName) || string.IsNullOrEmpty(newHostName))
            {
                return Json(new
                {
                    result = false,
                    message = Lang.Raw("IDS_PRODUCTS_VIEW_MIGRATION_SERVER_NAMES_EMPTY_ERROR_MESSGAGE")
                });
            }

            if (oldHostName == newHostName)
            {
                return Json(new
                {
                    result = false,
                    message = Lang.Raw("IDS_PRODUCTS_VIEW_MIGRATION_SERVER_NAMES_SAME_ERROR_MESSGAGE")
                });
            }

            var queryDetails = parameters.ToQueryDetails();

            // Paging is overridden so that every affected product is returned in one response,
            // since the migration acts on all of them at once.
            queryDetails.PageSize = int.MaxValue;

            var result = ApiRepository.GetMigrationProducts(SessionToken, queryDetails, oldHostName, newHostName);

            return Json(new
            {
                result = "OK",
                Records = result.Products.ToList(),
                TotalRecordCount = result.TotalCount
            });
        }

        [HttpPost]
        [Authorize(Roles = "MasterAdmin")]
        public JsonResult MigrateProductsToNewServer([FromBody] MigrateProductsToNewServerViewModel model)
        {
            // Repeats the checks from ListProductsForMigration, because this request arrives on
            // its own and cannot rely on the listing having been validated.
            if (string.IsNullOrEmpty(model.OldHostName) || string.IsNullOrEmpty(model.NewHostName))
            {
                return Json(new
                {
                    result = false,
                    message = Lang.Raw("IDS_PRODUCTS_VIEW_MIGRATION_SERVER_NAMES_EMPTY_ERROR_MESSGAGE")
                });
            }

            if (model.OldHostName == model.NewHostName)
            {
                return Json(new
                {
                    result = false,
                    message = Lang.Raw("IDS_PRODUCTS_VIEW_MIGRATION_SERVER_NAMES_SAME_ERROR_MESSGAGE")
                });
            }

            try
            {
                ApiRepository.MigrateProducts(SessionToken, model.OldHostName, model.NewHostName);

                return Json(new { result = "OK", message = "" });
            }
            catch (SbcFaultException e)
            {
                // A fault yields an empty result string, with the fault object placed in message.
                return Json(new { result = "", message = e });
            }
        }

        private void FillServicePackages(Product entry)
        {
            // Replaces whatever ids the product held with those of its linked service packages, as
            // the service currently reports them.
            var servicePackages = ApiRepository.GetOnlyServicePackagesByProductId(entry.Id, SessionToken);

            entry.ServicePackagesIds = servicePackages.Select(r => r.Id).ToArray();
        }

        private string GetProductTypeLocalizedName(int typeId)
        {
            var productTypeName = string.Empty;

            // Maps the numeric product type to a display label. Types 1 and 3 use localized
            // resources, 4 and 5 use fixed English text, and any other value gives an empty
            // string.
            switch (typeId)
            {
                case 1:
                    productTypeName = Lang.Raw("IDS_PRODUCTS_TYPE_SPIDER");
                    break;
                case 4:
                    productTypeName = "GNSS Spider Status";
                    break;
                case 5:
                    productTypeName = "GNSS Post-Processing";
                    break;
                case 3:
                    productTypeName = Lang.Raw("IDS_PRODUCTS_PRODUCT_TYPE_CUSTOMIZED");
                    break;
            }

            return productTypeName;
        }
    }
}
