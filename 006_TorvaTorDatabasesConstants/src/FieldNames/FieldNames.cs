/*
 * Holds string constants that name fields, one static class per table name, and gives each class
 * an AllFields property that returns a selection of those names as a list. Nothing here reads or
 * writes data. Callers use a constant wherever they need one field's text, and AllFields when they
 * need several at once. The members are const, so the C# compiler copies their values into every
 * calling assembly, and changing a value means rebuilding those callers too. Identifiers that look
 * alike do not always carry the same text, so code should go through the constant rather than
 * retype a name.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    /// <summary>
    /// Declares far more constants than AllFields returns, so code that loops over AllFields never
    /// sees the imperial-unit, fractional, freight, listing, FOB, GTIN, ToCheck,
    /// IsAccessoryFamilyGroupNUV and category fields. A new column must be added both as a constant
    /// and, if callers should see it, to the list.
    /// </summary>
    public static class tbl_products
    {
        /// <summary>
        /// The same text "IDProduct" is used by wms_moviments, wms_orderrows-related serial-number
        /// classes, offer_attachments and offer_connection. A value shared this way lets one
        /// identifier name the product in several tables.
        /// </summary>
        public const string IDProduct = "IDProduct";
        /// <summary>
        /// The text "IDSupplier" is repeated in wms_moviments, wms_stocks and both serial-number
        /// classes, so all of them refer to the supplier by identical text.
        /// </summary>
        public const string IDSupplier = "IDSupplier";
        public const string IsUser = "IsUser";
        public const string ProductCode = "ProductCode";
        /// <summary>
        /// Producer is declared before Supplier, but AllFields lists Supplier first. Any caller
        /// that relies on list position gets the list's order, not this declaration order.
        /// </summary>
        public const string Producer = "Producer";
        public const string Supplier = "Supplier";
        public const string ExplainCode = "ExplainCode";
        public const string RealCode = "RealCode";
        public const string Model = "Model";
        /// <summary>
        /// Level1 to Level4 carry the same text as the Level constants in tbl_features.
        /// </summary>
        public const string Level1 = "Level1";
        public const string Level2 = "Level2";
        public const string Level3 = "Level3";
        public const string Level4 = "Level4";
        public const string ProductDWG = "ProductDWG";
        public const string ProductImage = "ProductImage";
        public const string Width = "Width";
        public const string Depth = "Depth";
        public const string Height = "Height";
        public const string Weight = "Weight";
        public const string Volume = "Volume";
        public const string PackageWidth = "PackageWidth";
        public const string PackageDepth = "PackageDepth";
        public const string PackageHeight = "PackageHeight";
        public const string PackageWeight = "PackageWeight";
        public const string PackageVolume = "PackageVolume";
        /// <summary>
        /// None of the ten *_IMP constants from here to PackageVolume_IMP are in AllFields. They
        /// can only be reached by naming them directly.
        /// </summary>
        public const string Width_IMP = "Width_IMP";
        public const string Depth_IMP = "Depth_IMP";
        public const string Height_IMP = "Height_IMP";
        public const string Weight_IMP = "Weight_IMP";
        public const string Volume_IMP = "Volume_IMP";
        public const string PackageWidth_IMP = "PackageWidth_IMP";
        public const string PackageDepth_IMP = "PackageDepth_IMP";
        public const string PackageHeight_IMP = "PackageHeight_IMP";
        public const string PackageWeight_IMP = "PackageWeight_IMP";
        public const string PackageVolume_IMP = "PackageVolume_IMP";
        /// <summary>
        /// The six *_IMP_fr constants are also not in AllFields. Only Width, Depth and Height have
        /// them, for the item and for the package; Weight and Volume have none.
        /// </summary>
        public const string Width_IMP_fr = "Width_IMP_fr";
        public const string Depth_IMP_fr = "Depth_IMP_fr";
        public const string Height_IMP_fr = "Height_IMP_fr";
        public const string PackageWidth_IMP_fr = "PackageWidth_IMP_fr";
        public const string PackageDepth_IMP_fr = "PackageDepth_IMP_fr";
        public const string PackageHeight_IMP_fr = "PackageHeight_IMP_fr";
        /// <summary>
        /// FreightClass through GTINOuter are not in AllFields. A caller that needs them must add
        /// them to its own list or use the constants one by one.
        /// </summary>
        public const string FreightClass = "FreightClass";
        public const string ShipfromZipCode = "ShipfromZipCode";
        public const string PackedBy = "PackedBy";
        public const string PricedBy = "PricedBy";
        public const string PriceQtyBreak = "PriceQtyBreak";
        public const string UL = "UL";
        public const string CE = "CE";
        public const string ListingOther = "ListingOther";
        public const string FOBCity = "FOBCity";
        public const string FOBZip = "FOBZip";
        public const string GTINEach = "GTINEach";
        public const string GTINInner = "GTINInner";
        public const string GTINOuter = "GTINOuter";
        /// <summary>
        /// AllFields lists these as MAXWidth, MAXHeight, MAXDepth, and the RealDWG trio the same
        /// way. This differs from the Width, Depth, Height order declared here.
        /// </summary>
        public const string MAXWidth = "MAXWidth";
        public const string MAXDepth = "MAXDepth";
        public const string MAXHeight = "MAXHeight";
        public const string RealDWGWidth = "RealDWGWidth";
        public const string RealDWGDepth = "RealDWGDepth";
        public const string RealDWGHeight = "RealDWGHeight";
        /// <summary>
        /// UM and the next two constants appear in AllFields right after Volume, not here after
        /// RealDWGHeight. The list's order is set only by the initializer in the getter.
        /// </summary>
        public const string UM = "UM";
        public const string Manufacture = "Manufacture";
        public const string DefaultQty = "DefaultQty";
        public const string AccessoryType = "AccessoryType";
        public const string DistAng = "DistAng";
        public const string SwLibrary = "SwLibrary";
        public const string SwFloorGrate = "SwFloorGrate";
        public const string SwShelfs = "SwShelfs";
        public const string SwHoods = "SwHoods";
        public const string OutProduction = "OutProduction";
        public const string OutPricelist = "OutPricelist";
        public const string No_Printable = "No_Printable";
        public const string InternalUse = "InternalUse";
        public const string Tags = "Tags";
        public const string InternalTags = "InternalTags";
        public const string Deleted = "Deleted";
        /// <summary>
        /// ToCheck is not in AllFields, while the Deleted constant next to it is.
        /// </summary>
        public const string ToCheck = "ToCheck";
        public const string RevitItem = "RevitItem";
        public const string ModelFormulaFileName = "ModelFormulaFileName";
        /// <summary>
        /// DateLastModify and UserNameModify are declared with these same values in every class of
        /// this namespace, and each class lists both in its AllFields.
        /// </summary>
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";
        public const string ProductSKU = "ProductSKU";
        public const string EnergyEfficiencyRating = "EnergyEfficiencyRating";
        public const string EnergyEfficiencyClimateClass = "EnergyEfficiencyClimateClass";
        public const string EnergyEfficiencyConnectedAcc = "EnergyEfficiencyConnectedAcc";
        public const string NetUsableVolume = "NetUsableVolume";
        public const string NetUsableVolumeUM = "NetUsableVolumeUM";
        public const string NetUsableVolumeConnectedAcc = "NetUsableVolumeConnectedAcc";
        public const string NetUsableVolumeConnectedAccID = "NetUsableVolumeConnectedAccID";
        public const string EnergyEfficiencyRatingConnectedAccID = "EnergyEfficiencyRatingConnectedAccID";
        public const string AnnualEnergyConsumption = "AnnualEnergyConsumption";
        public const string AnnualEnergyConsumptionUM = "AnnualEnergyConsumptionUM";
        public const string IsAccessoryFamilyGroup = "IsAccessoryFamilyGroup";
        /// <summary>
        /// IsAccessoryFamilyGroupNUV is not in AllFields, although IsAccessoryFamilyGroup is.
        /// </summary>
        public const string IsAccessoryFamilyGroupNUV = "IsAccessoryFamilyGroupNUV";
        public const string DefaultEnergyEfficiencyRating = "DefaultEnergyEfficiencyRating";
        /// <summary>
        /// Neither this constant nor the next is in AllFields.
        /// </summary>
        public const string IDCategoryEFCEMBIM = "IDCategoryEFCEMBIM";
        /// <summary>
        /// The identifier ends in "Omniclass" but the stored text ends in "OmniClass" with a
        /// capital C. Callers receive the capitalised text.
        /// </summary>
        public const string IDCategoryOmniclass = "IDCategoryOmniClass";

        /// <summary>
        /// Returns a new List&lt;string&gt; on every read, built from the constants by the
        /// initializer below. A caller can therefore change the returned list freely, but each read
        /// allocates again, so a loop should read it once.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                // The list holds the current values of the constants, so it cannot drift from
                // them. The order written in this initializer, not the declaration order above, is
                // the order callers see.
                return new List<string>()
                {
                    IDProduct,
                    IDSupplier,
                    IsUser,
                    ProductCode,
                    Supplier,
                    Producer,
                    ExplainCode,
                    RealCode,
                    Model,
                    Level1,
                    Level2,
                    Level3,
                    Level4,
                    ProductDWG,
                    ProductImage,
                    Width,
                    Depth,
                    Height,
                    Weight,
                    Volume,
                    UM,
                    Manufacture,
                    DefaultQty,
                    PackageWidth,
                    PackageDepth,
                    PackageHeight,
                    PackageWeight,
                    PackageVolume,
                    AccessoryType,
                    DistAng,
                    SwLibrary,
                    SwFloorGrate,
                    SwShelfs,
                    SwHoods,
                    OutProduction,
                    OutPricelist,
                    No_Printable,
                    InternalUse,
                    InternalTags,
                    Tags,
                    Deleted,
                    DateLastModify,
                    UserNameModify,
                    MAXWidth,
                    MAXHeight,
                    MAXDepth,
                    RealDWGWidth,
                    RealDWGHeight,
                    RealDWGDepth,
                    RevitItem,
                    ModelFormulaFileName,
                    ProductSKU,
                    EnergyEfficiencyRating,
                    EnergyEfficiencyClimateClass,
                    EnergyEfficiencyConnectedAcc,
                    NetUsableVolume,
                    NetUsableVolumeUM,
                    NetUsableVolumeConnectedAcc,
                    NetUsableVolumeConnectedAccID,
                    EnergyEfficiencyRatingConnectedAccID,
                    AnnualEnergyConsumption,
                    AnnualEnergyConsumptionUM,
                    IsAccessoryFamilyGroup,
                    DefaultEnergyEfficiencyRating
                };
            }
        }
    }

    /// <summary>
    /// Every one of the seven constants appears in AllFields, in declaration order.
    /// </summary>
    public static class tbl_tags
    {
        public const string IDTag = "IDTag";
        public const string TagDescr = "TagDescr";
        public const string ClickNumber = "ClickNumber";
        /// <summary>
        /// The stored text begins with a lowercase "f", unlike the identifier FlagDeleted. Callers
        /// that compare names get this spelling.
        /// </summary>
        public const string FlagDeleted = "flagDeleted";
        public const string TagCode = "TagCode";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Like every AllFields here, it builds a fresh list on each access.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDTag,
                    TagDescr,
                    ClickNumber,
                    FlagDeleted,
                    TagCode,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }
    /// <summary>
    /// Uses the same text for IDTag and TagDescr as tbl_tags, and adds IDLanguage. Each row can
    /// therefore carry the tag's identifier together with a language and a description text.
    /// </summary>
    public static class tbl_tags_translation
    {
        public const string IDTag = "IDTag";
        public const string IDLanguage = "IDLanguage";
        public const string TagDescr = "TagDescr";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Lists all five constants in declaration order.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDTag,
                    IDLanguage,
                    TagDescr,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }
    /// <summary>
    /// Shares the Level1 to Level4 texts and IsUser with tbl_products. All nine constants are in
    /// AllFields in declaration order.
    /// </summary>
    public static class tbl_features
    {
        public const string IDFeature = "IDFeature";
        public const string Level1 = "Level1";
        public const string Level2 = "Level2";
        public const string Level3 = "Level3";
        public const string Level4 = "Level4";
        /// <summary>
        /// CodeFeature is the only feature-specific field besides IDFeature and the four levels.
        /// </summary>
        public const string CodeFeature = "CodeFeature";
        public const string IsUser = "IsUser";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDFeature,
                    Level1,
                    Level2,
                    Level3,
                    Level4,
                    CodeFeature,
                    IsUser,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }

    /// <summary>
    /// Carries IDFeature with the same text as tbl_features, together with IDLanguage and
    /// Description. This lets rows here be matched to a feature by that shared text.
    /// </summary>
    public static class tbl_features_translation
    {
        public const string IDFeature = "IDFeature";
        public const string IDLanguage = "IDLanguage";
        public const string Description = "Description";
        public const string IsUser = "IsUser";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// All six constants are returned in declaration order.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDFeature,
                    IDLanguage,
                    Description,
                    IsUser,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }

    /// <summary>
    /// IDFeature has the same text as in tbl_features. FamilyType has the same text as
    /// tbl_familytype_um.FamilyType.
    /// </summary>
    public static class tbl_subfeatures
    {
        public const string IDFeature = "IDFeature";
        public const string IDSubFeature = "IDSubFeature";
        public const string Prefix = "Prefix";
        public const string Suffix = "Suffix";
        public const string FamilyType = "FamilyType";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// All seven constants are in AllFields in declaration order.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDFeature,
                    IDSubFeature,
                    Prefix,
                    Suffix,
                    FamilyType,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }

    /// <summary>
    /// AllFields lists every constant here except IDUM. Code that builds a field set from AllFields
    /// leaves IDUM out and must name it directly if it needs it.
    /// </summary>
    public static class tbl_familytype_um
    {
        public const string IDFamilyType = "IDFamilyType";
        /// <summary>
        /// IDUM is declared but absent from AllFields. tbl_familytype_um.IDUM is only reachable
        /// through this constant.
        /// </summary>
        public const string IDUM = "IDUM";
        public const string FamilyType = "FamilyType";
        public const string Description = "Description";
        /// <summary>
        /// ValueUM, RoundUM and NDigit appear in AllFields in this order, between Description and
        /// IsDefault.
        /// </summary>
        public const string ValueUM = "ValueUM";
        public const string RoundUM = "RoundUM";
        public const string NDigit = "NDigit";
        /// <summary>
        /// The text is "IsDefault", while offer_currencies uses "ISDefault" for a similarly named
        /// field. The two are not the same text.
        /// </summary>
        public const string IsDefault = "IsDefault";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDFamilyType,
                    FamilyType,
                    Description,
                    ValueUM,
                    RoundUM,
                    NDigit,
                    IsDefault,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }

    /// <summary>
    /// IDFeature and IDSubFeature carry the same texts as tbl_subfeatures, and IDFamilyType the
    /// same text as tbl_familytype_um. All seven constants are in AllFields in declaration order.
    /// </summary>
    public static class tbl_code_featureconstrain
    {
        public const string IDFeature = "IDFeature";
        public const string IDSubFeature = "IDSubFeature";
        public const string IDKey = "IDKey";
        public const string DefaultValue = "DefaultValue";
        public const string IDFamilyType = "IDFamilyType";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDFeature,
                    IDSubFeature,
                    IDKey,
                    DefaultValue,
                    IDFamilyType,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }

    /// <summary>
    /// All six constants are returned by AllFields in declaration order. TableAddField1 is the only
    /// numbered field.
    /// </summary>
    public static class com_applicationtable
    {
        public const string TablePrefix = "TablePrefix";
        public const string TableCode = "TableCode";
        public const string TableDescription = "TableDescription";
        public const string TableAddField1 = "TableAddField1";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    TablePrefix,
                    TableCode,
                    TableDescription,
                    TableAddField1,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }

    /// <summary>
    /// AllFields contains all seventeen constants but puts Causal before DateCreation, the reverse
    /// of the declaration order. The initializer ends with a trailing comma, which C# collection
    /// initializers accept.
    /// </summary>
    public static class wms_moviments
    {
        public const string IDMoviment = "IDMoviment";
        public const string DateCreation = "DateCreation";
        public const string Causal = "Causal";
        public const string IDSupplier = "IDSupplier";
        public const string IDCompanyLocation = "IDCompanyLocation";
        public const string ObjectType = "ObjectType";
        public const string IDTypeMoviment = "IDTypeMoviment";
        /// <summary>
        /// IDProduct and IDSupplier use the same text as in tbl_products.
        /// </summary>
        public const string IDProduct = "IDProduct";
        /// <summary>
        /// QuantityAdd and QuantityDel are separate fields rather than a single signed quantity.
        /// </summary>
        public const string QuantityAdd = "QuantityAdd";
        public const string QuantityDel = "QuantityDel";
        /// <summary>
        /// IDTypeObject, IDObject and IDRowObject have the same texts as the fields of the same
        /// names in the serial-number classes.
        /// </summary>
        public const string IDTypeObject = "IDTypeObject";
        public const string IDObject = "IDObject";
        public const string IDRowObject = "IDRowObject";
        public const string IDUserCreate = "IDUserCreate";
        /// <summary>
        /// The stored text is "ISVisible" with a capital S, unlike the identifier IsVisible.
        /// </summary>
        public const string IsVisible = "ISVisible";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Returns every constant of this class, with Causal and DateCreation swapped relative to
        /// the declarations.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDMoviment,
                    Causal,
                    DateCreation,
                    IDSupplier,
                    IDCompanyLocation,
                    ObjectType,
                    IDTypeMoviment,
                    IDProduct,
                    QuantityAdd,
                    QuantityDel,
                    IDTypeObject,
                    IDObject,
                    IDRowObject,
                    IDUserCreate,
                    IsVisible,
                    DateLastModify,
                    UserNameModify,
                };
            }
        }
    }


    /// <summary>
    /// All nine constants are in AllFields in declaration order.
    /// </summary>
    public static class wms_transport_document_head
    {
        /// <summary>
        /// Names the identifier field of this table as "IDTd". The serial-number classes refer to a
        /// transport document by the text "IDTransportDocument" instead.
        /// </summary>
        public const string IDTd = "IDTd";
        public const string Code = "Code";
        /// <summary>
        /// The stored text starts with "Id" ("IdPlanDocument"), not the "ID" of the identifier.
        /// </summary>
        public const string IDPlanDocument = "IdPlanDocument";
        public const string DateCreation = "DateCreation";
        /// <summary>
        /// Also stored as "Id…" ("IdProvenienceLocation") while the identifier begins with "ID".
        /// </summary>
        public const string IDProvenienceLocation = "IdProvenienceLocation";
        /// <summary>
        /// ProvenienceCorporateName1 and 2 pair with the DestinationCorporateName1 and 2 fields in
        /// wms_history_serialnumbers.
        /// </summary>
        public const string ProvenienceCorporateName1 = "ProvenienceCorporateName1";
        public const string ProvenienceCorporateName2 = "ProvenienceCorporateName2";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDTd,
                    Code,
                    IDPlanDocument,
                    DateCreation,
                    IDProvenienceLocation,
                    ProvenienceCorporateName1,
                    ProvenienceCorporateName2,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }

    /// <summary>
    /// All thirteen constants are in AllFields in declaration order.
    /// </summary>
    public static class wms_orderhead
    {
        public const string IDOrder = "IDOrder";
        public const string IDTypeOrder = "IDTypeOrder";
        /// <summary>
        /// YearOrder and NumberOrder are separate fields; wms_planhead uses the same pattern with
        /// YearPlan and NumberPlan.
        /// </summary>
        public const string YearOrder = "YearOrder";
        public const string NumberOrder = "NumberOrder";
        public const string RifOrder = "RifOrder";
        public const string DateCreation = "DateCreation";
        /// <summary>
        /// DateConsPrev and DateConsConf carry the same texts in wms_orderrows, so head and row
        /// dates share field names.
        /// </summary>
        public const string DateConsPrev = "DateConsPrev";
        public const string DateConsConf = "DateConsConf";
        public const string IDStateOrder = "IDStateOrder";
        /// <summary>
        /// IDTypeAnag and IDAnag are listed together in AllFields.
        /// </summary>
        public const string IDTypeAnag = "IDTypeAnag";
        public const string IDAnag = "IDAnag";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDOrder,
                    IDTypeOrder,
                    YearOrder,
                    NumberOrder,
                    RifOrder,
                    DateCreation,
                    DateConsPrev,
                    DateConsConf,
                    IDStateOrder,
                    IDTypeAnag,
                    IDAnag, 
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }


    /// <summary>
    /// Shares IDOrder with wms_orderhead by text. All eleven constants are in AllFields in
    /// declaration order.
    /// </summary>
    public static class wms_orderrows
    {
        public const string IDOrder = "IDOrder";
        public const string IDRowOrder = "IDRowOrder";
        public const string IDTypeObject = "IDTypeObject";
        public const string IDObject = "IDObject";
        /// <summary>
        /// RequestQty, ProcessedQty and IDRowState have the same texts in wms_planrows.
        /// </summary>
        public const string RequestQty = "RequestQty";
        public const string ProcessedQty = "ProcessedQty";
        public const string IDRowState = "IDRowState";
        public const string DateConsPrev = "DateConsPrev";
        public const string DateConsConf = "DateConsConf";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDOrder,
                    IDRowOrder,
                    IDTypeObject,
                    IDObject,
                    RequestQty,
                    ProcessedQty,
                    IDRowState,
                    DateConsPrev,
                    DateConsConf,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }

    /// <summary>
    /// IDOrder has the same text as in wms_orderhead and wms_orderrows. All eleven constants are in
    /// AllFields in declaration order.
    /// </summary>
    public static class wms_planhead
    {
        public const string IDPlan = "IDPlan";
        public const string IDTypePlan = "IDTypePlan";
        public const string YearPlan = "YearPlan";
        public const string NumberPlan = "NumberPlan";
        public const string RifPlan = "RifPlan";
        public const string DateCreation = "DateCreation";
        /// <summary>
        /// Unlike wms_orderhead, there is no DateConsConf here, only DateConsPrev.
        /// </summary>
        public const string DateConsPrev = "DateConsPrev";
        public const string IDStatePlan = "IDStatePlan";
        public const string IDOrder = "IDOrder";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDPlan,
                    IDTypePlan,
                    YearPlan,
                    NumberPlan,
                    RifPlan,
                    DateCreation,
                    DateConsPrev,
                    IDStatePlan,
                    IDOrder,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }

    /// <summary>
    /// Carries both IDPlan and the order keys IDOrder and IDRowOrder, each with the same text as in
    /// the plan and order classes. All eleven constants are in AllFields in declaration order.
    /// </summary>
    public static class wms_planrows
    {
        public const string IDPlan = "IDPlan";
        public const string IDRowPlan = "IDRowPlan";
        public const string IDTypeObject = "IDTypeObject";
        public const string IDObject = "IDObject";
        public const string RequestQty = "RequestQty";
        public const string ProcessedQty = "ProcessedQty";
        public const string IDRowState = "IDRowState";
        /// <summary>
        /// IDOrder and IDRowOrder follow IDRowState in AllFields, as in the declarations.
        /// </summary>
        public const string IDOrder = "IDOrder";
        public const string IDRowOrder = "IDRowOrder";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDPlan,
                    IDRowPlan,
                    IDTypeObject,
                    IDObject,
                    RequestQty,
                    ProcessedQty,
                    IDRowState,
                    IDOrder,
                    IDRowOrder,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }

    /// <summary>
    /// AllFields holds all nineteen constants but in its own order: IDCompanyLocation before
    /// IDSupplier, and DateLastModify and UserNameModify before the transport-document fields.
    /// </summary>
    public static class wms_product_serialnumbers
    {
        public const string IDSerialNumber = "IDSerialNumber";
        public const string SerialNumberCode = "SerialNumberCode";
        public const string OriginalSerialNumberCode = "OriginalSerialNumberCode";
        public const string IDSupplier = "IDSupplier";
        /// <summary>
        /// The stored text is "IDTypesProduct", while wms_history_serialnumbers.IDTypeProduct
        /// stores "IDTypeProduct". The same identifier in the two classes maps to different text.
        /// </summary>
        public const string IDTypeProduct = "IDTypesProduct";
        public const string IDCompanyLocation = "IDCompanyLocation";
        public const string IDProduct = "IDProduct";
        public const string ProductQty = "ProductQty";
        public const string IDTypeObject = "IDTypeObject";
        public const string IDObject = "IDObject";
        public const string IDRowObject = "IDRowObject";
        /// <summary>
        /// IDCurrency exists here but not in wms_history_serialnumbers, which otherwise repeats
        /// most of these fields.
        /// </summary>
        public const string IDCurrency = "IDCurrency";
        public const string CostPrice = "CostPrice";
        public const string SellPrice = "SellPrice";
        /// <summary>
        /// TDName, TDDate and IdTransportDocument come last in AllFields, after UserNameModify.
        /// </summary>
        public const string TDName = "TDName";
        public const string TDDate = "TDDate";
        /// <summary>
        /// The identifier starts with "Id" but the stored text is "IDTransportDocument".
        /// wms_history_serialnumbers uses the same text.
        /// </summary>
        public const string IdTransportDocument = "IDTransportDocument";

        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// The order inside this initializer is what callers see, and it differs from the
        /// declarations above.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDSerialNumber,
                    SerialNumberCode,
                    OriginalSerialNumberCode, 
                    IDCompanyLocation,
                    IDSupplier,  
                    IDTypeProduct,
                    IDProduct,
                    ProductQty,
                    IDTypeObject,
                    IDObject,
                    IDRowObject,
                    IDCurrency,
                    CostPrice,
                    SellPrice,
                    DateLastModify,
                    UserNameModify,
                    IdTransportDocument,
                    TDName,
                    TDDate
                 
                };
            }
        }
    }

    /// <summary>
    /// Holds a root and a child serial-number identifier per row. All four constants are in
    /// AllFields in declaration order.
    /// </summary>
    public static class wms_product_serialnumber_details
    {
        public const string IDSerialNumberRoot = "IDSerialNumberRoot";
        public const string IDSerialNumberChild = "IDSerialNumberChild";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDSerialNumberRoot,
                    IDSerialNumberChild,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }

    /// <summary>
    /// Repeats most serial-number fields and adds IDMoviment, with the same text as
    /// wms_moviments.IDMoviment, plus destination fields. AllFields holds all twenty-two constants
    /// in its own order.
    /// </summary>
    public static class wms_history_serialnumbers
    {
        public const string IDSerialNumber = "IDSerialNumber";
        public const string SerialNumberCode = "SerialNumberCode";
        public const string OriginalSerialNumberCode = "OriginalSerialNumberCode";
        public const string IDSupplier = "IDSupplier";
        public const string IDCompanyLocation = "IDCompanyLocation";
        /// <summary>
        /// Stored as "IDTypeProduct", unlike the "IDTypesProduct" text of
        /// wms_product_serialnumbers.IDTypeProduct. Copying values between the two classes by
        /// identifier needs this difference in mind.
        /// </summary>
        public const string IDTypeProduct = "IDTypeProduct";
        public const string IDProduct = "IDProduct";
        /// <summary>
        /// IDMoviment appears in AllFields between IDProduct and ProductQty.
        /// </summary>
        public const string IDMoviment = "IDMoviment";
        public const string ProductQty = "ProductQty";
        public const string IDTypeObject = "IDTypeObject";
        public const string IDObject = "IDObject";
        public const string IDRowObject = "IDRowObject";
        public const string TDName = "TDName";
        public const string TDDate = "TDDate";
        public const string IdTransportDocument = "IDTransportDocument";
        public const string CostPrice = "CostPrice";
        public const string SellPrice = "SellPrice";
        /// <summary>
        /// IDDestinationLocation and the two DestinationCorporateName fields come near the end of
        /// AllFields, just before IdTransportDocument.
        /// </summary>
        public const string IDDestinationLocation = "IDDestinationLocation";
        public const string DestinationCorporateName1 = "DestinationCorporateName1";
        public const string DestinationCorporateName2 = "DestinationCorporateName2";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// DateLastModify and UserNameModify sit in the middle of this list rather than at the end.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDSerialNumber,
                    SerialNumberCode,
                    OriginalSerialNumberCode, 
                    IDCompanyLocation, 
                    IDSupplier,  
                    IDTypeProduct,
                    IDProduct,
                    IDMoviment,
                    ProductQty,
                    IDTypeObject,
                    IDObject,
                    IDRowObject,
                    DateLastModify,
                    UserNameModify,
                    TDName,
                    TDDate,
                    CostPrice,
                    SellPrice,
                    IDDestinationLocation,
                    DestinationCorporateName1,
                    DestinationCorporateName2, 
                    IdTransportDocument
                };
            }
        }
    }

    /// <summary>
    /// Has the same four constants and texts as wms_product_serialnumber_details. All four are in
    /// AllFields in declaration order.
    /// </summary>
    public static class wms_history_serialnumber_details
    {
        public const string IDSerialNumberRoot = "IDSerialNumberRoot";
        public const string IDSerialNumberChild = "IDSerialNumberChild";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDSerialNumberRoot,
                    IDSerialNumberChild,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }


    /// <summary>
    /// All seven constants are in AllFields in declaration order.
    /// </summary>
    public static class wms_stocks
    {
        public const string IDSupplier = "IDSupplier";
        /// <summary>
        /// The stored text is "IDTypesObjects", not "IDTypeObjects". The next constant is stored as
        /// "IDObjects" and the identifier matches it.
        /// </summary>
        public const string IDTypeObjects = "IDTypesObjects";
        public const string IDObjects = "IDObjects";
        /// <summary>
        /// AvaibleQty and NotAvaibleQty store exactly the spelling of their identifiers.
        /// </summary>
        public const string AvaibleQty = "AvaibleQty";
        public const string NotAvaibleQty = "NotAvaibleQty";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDSupplier,
                    IDTypeObjects,
                    IDObjects,
                    AvaibleQty,
                    NotAvaibleQty,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }

    /// <summary>
    /// AllFields lists every constant except IDBooking, starting at SerialNumber.
    /// </summary>
    public static class wms_booking_serialnumber
    {
        /// <summary>
        /// IDBooking is declared but not in AllFields, so a field set built from that list has no
        /// IDBooking.
        /// </summary>
        public const string IDBooking = "IDBooking";
        public const string SerialNumber = "SerialNumber";
        /// <summary>
        /// Same text, "IDTypesObjects", as wms_stocks.IDTypeObjects. IDObject here is singular,
        /// unlike the "IDObjects" text in wms_stocks.
        /// </summary>
        public const string IDTypeObjects = "IDTypesObjects";
        public const string IDObject = "IDObject";
        public const string Quantity = "Quantity";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    SerialNumber,
                    IDTypeObjects,
                    IDObject,
                    Quantity,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }


    /// <summary>
    /// All sixteen constants are in AllFields in declaration order, with VAT1 to VAT5 kept
    /// together.
    /// </summary>
    public static class offer_additional_service
    {
        public const string ID = "ID";
        public const string Formula = "Formula";
        public const string Increase = "Increase";
        public const string IDCurrency = "IDCurrency";
        public const string ServiceDescription = "ServiceDescription";
        /// <summary>
        /// VAT1 to VAT5 have the same texts in offer_additional_service_label_product.
        /// </summary>
        public const string VAT1 = "VAT1";
        public const string VAT2 = "VAT2";
        public const string VAT3 = "VAT3";
        public const string VAT4 = "VAT4";
        public const string VAT5 = "VAT5";
        public const string CostPrice = "CostPrice";
        public const string SellPrice = "SellPrice";
        /// <summary>
        /// IsRuntime and DictSubCategoryCode come right before the two audit fields in AllFields.
        /// </summary>
        public const string IsRuntime = "IsRuntime";
        public const string DictSubCategoryCode = "DictSubCategoryCode";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    ID,
                    Formula,
                    Increase,
                    IDCurrency,
                    ServiceDescription,
                    VAT1,
                    VAT2,
                    VAT3,
                    VAT4,
                    VAT5,
                    CostPrice,
                    SellPrice,
                    IsRuntime,
                    DictSubCategoryCode,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }

    /// <summary>
    /// All seventeen constants are in AllFields in declaration order.
    /// </summary>
    public static class offer_additional_service_label_product
    {
        public const string IDAdditionaLabel = "IDAdditionaLabel";
        public const string Serv_Label = "Serv_Label";
        /// <summary>
        /// Serv_Cost and Serv_SellPrice each have their own currency field, Serv_CostCurrency and
        /// Serv_SellCurrency.
        /// </summary>
        public const string Serv_Cost = "Serv_Cost";
        public const string Serv_CostCurrency = "Serv_CostCurrency";
        public const string Serv_SellPrice = "Serv_SellPrice";
        public const string Serv_SellCurrency = "Serv_SellCurrency";
        public const string VAT1 = "VAT1";
        public const string VAT2 = "VAT2";
        public const string VAT3 = "VAT3";
        public const string VAT4 = "VAT4";
        public const string VAT5 = "VAT5";
        /// <summary>
        /// Separate, Type, Hide and ToPrint follow the VAT fields in AllFields.
        /// </summary>
        public const string Separate = "Separate";
        public const string Type = "Type";
        public const string Hide = "Hide";
        public const string ToPrint = "ToPrint";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDAdditionaLabel,
                    Serv_Label,
                    Serv_Cost,
                    Serv_CostCurrency,
                    Serv_SellPrice,
                    Serv_SellCurrency,
                    VAT1,
                    VAT2,
                    VAT3,
                    VAT4,
                    VAT5,
                    Separate,
                    Type,
                    Hide,
                    ToPrint,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }

    /// <summary>
    /// All six constants are in AllFields in declaration order.
    /// </summary>
    public static class offer_attachments
    {
        public const string IDProduct = "IDProduct";
        public const string IDTypeAttachment = "IDTypeAttachment";
        public const string FileNameAttachment = "FileNameAttachment";
        /// <summary>
        /// The stored text is "AttchemtLastUpdate", which is spelled differently from the
        /// identifier AttchmentLastUpdate.
        /// </summary>
        public const string AttchmentLastUpdate = "AttchemtLastUpdate";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDProduct,
                    IDTypeAttachment,
                    FileNameAttachment,
                    AttchmentLastUpdate,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }

    /// <summary>
    /// AllFields includes ConnR1 to ConnR6 and ConnS1 to ConnS6 but none of ConnR7 to ConnR10 or
    /// ConnB1 to ConnB6.
    /// </summary>
    public static class offer_connection
    {
        public const string IDConnection = "IDConnection";
        public const string IDProduct = "IDProduct";
        public const string ConnectionType = "ConnectionType";
        public const string ConnR1 = "ConnR1";
        public const string ConnR2 = "ConnR2";
        public const string ConnR3 = "ConnR3";
        public const string ConnR4 = "ConnR4";
        public const string ConnR5 = "ConnR5";
        public const string ConnR6 = "ConnR6";
        public const string ConnR7 = "ConnR7";
        /// <summary>
        /// ConnR7 to ConnR10 are declared but not in AllFields. A caller must name them directly to
        /// use them.
        /// </summary>
        public const string ConnR8 = "ConnR8";
        public const string ConnR9 = "ConnR9";
        public const string ConnR10 = "ConnR10";
        public const string ConnS1 = "ConnS1";
        public const string ConnS2 = "ConnS2";
        public const string ConnS3 = "ConnS3";
        public const string ConnS4 = "ConnS4";
        public const string ConnS5 = "ConnS5";
        public const string ConnS6 = "ConnS6";
        /// <summary>
        /// ConnB1 to ConnB6 are not in AllFields either.
        /// </summary>
        public const string ConnB1 = "ConnB1";
        public const string ConnB2 = "ConnB2";
        public const string ConnB3 = "ConnB3";
        public const string ConnB4 = "ConnB4";
        public const string ConnB5 = "ConnB5";
        public const string ConnB6 = "ConnB6";
        /// <summary>
        /// PosX, PosY and PosZ follow the ConnS fields in AllFields, then ConnectionNote.
        /// </summary>
        public const string PosX = "PosX";
        public const string PosY = "PosY";
        public const string PosZ = "PosZ";
        public const string ConnectionNote = "ConnectionNote";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                // Lists six ConnR entries, six ConnS entries and no ConnB entries.
                return new List<string>() {
                    IDConnection,
                    IDProduct,
                    ConnectionType,
                    ConnR1,
                    ConnR2,
                    ConnR3,
                    ConnR4,
                    ConnR5,
                    ConnR6, 
                    ConnS1,
                    ConnS2,
                    ConnS3,
                    ConnS4,
                    ConnS5,
                    ConnS6,
                    PosX,
                    PosY,
                    PosZ,
                    ConnectionNote,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }

    /// <summary>
    /// All seven constants are in AllFields in declaration order.
    /// </summary>
    public static class offer_currencies
    {
        public const string IDCurrency = "IDCurrency";
        public const string CurrencyCode = "CurrencyCode";
        public const string CurrencyDescr = "CurrencyDescr";
        /// <summary>
        /// ChangeValue is listed in AllFields between CurrencyDescr and ISDefault.
        /// </summary>
        public const string ChangeValue = "ChangeValue";
        /// <summary>
        /// Stored as "ISDefault" with a capital S, which is not the same text as
        /// tbl_familytype_um.IsDefault ("IsDefault").
        /// </summary>
        public const string ISDefault = "ISDefault";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    IDCurrency,
                    CurrencyCode,
                    CurrencyDescr,
                    ChangeValue,
                    ISDefault,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }

    /// <summary>
    /// All nineteen constants are in AllFields in declaration order.
    /// </summary>
    public static class offer_discount_suppliers
    {
        public const string SupplierCode = "SupplierCode";
        public const string FixedPricelistIncrease = "FixedPricelistIncrease";
        /// <summary>
        /// CodeLevel1 to CodeLevel4 are separate from the Level1 to Level4 texts used by
        /// tbl_products and tbl_features.
        /// </summary>
        public const string CodeLevel1 = "CodeLevel1";
        public const string CodeLevel2 = "CodeLevel2";
        public const string CodeLevel3 = "CodeLevel3";
        public const string CodeLevel4 = "CodeLevel4";
        /// <summary>
        /// Discount1 to Discount5 and Increase1 to Increase5 appear in AllFields as two runs of
        /// five, discounts first.
        /// </summary>
        public const string Discount1 = "Discount1";
        public const string Discount2 = "Discount2";
        public const string Discount3 = "Discount3";
        public const string Discount4 = "Discount4";
        public const string Discount5 = "Discount5";
        public const string Increase1 = "Increase1";
        public const string Increase2 = "Increase2";
        public const string Increase3 = "Increase3";
        public const string Increase4 = "Increase4";
        public const string Increase5 = "Increase5";
        /// <summary>
        /// The stored text is "IsDiscountForCostPrice", longer than the identifier IsForCostPrice.
        /// </summary>
        public const string IsForCostPrice = "IsDiscountForCostPrice";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>() {
                    SupplierCode,
                    FixedPricelistIncrease,
                    CodeLevel1,
                    CodeLevel2,
                    CodeLevel3,
                    CodeLevel4,
                    Discount1,
                    Discount2,
                    Discount3,
                    Discount4,
                    Discount5,
                    Increase1,
                    Increase2,
                    Increase3,
                    Increase4,
                    Increase5,
                    IsForCostPrice,
                    DateLastModify,
                    UserNameModify
                };
            }
        }
    }

}
