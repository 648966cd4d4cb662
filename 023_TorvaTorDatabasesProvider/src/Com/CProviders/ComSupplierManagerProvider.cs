/*
 * Reads and extends one supplier's catalogue. Product rows come from tbl_products into a cached
 * DataTable and a code-and-drawing lookup. Found and created products are
 * TblSupplierProductsEntity objects, held in two lists until CommitProductsBulk writes or saves
 * them. Every other row is a column-to-value dictionary that Add queues under its template name
 * and Commit writes to the supplier's own table. No commit refreshes the cached products, so
 * UpdateWithDB must run before new products can be found or counted in tags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Constants.FieldNames;
using TorvaTor.Databases.Provider.Brands.Entities;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    /// <summary>
    /// The catalogue of one supplier: its products (in tbl_products) and its own tables, the
    /// copies tbl_CODE_* of the tbl_code_* templates (levels, accessories, connections,
    /// attachments, translations, prices, hoods). Rows made in bulk wait until their Commit*Bulk,
    /// which writes them in one transaction; a row whose key is there already is updated.
    /// </summary>
    public class ComSupplierManagerProvider
    {
        /// <summary>
        /// Database access shared by every entity this class makes and by every write it does.
        /// </summary>
        private readonly DataBaseProvider _provider;
        /// <summary>
        /// The supplier whose ID filters tbl_products, whose code names its tables, and whose
        /// ISUser flag marks new products and prices as user entries.
        /// </summary>
        private readonly ComSuppliersEntity _supplier;
        /// <summary>
        /// Rows waiting to be written, keyed by template table name. Rows stay in their list until
        /// Commit writes them, so a failed write leaves them queued for the next Commit of that
        /// template.
        /// </summary>
        private readonly Dictionary<string, List<IDictionary<string, object>>> _pending = new Dictionary<string, List<IDictionary<string, object>>>();
        /// <summary>
        /// Products made with bulk set, written by CommitProductsBulk and then cleared. They never
        /// appear in _allProducts until UpdateWithDB runs again.
        /// </summary>
        private readonly List<TblSupplierProductsEntity> _newProducts = new List<TblSupplierProductsEntity>();
        /// <summary>
        /// Every entity returned by GetProductTecInformation, saved by CommitProductsBulk. Each
        /// lookup adds a new entity, so finding one row twice gives two entities, and both are
        /// saved in the order they were found.
        /// </summary>
        private readonly List<TblSupplierProductsEntity> _foundProducts = new List<TblSupplierProductsEntity>();
        /// <summary>
        /// Null until AllProducts is first read or UpdateWithDB runs. After that it changes only
        /// when UpdateWithDB runs again.
        /// </summary>
        private DataTable _allProducts;
        /// <summary>
        /// Built lazily from _allProducts. It is set to null whenever _allProducts is replaced, so
        /// it is never built from an older table.
        /// </summary>
        private ILookup<string, DataRow> _productKeys;

        internal ComSupplierManagerProvider(DataBaseProvider provider, ComSuppliersEntity supplier)
        {
            // Only the references are kept here. Nothing is read from the database until products
            // are first needed.
            _provider = provider;
            _supplier = supplier;
        }

        public string SupplierCode
        {
            // This code replaces the template marker in table names, both in Commit and when the
            // hoods and accessory groups tables are made.
            get { return _supplier.CodeSupplier; }
        }

        /// <summary>
        /// The supplier's products as tbl_products holds them (read on first use and by
        /// UpdateWithDB).
        /// </summary>
        public DataTable AllProducts
        {
            get
            {
                // The first read loads the table once. Later reads return the same DataTable, even
                // after products are committed.
                if (_allProducts == null)
                {
                    UpdateWithDB();
                }
                return _allProducts;
            }
        }

        public void UpdateWithDB()
        {
            // The supplier ID is passed as the @id parameter rather than put into the SQL text.
            // Only the table and column names are quoted into the statement.
            _allProducts = _provider.RealDBProvider.Select("SELECT * FROM " + RealDBProvider.Quote(TableNames.tbl_products)
                + " WHERE " + RealDBProvider.Quote(tbl_products.IDSupplier) + " = @id", new Dictionary<string, object> { { "@id", _supplier.ID } });
            // The key index belongs to the old table. Clearing it makes the next
            // GetProductTecInformation rebuild it from the new rows.
            _productKeys = null;
        }

        /// <summary>
        /// Indexes AllProducts by code and drawing for GetProductTecInformation.
        /// </summary>
        public void CacheProductKeys()
        {
            // ToLookup keeps every row that shares a key, such as one code and drawing under two
            // level 1 codes. A key with no rows gives an empty sequence rather than an exception.
            _productKeys = AllProducts.Rows.Cast<DataRow>().ToLookup(r => Key(r[tbl_products.ProductCode], r[tbl_products.ProductDWG]));
        }

        public TblSupplierProductsEntity ProductDataRowToEntity(DataRow row)
        {
            // GetProductTecInformation passes null here when no row matches, so a missed lookup
            // becomes a null product.
            if (row == null)
            {
                return null;
            }
            // The entity is tied to the same provider, so its own Save writes through the same
            // connection.
            var product = new TblSupplierProductsEntity(_provider);
            // Column values are copied from the row by the entity's mapping. The entity keeps no
            // link to the DataRow, so editing it does not change AllProducts.
            EntityMap.Of(typeof(TblSupplierProductsEntity)).Fill(product, row);
            return product;
        }

        /// <summary>
        /// The product with the code and drawing (case and outer spaces ignored), or null; changes
        /// to it are saved by CommitProductsBulk.
        /// </summary>
        public TblSupplierProductsEntity GetProductTecInformation(string code, string dwg)
        {
            // A null level1 means any level 1 matches, so the first row under the key is taken.
            return GetProductTecInformation(code, dwg, null);
        }

        /// <summary>
        /// As above, and of level 1 level1.
        /// </summary>
        public TblSupplierProductsEntity GetProductTecInformation(string code, string dwg, string level1)
        {
            // The index is built on first use. If AllProducts was never read, building it loads
            // the table as well.
            if (_productKeys == null)
            {
                CacheProductKeys();
            }
            // Both sides are trimmed and compared without case. A database null reads as an empty
            // string, so it matches level1 "" or "  " but not "A". For example, rows with level 1
            // "A" and "b " under one key, with level1 "B", give the second row.
            var row = _productKeys[Key(code, dwg)].FirstOrDefault(r => level1 == null
                || string.Equals(r[tbl_products.Level1].ToString().Trim(), level1.Trim(), StringComparison.OrdinalIgnoreCase));
            var product = ProductDataRowToEntity(row);
            if (product != null)
            {
                // Only a found product is remembered, so a miss adds nothing for
                // CommitProductsBulk to save.
                _foundProducts.Add(product);
            }
            return product;
        }

        public TblSupplierProductsEntity CreateNewProduct(long idSupplier, string code, string model, string explainCode, string realCode,
            string level1, string level2, string level3, string level4, string dwg, string image, double width, double depth,
            double height, double weight, double volume, double packWidth, double packDepth, double packHeight, double packWeight,
            double packVolume, AccessoryType accessoryType, DistAng distAng, bool swLibrary, bool swFloorGrate, bool swShelf,
            bool swHoods, bool outProduction, bool outPricelist, bool noPrintable, bool internalUse, string tags, string supplier,
            string producer, string um, string manufacture, double defaultQuantity, string sku, string freightClass, double maxWidth,
            double maxDepth, double maxHeight, double realDwgWidth, double realDwgDepth, double realDwgHeight, string internalTags,
            bool deleted, bool toCheck, string revitItem, string modelFormulaFileName, bool bulk)
        {
            // IsUser comes from the supplier and not from an argument. IDProduct is not set here;
            // the database assigns it when the row is written.
            var product = new TblSupplierProductsEntity(_provider)
            {
                IdSupplier = idSupplier, IsUser = _supplier.ISUser, CodeProduct = code, Model = model, ExplainCode = explainCode,
                RealCode = realCode, CodeLevel1 = level1, CodeLevel2 = level2, CodeLevel3 = level3, CodeLevel4 = level4, ProductDWG = dwg,
                Image = image, Width = width, Depth = depth, Height = height, Weight = weight, Volume = volume, PackWidth = packWidth,
                PackDepth = packDepth, PackHeight = packHeight, PackWeight = packWeight, PackVolume = packVolume,
                AccessoryType = accessoryType, DistAng = distAng, SwLibrary = swLibrary, SwFloorGrate = swFloorGrate, SwShelf = swShelf,
                SwHoods = swHoods, OutProduction = outProduction, OutPricelist = outPricelist, NoPrintable = noPrintable,
                InternalUse = internalUse, Tags = tags, Supplier = supplier, Producer = producer, UM = um, Manufacture = manufacture,
                DefaultQuantity = defaultQuantity, ProductSKU = sku, FreightClass = freightClass, MaxWidth = maxWidth, MaxDepth = maxDepth,
                MaxHeight = maxHeight, RealDWGWidth = realDwgWidth, RealDWGDepth = realDwgDepth, RealDWGHeight = realDwgHeight,
                InternalTags = internalTags, Deleted = deleted, ToCheck = toCheck, RevitItem = revitItem,
                ModelFormulaFileName = modelFormulaFileName
            };
            // A bulk product waits in _newProducts. Otherwise the entity saves itself at once, one
            // statement per product.
            if (bulk)
            {
                _newProducts.Add(product);
            }
            else
            {
                product.Save();
            }
            return product;
        }

        /// <summary>
        /// Writes the new products and the changes to the products found. UpdateWithDB reads
        /// them back with their numbers.
        /// </summary>
        public void CommitProductsBulk()
        {
            // The same mapping that fills entities from rows turns each queued entity into column
            // values.
            var map = EntityMap.Of(typeof(TblSupplierProductsEntity));
            _provider.RealDBProvider.WriteRows(TableNames.tbl_products, _newProducts.Select(p =>
            {
                var values = map.Values(p);
                // The identity column is removed so the database numbers the new rows. Those
                // numbers are not copied back into the entities, which is why UpdateWithDB must
                // read them back.
                values.Remove(tbl_products.IDProduct);
                // Every product in one commit gets the same modification time, taken at commit
                // time in UTC.
                values[tbl_products.DateLastModify] = DateTime.UtcNow;
                return (IDictionary<string, object>)values;
            }), new string[0]);
            // The list is cleared only after WriteRows returns. If the write throws, the products
            // stay queued and the found products are not saved.
            _newProducts.Clear();
            // Found products are saved one by one after the new rows are written, each through its
            // own Save.
            foreach (var product in _foundProducts)
            {
                product.Save();
            }
            _foundProducts.Clear();
            // Notice of the change goes out once, after both the inserts and the saves.
            _provider.TableChanged(TableNames.tbl_products);
        }

        public void CreateNewLevel1(string level1, long idLanguage, string description, string image, string longDescription,
            string hyperlink, bool isUserEntry, bool bulk)
        {
            // Level 1 rows carry only the level 1 code. Level builds the shared columns for all
            // four level tables.
            Add(TableNames.tbl_code_level1, bulk, Level(level1, null, null, null, idLanguage, description, image, longDescription, hyperlink, isUserEntry));
        }

        public void CreateNewLevel2(string level1, string level2, long idLanguage, string description, string image, string longDescription,
            string hyperlink, bool isUserEntry, bool bulk)
        {
            // Level 2 rows also carry level 1, so the pair is what places the entry in the tree.
            Add(TableNames.tbl_code_level2, bulk, Level(level1, level2, null, null, idLanguage, description, image, longDescription, hyperlink, isUserEntry));
        }

        public void CreateNewLevel3(string level1, string level2, string level3, long idLanguage, string description, string image,
            string longDescription, string hyperlink, bool isUserEntry, bool bulk)
        {
            Add(TableNames.tbl_code_level3, bulk, Level(level1, level2, level3, null, idLanguage, description, image, longDescription, hyperlink, isUserEntry));
        }

        public void CreateNewLevel4(string level1, string level2, string level3, string level4, long idLanguage, string description,
            string image, string longDescription, string hyperlink, bool isUserEntry, bool bulk)
        {
            Add(TableNames.tbl_code_level4, bulk, Level(level1, level2, level3, level4, idLanguage, description, image, longDescription, hyperlink, isUserEntry));
        }

        public void CommitLevel1Bulk()
        {
            Commit(TableNames.tbl_code_level1);
        }

        public void CommitLevel2Bulk()
        {
            Commit(TableNames.tbl_code_level2);
        }

        public void CommitLevel3Bulk()
        {
            Commit(TableNames.tbl_code_level3);
        }

        public void CommitLevel4Bulk()
        {
            Commit(TableNames.tbl_code_level4);
        }

        public void CreateNewAccessoryForAProduct(long idProduct, long idAccessory, int order, int included, bool required,
            float defaultQuantity, int family, double? posX, double? posY, double? posZ, bool isBasement, bool bindPriceToFather,
            bool hide, bool noPrintable, double angle, string internalTags, string design, string side, string groupName,
            string accessoryFamily, bool bulk)
        {
            // Each of these tables takes the row through Add, so the bulk flag decides whether it
            // is queued or written at once.
            Add(TableNames.tbl_code_accessories, bulk, new Dictionary<string, object>
            {
                { tbl_code_accessories.IDProductRoot, idProduct }, { tbl_code_accessories.IDProductChild, idAccessory },
                { tbl_code_accessories.AccessoryOrder, order }, { tbl_code_accessories.Included, included },
                { tbl_code_accessories.ISRequired, required }, { tbl_code_accessories.DefaultQty, (double)defaultQuantity },
                { tbl_code_accessories.Family, family }, { tbl_code_accessories.PosX, posX }, { tbl_code_accessories.PosY, posY },
                { tbl_code_accessories.PosZ, posZ }, { tbl_code_accessories.IsBasement, isBasement },
                { tbl_code_accessories.BindPriceToFather, bindPriceToFather }, { tbl_code_accessories.Hide, hide },
                { tbl_code_accessories.NoPrintable, noPrintable }, { tbl_code_accessories.Angle, angle },
                { tbl_code_accessories.InternalTags, internalTags }, { tbl_code_accessories.Design, design },
                { tbl_code_accessories.Side, side }, { tbl_code_accessories.GroupName, groupName },
                { tbl_code_accessories.AccFamily, accessoryFamily }
            });
        }

        public void CommitAccessoriesBulk()
        {
            Commit(TableNames.tbl_code_accessories);
        }

        /// <summary>
        /// The product belongs to the accessory group (the supplier's group table is made when
        /// missing).
        /// </summary>
        public void CreateNewAccessoryGroupAssociation(long idProduct, string groupName, bool bulk)
        {
            // Commit makes the group table, if missing, before writing rows to it.
            Add(TableNames.tbl_code_accessory_groups, bulk, new Dictionary<string, object>
            {
                { tbl_code_accessory_groups.IDProduct, idProduct }, { tbl_code_accessory_groups.GroupName, groupName }
            });
        }

        public void CommitAccessoryGroupsBulk()
        {
            Commit(TableNames.tbl_code_accessory_groups);
        }

        /// <summary>
        /// A connection of the product, written by CommitConnectionsBulk.
        /// </summary>
        public void CreateNewRawConnectionForAProduct(long idProduct, string connectionType, double connR1, double connR2, double connR3,
            double connR4, double connR5, double connR6, string connS1, string connS2, string connS3, string connS4, string connS5,
            string connS6, double posX, double posY, double posZ, string note, int family, bool areCoordinatesHidden)
        {
            // Bulk is fixed to true, so these rows are written only by CommitConnectionsBulk.
            Add(TableNames.tbl_code_connections, true, new Dictionary<string, object>
            {
                { tbl_code_connections.IDProduct, idProduct }, { tbl_code_connections.ConnectionType, connectionType },
                { tbl_code_connections.ConnR1, connR1 }, { tbl_code_connections.ConnR2, connR2 }, { tbl_code_connections.ConnR3, connR3 },
                { tbl_code_connections.ConnR4, connR4 }, { tbl_code_connections.ConnR5, connR5 }, { tbl_code_connections.ConnR6, connR6 },
                { tbl_code_connections.ConnS1, connS1 }, { tbl_code_connections.ConnS2, connS2 }, { tbl_code_connections.ConnS3, connS3 },
                { tbl_code_connections.ConnS4, connS4 }, { tbl_code_connections.ConnS5, connS5 }, { tbl_code_connections.ConnS6, connS6 },
                { tbl_code_connections.PosX, posX }, { tbl_code_connections.PosY, posY }, { tbl_code_connections.PosZ, posZ },
                { tbl_code_connections.ConnectionNote, note }, { tbl_code_connections.Family, family },
                { tbl_code_connections.AreCoordinatesHidden, areCoordinatesHidden }
            });
        }

        public void CommitConnectionsBulk()
        {
            Commit(TableNames.tbl_code_connections);
        }

        public void CreateNewBooleanConnectionForAProduct(long idProduct, string connectionType, string description, string note, bool bulk)
        {
            Add(TableNames.tbl_code_boolean_connections, bulk, new Dictionary<string, object>
            {
                { tbl_code_boolean_connections.IDProduct, idProduct }, { tbl_code_boolean_connections.ConnectionType, connectionType },
                { tbl_code_boolean_connections.ConnectionDescription, description }, { tbl_code_boolean_connections.ConnectionNote, note }
            });
        }

        public void CreateNewAttachmentForAProduct(long idProduct, long idAttachmentType, long idLanguage, string fileName,
            bool isUserEntry, bool bulk)
        {
            Add(TableNames.tbl_code_attachments, bulk, new Dictionary<string, object>
            {
                { tbl_code_attachments.IDProduct, idProduct }, { tbl_code_attachments.IDAttachmentCategory, idAttachmentType },
                { tbl_code_attachments.IDLanguage, idLanguage }, { tbl_code_attachments.URL, fileName },
                { tbl_code_attachments.IsUserEntry, isUserEntry }, { tbl_code_attachments.DateLastUpdate, DateTime.UtcNow }
            });
        }

        public void CommitAttachmentsBulk()
        {
            Commit(TableNames.tbl_code_attachments);
        }

        public void CreateNewDescriptionForAProduct(long idProduct, long idLanguage, string shortDescription, string longDescription,
            bool isUserEntry, bool bulk)
        {
            Add(TableNames.tbl_code_product_translation, bulk, new Dictionary<string, object>
            {
                { tbl_code_product_translation.IDProduct, idProduct }, { tbl_code_product_translation.IDLanguage, idLanguage },
                { tbl_code_product_translation.ShortDescription, shortDescription },
                { tbl_code_product_translation.LongDescription, longDescription },
                { tbl_code_product_translation.IsUserEntry, isUserEntry }, { tbl_code_product_translation.IsComponent, false }
            });
        }

        public void CommitTranslationsBulk()
        {
            Commit(TableNames.tbl_code_product_translation);
        }

        /// <summary>
        /// Makes the supplier's hoods table (kept when onlyIfMissing and there already).
        /// </summary>
        public bool CreateHoodsTable(bool onlyIfMissing)
        {
            // The template is tbl_code_hoods. The copy gets the supplier's code in its name, and
            // its result is passed back to the caller.
            return _provider.RealDBProvider.CopyTableSchemaWhileCreatingSupplier(TableNames.tbl_code_hoods, SupplierCode, onlyIfMissing);
        }

        public void CreateNewHood(string image, string model, double wrinkleHeight, double wrinkleWidth, double baseWrinkleWidth,
            int holeNumber, double holeWidth, double holeHeight, double spaceBetweenHoles, double distanceFromHoleToWall,
            double extractionLoss, double immissionLoss, double lightDistanceX, double lightDistanceY, double waterInDistanceX,
            double waterInDistanceY, double waterOutDistanceX, double waterOutDistanceY, bool isMirrored, double bfFrontDistance,
            double bfSideFrontDistance, double bfSideMidDistance, double bfSideRearDistance, double bfRearDistance, string hoodType,
            string bfSequence, bool hoodPump, bool customMade, double maxWidth, double maxDepth, string series, string holeShape,
            double holeWidthOut2, double holeHeightOut2, double holeWidthIn1, double holeHeightIn1, double holeWidthIn2,
            double holeHeightIn2, bool bulk)
        {
            // Commit writes to the supplier's copy of tbl_code_hoods, so CreateHoodsTable should
            // run before a hood is committed.
            Add(TableNames.tbl_code_hoods, bulk, new Dictionary<string, object>
            {
                { tbl_code_hoods.Series, series }, { tbl_code_hoods.Image, image }, { tbl_code_hoods.Model, model },
                { tbl_code_hoods.WrinkleHeight, wrinkleHeight }, { tbl_code_hoods.WrinkleWidth, wrinkleWidth },
                { tbl_code_hoods.BaseWrinkleWidth, baseWrinkleWidth }, { tbl_code_hoods.HoleNumber, holeNumber },
                { tbl_code_hoods.HoleWidth, holeWidth }, { tbl_code_hoods.HoleHeight, holeHeight },
                { tbl_code_hoods.HoleWidthOut2, holeWidthOut2 }, { tbl_code_hoods.HoleHeightOut2, holeHeightOut2 },
                { tbl_code_hoods.HoleWidthIn1, holeWidthIn1 }, { tbl_code_hoods.HoleHeightIn1, holeHeightIn1 },
                { tbl_code_hoods.HoleWidthIn2, holeWidthIn2 }, { tbl_code_hoods.HoleHeightIn2, holeHeightIn2 },
                { tbl_code_hoods.SpaceBetweenHoles, spaceBetweenHoles }, { tbl_code_hoods.DistanceFromHoleToWall, distanceFromHoleToWall },
                { tbl_code_hoods.ExtrLoss, extractionLoss }, { tbl_code_hoods.ImmLoss, immissionLoss },
                { tbl_code_hoods.LightDistanceX, lightDistanceX }, { tbl_code_hoods.LightDistanceY, lightDistanceY },
                { tbl_code_hoods.WaterInDistanceX, waterInDistanceX }, { tbl_code_hoods.WaterInDistanceY, waterInDistanceY },
                { tbl_code_hoods.WaterOutDistanceX, waterOutDistanceX }, { tbl_code_hoods.WaterOutDistanceY, waterOutDistanceY },
                { tbl_code_hoods.IsMirrored, isMirrored }, { tbl_code_hoods.BFFrontDistance, bfFrontDistance },
                { tbl_code_hoods.BFSideFrontDistance, bfSideFrontDistance }, { tbl_code_hoods.BFSideMidDistance, bfSideMidDistance },
                { tbl_code_hoods.BFSideRearDistance, bfSideRearDistance }, { tbl_code_hoods.BFRearDistance, bfRearDistance },
                { tbl_code_hoods.HoodType, hoodType }, { tbl_code_hoods.BFSequence, bfSequence }, { tbl_code_hoods.HoodPump, hoodPump },
                { tbl_code_hoods.HoodCustomMade, customMade }, { tbl_code_hoods.MaxWidth, maxWidth }, { tbl_code_hoods.MaxDepth, maxDepth },
                { tbl_code_hoods.HoleShape, holeShape }
            });
        }

        public void CommitHoodsBulk()
        {
            Commit(TableNames.tbl_code_hoods);
        }

        public void CreateNewPriceForAProduct(long idProduct, long idPricelist, double price, double promotionalPrice, DateTime validityPromotion,
            bool isComponent, bool bulk)
        {
            Add(TableNames.tbl_code_prices, bulk, new Dictionary<string, object>
            {
                { tbl_code_prices.IDProduct, idProduct }, { tbl_code_prices.IDPriceList, idPricelist },
                { tbl_code_prices.ProductPrice, price }, { tbl_code_prices.ProductPromotionalPrice, promotionalPrice },
                { tbl_code_prices.ValidityPromotion, validityPromotion }, { tbl_code_prices.IsComponent, isComponent },
                { tbl_code_prices.IsUserEntry, _supplier.ISUser }
            });
        }

        public void CommitPricesBulk()
        {
            Commit(TableNames.tbl_code_prices);
        }

        /// <summary>
        /// Sets the supplier's tags to those its products have, each once.
        /// </summary>
        public void RecalculateSupplierTags()
        {
            // This reads the cached AllProducts, so products committed since the last UpdateWithDB
            // are left out. A database null becomes an empty string and gives no tags.
            var tags = AllProducts.Rows.Cast<DataRow>()
                .SelectMany(r => r[tbl_products.Tags].ToString().Split(new[] { Misc.TagSplitter }, StringSplitOptions.RemoveEmptyEntries))
                .Select(t => t.Trim()).Where(t => t.Length > 0).Distinct();
            // Each tag is followed by the splitter, the last one too. Tags "a" and "b" with
            // splitter S give "aSbS", and no tags give an empty string.
            _supplier.SupplierTags = string.Concat(tags.Select(t => t + Misc.TagSplitter));
            _supplier.Save();
        }

        private static string Key(object code, object dwg)
        {
            // The newline keeps the two parts apart, so code "AB" with drawing "C" gives "AB\nC",
            // which differs from code "A" with drawing "BC", "A\nBC". A null or database-null
            // value reads as empty, so Key(" ab1 ", null) is "AB1\n".
            return (code ?? string.Empty).ToString().Trim().ToUpperInvariant() + "\n" + (dwg ?? string.Empty).ToString().Trim().ToUpperInvariant();
        }

        private static Dictionary<string, object> Level(string level1, string level2, string level3, string level4, long idLanguage,
            string description, string image, string longDescription, string hyperlink, bool isUserEntry)
        {
            // All four level tables are filled with tbl_code_level1's column constants for the
            // shared columns.
            var row = new Dictionary<string, object>
            {
                { tbl_code_level1.CodeLevel1, level1 }, { tbl_code_level1.IDLanguage, idLanguage },
                { tbl_code_level1.LevelDescr, description }, { tbl_code_level1.ImageFile, image },
                { tbl_code_level1.LongDescription, longDescription }, { tbl_code_level1.HyperLink, hyperlink },
                { tbl_code_level1.IsUserEntry, isUserEntry }
            };
            // Only the level codes passed in are added, so a level 2 row has CodeLevel1 and
            // CodeLevel2 but no CodeLevel3 column.
            if (level2 != null) row.Add(tbl_code_level2.CodeLevel2, level2);
            if (level3 != null) row.Add(tbl_code_level3.CodeLevel3, level3);
            if (level4 != null) row.Add(tbl_code_level4.CodeLevel4, level4);
            return row;
        }

        /// <summary>
        /// Queues the row for the supplier's copy of the template, or writes it at once.
        /// </summary>
        private void Add(string template, bool bulk, Dictionary<string, object> row)
        {
            // The stamp is added only when the template has a DateLastModify column. The time and
            // user are taken when the row is queued, not when it is committed.
            if (Schema.Get(template).Columns.Contains(tbl_code_level1.DateLastModify))
            {
                row[tbl_code_level1.DateLastModify] = DateTime.UtcNow;
                // The user name is read from user.ini on every call, so a change there shows in
                // rows queued later.
                row[tbl_code_level1.UserNameModify] = SettingsProvider.User.Ini.GetValue(UserIniValues.USERNAME);
            }
            List<IDictionary<string, object>> rows;
            if (!_pending.TryGetValue(template, out rows))
            {
                // Each template gets its own queue the first time a row is added for it.
                _pending.Add(template, rows = new List<IDictionary<string, object>>());
            }
            rows.Add(row);
            if (!bulk)
            {
                // A direct write commits the whole queue for that template, so rows queued earlier
                // with bulk set are written along with this row.
                Commit(template);
            }
        }

        private void Commit(string template)
        {
            List<IDictionary<string, object>> rows;
            // If the template has no queue or an empty one, Commit returns before anything else
            // runs, so no table is created and nothing is written.
            if (!_pending.TryGetValue(template, out rows) || rows.Count == 0)
            {
                return;
            }
            var schema = Schema.Get(template);
            if (template == TableNames.tbl_code_accessory_groups)
            {
                // This runs only when there are rows to write. The group table is made only if
                // missing, before the first write.
                _provider.RealDBProvider.CopyTableSchemaWhileCreatingSupplier(template, SupplierCode, true);
            }
            // The template marker in the name is replaced by the supplier code to reach the
            // supplier's table. Identity tables get no key columns; other tables pass their schema
            // key so rows already there can be matched.
            _provider.RealDBProvider.WriteRows(template.Replace(Misc.TableSupplierStringCode, SupplierCode), rows,
                schema.Identity ? new string[0] : schema.Key);
            // This clear runs only after WriteRows returns, so the same rows are never written
            // twice by later Commit calls.
            rows.Clear();
        }
    }
}
