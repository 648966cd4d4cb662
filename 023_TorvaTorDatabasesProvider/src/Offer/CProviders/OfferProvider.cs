using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Databases.Provider.Offer.Entities;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;

namespace TorvaTor.Databases.Provider.Offer.CProviders
{
    /// <summary>
    /// The offer of an offer document: its own SQLite file (the document's file in the projects
    /// path), worked on in a copy under user.ini's TempOffersPath. The copy is made on first use,
    /// from the document's file or, without one, as a new offer (the tables of OfferSchema, the
    /// service labels of the dictionary). SaveOffer writes the copy back to the document's file.
    /// </summary>
    public class OfferProvider
    {
        private readonly DataBaseProvider _main;
        private readonly long _idDocument;
        private readonly string _originalFile;
        private readonly string _workingFile;
        private readonly List<DBEntity> _handedOut = new List<DBEntity>();
        private DataBaseProvider _offer;

        internal OfferProvider(DataBaseProvider main, long idDocument)
        {
            var document = main.Projects.GetDocumentById(idDocument);
            if (document == null)
            {
                throw new ArgumentException("No document has the id " + idDocument + ".", "idDocument");
            }
            _main = main;
            _idDocument = idDocument;

            string folder = FileTools.PathsCombine(SettingsProvider.Software.Ini.GetValue(SoftwareIniValues.PROJECTS_PATH),
                main.Projects.GetProjectCodeFromId(document.IdProject) ?? string.Empty, false);
            var plant = main.Projects.GetPlantById(document.IdPlant);
            if (plant != null)
            {
                folder = FileTools.PathsCombine(folder, plant.PlantCode, false);
            }
            if (!document.isHeadRevision)
            {
                folder = FileTools.PathsCombine(folder, ".revs", document.DocumentRevision.ToString(CultureInfo.InvariantCulture), false);
            }
            _originalFile = FileTools.PathsCombine(folder, document.DocumentFileName, false);
            _workingFile = FileTools.PathsCombine(SettingsProvider.User.Ini.GetValue(UserIniValues.TEMP_OFFERS_PATH),
                idDocument.ToString(CultureInfo.InvariantCulture) + ".moff", false);
        }

        /// <summary>
        /// The document's file.
        /// </summary>
        public string OriginalFileFullPath
        {
            get { return _originalFile; }
        }

        /// <summary>
        /// The working copy, made when it is not there yet.
        /// </summary>
        public string OfferFileFullPath
        {
            get
            {
                Open();
                return _workingFile;
            }
        }

        public OfferGeneralDataEntity GetGeneralData()
        {
            return Table<OfferGeneralDataEntity>(TableNames.offer_general_data).First(g => g.IdDocument == _idDocument)
                ?? new OfferGeneralDataEntity(Open()) { IdDocument = _idDocument };
        }

        /// <summary>
        /// Saves a new empty row under the number; null when it cannot be saved.
        /// </summary>
        public OfferProductsEntity CreateNewEmptyRow(long rowNumber, bool isAlternative)
        {
            return TableProvider.Saved(new OfferProductsEntity(Open()) { RowNumber = rowNumber, IsAlternative = isAlternative });
        }

        public OfferProductsEntity GetProductRow(long idProduct)
        {
            return Products.First(p => p.ID == idProduct);
        }

        public Collection<OfferProductsEntity> GetAllProductsCollection()
        {
            return Products.Where(p => true);
        }

        public void CreateNewRawConnectionForAProduct(long idProduct, string connectionType, double connR1, double connR2, double connR3,
            double connR4, double connR5, double connR6, string connS1, string connS2, string connS3, string connS4, string connS5,
            string connS6, double posX, double posY, double posZ, string note)
        {
            TableProvider.Saved(new OfferConnectionEntity(Open())
            {
                IdProduct = idProduct, ConnectionType = connectionType, ConnR1 = connR1, ConnR2 = connR2, ConnR3 = connR3, ConnR4 = connR4,
                ConnR5 = connR5, ConnR6 = connR6, ConnS1 = connS1, ConnS2 = connS2, ConnS3 = connS3, ConnS4 = connS4, ConnS5 = connS5,
                ConnS6 = connS6, PosX = posX, PosY = posY, PosZ = posZ, Note = note
            });
        }

        public void CreateNewAttachment(long idProduct, long idTypeAttachment, string fileName)
        {
            TableProvider.Saved(new OfferAttachmentEntity(Open()) { IdProduct = idProduct, IdTypeAttachment = idTypeAttachment, FileName = fileName });
        }

        /// <summary>
        /// Adds the term after the others.
        /// </summary>
        public void CreateNewTermOfSales(string description, string value)
        {
            int order = Table<OfferTermOfSaleEntity>(TableNames.offer_term_sale).Where(t => true).Count + 1;
            TableProvider.Saved(new OfferTermOfSaleEntity(Open()) { Description = description, Value = value, Order = order });
        }

        public void CreateNewDiscountCustomer(string supplierCode, string codeLevel1, string codeLevel2, string codeLevel3, string codeLevel4,
            bool isForCostPrice, int fixedPricelistIncrease, double discount1, double discount2, double discount3, double discount4,
            double discount5, double increase1, double increase2, double increase3, double increase4, double increase5)
        {
            TableProvider.Saved(new OfferDiscountSupplierEntity(Open())
            {
                SupplierCode = supplierCode, CodeLevel1 = codeLevel1, CodeLevel2 = codeLevel2, CodeLevel3 = codeLevel3, CodeLevel4 = codeLevel4,
                IsForCostPrice = isForCostPrice, FixedPricelistIncrease = fixedPricelistIncrease, Discount1 = discount1, Discount2 = discount2,
                Discount3 = discount3, Discount4 = discount4, Discount5 = discount5, Increase1 = increase1, Increase2 = increase2,
                Increase3 = increase3, Increase4 = increase4, Increase5 = increase5
            });
        }

        public OfferCurrenciesEntity CreateNewCurrency(string code, string description, double changeValue, bool isDefault)
        {
            return TableProvider.Saved(new OfferCurrenciesEntity(Open()) { CodeCurrency = code, CurrencyDescription = description, ChangeValue = changeValue, ISDefault = isDefault });
        }

        public Collection<OfferCurrenciesEntity> GetAllCurrencies()
        {
            return Currencies.Where(c => true);
        }

        public OfferCurrenciesEntity GetCurrencyByCode(string code)
        {
            return Currencies.First(c => string.Equals(c.CodeCurrency, code, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The currency of the offer (the one marked default), or null.
        /// </summary>
        public OfferCurrenciesEntity GetOfferCurrency()
        {
            return Currencies.First(c => c.ISDefault);
        }

        public OfferAdditionalServiceEntity CreateNewAdditionalService(string dictSubCategoryCode, string description, string formula,
            double increase, long idCurrency, double costPrice, double sellPrice, bool isRuntime, double vat1, double vat2, double vat3,
            double vat4, double vat5)
        {
            return TableProvider.Saved(new OfferAdditionalServiceEntity(Open())
            {
                DictSubCategoryCode = dictSubCategoryCode, ServiceDescription = description, Formula = formula, Increase = increase,
                IdCurrency = idCurrency, CostPrice = costPrice, SellPrice = sellPrice, IsRuntime = isRuntime, VAT1 = vat1, VAT2 = vat2,
                VAT3 = vat3, VAT4 = vat4, VAT5 = vat5
            });
        }

        /// <summary>
        /// A new (not yet saved) supplier entry of the offer for the supplier and producer.
        /// </summary>
        public OfferSupplierEntity CreateOfferSupplierFromDict(string supplier, string producer, string orderType)
        {
            return new OfferSupplierEntity(Open()) { Supplier = supplier, Producer = producer, OrderType = orderType };
        }

        /// <summary>
        /// The service label (1 to 5), or null; changes to it are saved with the offer.
        /// </summary>
        public OfferAdditionalServiceLabelEntity GetAdditionalServiceLabelById(long idLabel)
        {
            var label = Table<OfferAdditionalServiceLabelEntity>(TableNames.offer_additional_service_label_product).First(l => l.ID == idLabel);
            if (label != null)
            {
                _handedOut.Add(label);
            }
            return label;
        }

        /// <summary>
        /// Marks the prices of every row as set by hand, so that they stay as they are (an archived
        /// revision), or frees them again.
        /// </summary>
        public void SetFreezeAll(bool freeze)
        {
            foreach (var row in GetAllProductsCollection())
            {
                row.CostPriceModify = row.ListPriceModify = row.UnitPriceModify = freeze;
                row.Save();
            }
        }

        /// <summary>
        /// Writes the working copy to the document's file (its folder is made when missing).
        /// </summary>
        public void SaveOffer(bool force)
        {
            Open();
            foreach (var entity in _handedOut)
            {
                entity.Save();
            }
            _handedOut.Clear();
            FileTools.DirectoryCreateStructure(Path.GetDirectoryName(_originalFile));
            File.Copy(_workingFile, _originalFile, true);
        }

        /// <summary>
        /// Closes the offer: saves it first when asked, then removes the working copy. The next
        /// DataBaseProvider.Offer opens the document's file again.
        /// </summary>
        public void Disconnect(bool save)
        {
            try
            {
                if (save)
                {
                    SaveOffer(true);
                }
            }
            finally
            {
                _main.OfferClosed(_idDocument);
                _offer = null;
                FileTools.FileRemove(_workingFile);
            }
        }

        private TableProvider<OfferProductsEntity> Products
        {
            get { return Table<OfferProductsEntity>(TableNames.offer_products); }
        }

        private TableProvider<OfferCurrenciesEntity> Currencies
        {
            get { return Table<OfferCurrenciesEntity>(TableNames.offer_currencies); }
        }

        private TableProvider<T> Table<T>(string name) where T : DBEntity
        {
            var offer = Open();
            return offer.RegisteredTable(name, () => new OfferTable<T>(offer, name));
        }

        /// <summary>
        /// The database of the working copy, which is made when it is not there yet.
        /// </summary>
        private DataBaseProvider Open()
        {
            if (_offer != null && File.Exists(_workingFile))
            {
                return _offer;
            }
            var settings = new ConnectionSettings(DBTypes.LOCAL, _workingFile, string.Empty, string.Empty, string.Empty, string.Empty);
            if (!File.Exists(_workingFile))
            {
                FileTools.DirectoryCreateStructure(Path.GetDirectoryName(_workingFile));
                if (File.Exists(_originalFile))
                {
                    File.Copy(_originalFile, _workingFile);
                }
                else
                {
                    CreateOfferFile(DataBaseProvider.CreateEngine(settings, true));
                }
            }
            _offer = new DataBaseProvider(DBTypes.LOCAL, _workingFile, string.Empty, string.Empty, string.Empty, string.Empty);
            return _offer;
        }

        /// <summary>
        /// A new offer: the tables, and the service labels as the dictionary has them.
        /// </summary>
        private void CreateOfferFile(RealDBProvider engine)
        {
            OfferSchema.Create(engine);
            foreach (var label in _main.Dict.AdditionalServiceLabels.Where(l => true))
            {
                engine.Insert(TableNames.offer_additional_service_label_product, new Dictionary<string, object>
                {
                    { offer_additional_service_label_product.IDAdditionaLabel, label.Index },
                    { offer_additional_service_label_product.Serv_Label, label.Label },
                    { offer_additional_service_label_product.Serv_Cost, label.Cost },
                    { offer_additional_service_label_product.Serv_CostCurrency, label.CostCurrencyCode },
                    { offer_additional_service_label_product.Serv_SellPrice, label.Sell },
                    { offer_additional_service_label_product.Serv_SellCurrency, label.SellCurrencyCode },
                    { offer_additional_service_label_product.Separate, label.Separate },
                    { offer_additional_service_label_product.Type, (long)label.Type },
                    { offer_additional_service_label_product.Hide, label.Hide },
                }, null);
            }
        }

        private sealed class OfferTable<T> : TableProvider<T> where T : DBEntity
        {
            internal OfferTable(DataBaseProvider provider, string name) : base(provider, name)
            {
            }
        }
    }
}
