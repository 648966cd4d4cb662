/*
 * Supplies, for each table the program uses, the ordered list of field names that forms its key,
 * as read-only string collections grouped by module in regions. Every member is a static get-only
 * property with the same body: the getter builds a new List<string> from a fixed initializer and
 * wraps it in a ReadOnlyCollection<string>, then returns that wrapper. No fields, caches or shared
 * state exist, so properties are independent, need no set-up and can be read in any order or from
 * any thread. Entries come back in exactly the order written, so index 0 is always the first name
 * listed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TorvaTor.Databases.Constants {

	/// <summary>
	/// Static class that holds only key definitions: no instance can be created, and callers read
	/// members directly as PrimaryKeys.NAME. Adding a table means adding one more property of the
	/// same shape and placing it in the region of its module.
	/// </summary>
	public static class PrimaryKeys {
		#region BLICON
		#region COMISSIONING MODULE
		/// <summary>
		/// Single-entry key: Count is 1 and [0] is "IDCategory". Each read returns a different
		/// object, so two reads are never reference-equal; compare contents, for example with
		/// SequenceEqual, when checking whether two keys match.
		/// </summary>
		public static ReadOnlyCollection<string> COM_CATEGORIES_PK {
			get {
				// The wrapper refers to the list instead of copying it. Because that list is
				// created inline and no other reference to it is kept, nothing can change the
				// returned contents, and the wrapper's IList methods that would add or remove
				// entries throw NotSupportedException.
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDCategory"
					}
				);
			}
		}

		/// <summary>
		/// Composite key of two names: BrandCode first, then UpgradeProgressive, so Count is 2 and
		/// neither name alone forms the key.
		/// </summary>
		public static ReadOnlyCollection<string> COM_BRAND_UPGRADES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"BrandCode",
						"UpgradeProgressive"
					}
				);
			}
		}

		/// <summary>
		/// Three-part key, ConnType then Field then TextToShow, so Count is 3 and the last entry is
		/// "TextToShow".
		/// </summary>
		public static ReadOnlyCollection<string> COM_CONNECTION_CONSTRAINTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"ConnType",
						"Field",
						"TextToShow"
					}
				);
			}
		}

		/// <summary>
		/// Root/child pair: IDCategoryRoot at index 0 and IDCategoryChild at index 1. The same
		/// Root-then-Child layout appears in MNT_TICKET_TYPE_LINK_PK, TBL_ACTIVITY_PRODUCTS_LINK_PK
		/// and the two serial-number detail keys.
		/// </summary>
		public static ReadOnlyCollection<string> COM_CATEGORIES_LINK_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDCategoryRoot",
						"IDCategoryChild"
					}
				);
			}
		}

		/// <summary>
		/// Translation layout: the entity's own ID first and IDLanguage second. Most
		/// *_TRANSLATION_PK members below repeat this two-entry form with a different first name.
		/// </summary>
		public static ReadOnlyCollection<string> COM_CATEGORY_TRANSLATION_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDCategory",
						"IDLanguage"
					}
				);
			}
		}

		/// <summary>
		/// Single key IDCompany; COM_COMPANY_LOCATIONS_PK below uses its own IDCompanyLocation
		/// instead.
		/// </summary>
		public static ReadOnlyCollection<string> COM_COMPANIES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDCompany"
					}
				);
			}
		}

		/// <summary>
		/// IDCompanyLocation leads here and in COM_COMPANY_LOCATION_RESOURCES_PK; only the second
		/// entry differs (IDContact here, IDResource there).
		/// </summary>
		public static ReadOnlyCollection<string> COM_COMPANY_LOCATION_CONTACTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDCompanyLocation",
						"IDContact"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_COMPANY_LOCATION_RESOURCES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDCompanyLocation",
						"IDResource"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_COMPANY_LOCATIONS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDCompanyLocation"
					}
				);
			}
		}

		/// <summary>
		/// IDContact comes before IDCategory; MNT_TICKET_TYPE_CATEGORY_PK puts IDCategory first, so
		/// code that relies on position must not assume the category is always at index 0.
		/// </summary>
		public static ReadOnlyCollection<string> COM_CONTACT_CATEGORIES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDContact",
						"IDCategory"
					}
				);
			}
		}

		/// <summary>
		/// The trailing comma after "IDHistory" is legal in a C# collection initializer and adds no
		/// element, so Count is still 1.
		/// </summary>
		public static ReadOnlyCollection<string> WMS_HISTORY_CONTACT_RESOURCES {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDHistory",
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_CONTACTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDContact"
					}
				);
			}
		}

		/// <summary>
		/// Five-entry key that lists level codes from 4 down to 1: [0] "IDSupplier", [1]
		/// "CodeLevel4", [4] "CodeLevel1". OFFER_DISCOUNT_SUPPLIERS_PK lists the same level names
		/// in rising order, so position-based pairing across the two would mismatch.
		/// </summary>
		public static ReadOnlyCollection<string> COM_COST_LEVEL_DISCOUNT_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDSupplier",
						"CodeLevel4",
						"CodeLevel3",
						"CodeLevel2",
						"CodeLevel1"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_CURRENCIES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDCurrency"
					}
				);
			}
		}

		/// <summary>
		/// Single key IDVat; INVOICE_VAT further down returns the same one-entry list.
		/// </summary>
		public static ReadOnlyCollection<string> COM_VAT_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDVat"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_DOCUMENT_TYPE_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDDocumentType"
					}
				);
			}
		}

		/// <summary>
		/// Same translation layout as COM_CATEGORY_TRANSLATION_PK, with IDDocumentType as the first
		/// entry.
		/// </summary>
		public static ReadOnlyCollection<string> COM_DOCUMENT_TYPE_TRANSLATION_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDDocumentType",
						"IDLanguage"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_FUNCTIONS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDFunction"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_LANGUAGES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDLanguage"
					}
				);
			}
		}

		/// <summary>
		/// Both entries refer to languages: IDLanguageRoot at index 0, IDLanguageApplication at
		/// index 1, with no separate IDLanguage entry.
		/// </summary>
		public static ReadOnlyCollection<string> COM_LANGUAGES_TRANSLATION_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDLanguageRoot",
						"IDLanguageApplication"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_PAYMENT_METHODS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDPaymentMethod"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_PAYMENT_METHODS_TRANSLATION_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDPaymentMethod",
						"IDLanguage"
					}
				);
			}
		}

		/// <summary>
		/// Plant/contact pair, IDPlant first; Count is 2.
		/// </summary>
		public static ReadOnlyCollection<string> COM_PLANT_CONTACTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDPlant",
						"IDContact"
					}
				);
			}
		}

		/// <summary>
		/// Only IDDocument is listed, so IDPlant is not part of this key even though the name
		/// starts with COM_PLANT.
		/// </summary>
		public static ReadOnlyCollection<string> COM_PLANT_DOCUMENTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDDocument"
					}
				);
			}
		}

		/// <summary>
		/// Single key IDOrder; WMS_ORDERHEAD_PK in the warehouse region returns an equal list.
		/// </summary>
		public static ReadOnlyCollection<string> COM_ORDERS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDOrder"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_ORDER_PAYMENT_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDPayment"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_INVOICES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDInvoice"
					}
				);
			}
		}

		/// <summary>
		/// Invoice payment rows: IDInvoice first, then IDRowPayment, so a row number is part of the
		/// key only together with its invoice.
		/// </summary>
		public static ReadOnlyCollection<string> COM_INVOICESPAYMENT_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDInvoice",
						"IDRowPayment"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_PRICELISTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDPriceList"
					}
				);
			}
		}

		/// <summary>
		/// Keyed by IDPlant alone, the same single entry that leads COM_PLANT_CONTACTS_PK.
		/// </summary>
		public static ReadOnlyCollection<string> COM_PROJECT_PLANT_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDPlant"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_PROJECTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProject"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_RESOURCE_TRANSLATION_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDResource",
						"IDLanguage"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_RESOURCES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDResource"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_STATE_TRANSLATION_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDState",
						"IDLanguage"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_STATES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDState"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_SUPPLIERS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDSupplier"
					}
				);
			}
		}

		/// <summary>
		/// User/function pair, IDUser first and IDFunction second.
		/// </summary>
		public static ReadOnlyCollection<string> COM_USER_FUNCTION_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDUser",
						"IDFunction"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_USERS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDUser"
					}
				);
			}
		}

		/// <summary>
		/// Three-entry key: IDVisibleItem, ItemType, IDUser; Count is 3 and [2] is "IDUser".
		/// </summary>
		public static ReadOnlyCollection<string> COM_USERS_OWNAGE_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDVisibleItem",
						"ItemType",
						"IDUser"
					}
				);
			}
		}

        public static ReadOnlyCollection<string> COM_USER_GROUP_LINK_PK {
            get {
                return new ReadOnlyCollection<string>(
                    new List<string>() {
						"IDUser",
                        "IDGroup"
                    }
                );
            }
        }

        /// <summary>
        /// Two-entry key: IDGroup together with ModuleType, so IDGroup alone does not fill this
        /// key.
        /// </summary>
        public static ReadOnlyCollection<string> COM_GROUPS_PK {
            get {
                return new ReadOnlyCollection<string>(
                    new List<string>() {
						"IDGroup",
						"ModuleType"
                    }
                );
            }
        }

        /// <summary>
        /// IDStateZone comes before IDState, the reverse of the entity-first order used by the zone
        /// translation key's partner entries.
        /// </summary>
        public static ReadOnlyCollection<string> COM_ZONE_STATE_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDStateZone",
						"IDState"
					}
				);
			}
		}

		/// <summary>
		/// Three entries in the order IDObject, IDDocument, IDTypeObject; position 1 holds the
		/// document ID, not position 0.
		/// </summary>
		public static ReadOnlyCollection<string> COM_DOCUMENT_RELATIONS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDObject",
						"IDDocument",
						"IDTypeObject"
					}
				);
			}
		}

		/// <summary>
		/// Translation layout with IDStateZone first; COM_ZONES_PK below is keyed by IDStateZone
		/// alone.
		/// </summary>
		public static ReadOnlyCollection<string> COM_ZONE_TRASLATION_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDStateZone",
						"IDLanguage"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> COM_ZONES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDStateZone"
					}
				);
			}
		}

		/// <summary>
		/// TablePrefix then TableCode; neither name contains an ID prefix.
		/// </summary>
		public static ReadOnlyCollection<string> COM_APPLICATIONTABLE_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"TablePrefix",
						"TableCode"
					}
				);
			}
		}

		/// <summary>
		/// Single key IDAnnotation; unlike most members its name carries no _PK suffix, so callers
		/// must use it as spelled.
		/// </summary>
		public static ReadOnlyCollection<string> COM_LOCATION_ANNOTATIONS {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDAnnotation"
					}
				);
			}
		}
		#endregion
		
		#region ANALYSIS MODULE
		/// <summary>
		/// Two-entry key: Month then AnalysisType.
		/// </summary>
		public static ReadOnlyCollection<string> COM_ANALYSIS {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"Month",
						"AnalysisType"
					}
				);
			}
		}
		#endregion
		
		#region MONITTORING MODULE
		/// <summary>
		/// Six-entry key whose first three names equal MNT_HISTORY_TICKET_DETAILS_PK, followed by
		/// ComponentSupplier, ComponentProducer, ComponentCode; taking the first three entries
		/// gives the details key exactly.
		/// </summary>
		public static ReadOnlyCollection<string> MNT_HISTORY_TICKET_DETAIL_COMPONENTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDTicket",
						"SerialNumber",
						"ActivityCode",
						"ComponentSupplier",
						"ComponentProducer",
						"ComponentCode"
					}
				);
			}
		}

		/// <summary>
		/// IDTicket, SerialNumber, ActivityCode; this is the prefix shared with the component key
		/// above and matched by MNT_TICKET_DETAILS_PK.
		/// </summary>
		public static ReadOnlyCollection<string> MNT_HISTORY_TICKET_DETAILS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDTicket",
						"SerialNumber",
						"ActivityCode"
					}
				);
			}
		}

		/// <summary>
		/// Single key IDTicket, the same as MNT_TICKETS_PK.
		/// </summary>
		public static ReadOnlyCollection<string> MNT_HISTORY_TICKETS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDTicket"
					}
				);
			}
		}

		/// <summary>
		/// Entry for entry identical to MNT_HISTORY_TICKET_DETAIL_COMPONENTS_PK: same six names in
		/// the same order.
		/// </summary>
		public static ReadOnlyCollection<string> MNT_TICKET_DETAIL_COMPONENTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDTicket",
						"SerialNumber",
						"ActivityCode",
						"ComponentSupplier",
						"ComponentProducer",
						"ComponentCode"
					}
				);
			}
		}

		/// <summary>
		/// Same three names as MNT_HISTORY_TICKET_DETAILS_PK.
		/// </summary>
		public static ReadOnlyCollection<string> MNT_TICKET_DETAILS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDTicket",
						"SerialNumber",
						"ActivityCode"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> MNT_TICKET_TYPE_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDTicketType"
					}
				);
			}
		}

		/// <summary>
		/// Root/child pair over ticket types: IDTicketTypeRoot then IDTicketTypeChild.
		/// </summary>
		public static ReadOnlyCollection<string> MNT_TICKET_TYPE_LINK_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDTicketTypeRoot",
						"IDTicketTypeChild"
					}
				);
			}
		}

		/// <summary>
		/// Translation layout with IDTicketType first and IDLanguage second.
		/// </summary>
		public static ReadOnlyCollection<string> MNT_TICKET_TYPE_TRANSLATION_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDTicketType",
						"IDLanguage"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> MNT_TICKETS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDTicket"
					}
				);
			}
		}

		/// <summary>
		/// IDCategory first and IDTicketType second.
		/// </summary>
		public static ReadOnlyCollection<string> MNT_TICKET_TYPE_CATEGORY_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDCategory",
						"IDTicketType"
					}
				);
			}
		}
		#endregion
		
		#region BACKEND MODULE
		/// <summary>
		/// Single key IDActivityProduct, which also appears as the second entry of
		/// TBL_PRODUCT_ACTIVITIES_PK.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_ACTIVITIES_PRODUCTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDActivityProduct"
					}
				);
			}
		}

		/// <summary>
		/// Root/child pair using the IDActivityProduct prefix.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_ACTIVITY_PRODUCTS_LINK_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDActivityProductRoot",
						"IDActivityProductChild"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> TBL_ACTIVITY_PRODUCT_TRANSLATION_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDActivityProduct",
						"IDLanguage"
					}
				);
			}
		}

		/// <summary>
		/// Translation layout with IDAttachment first; TBL_ATTACHMENTS_PK below uses IDAttachment
		/// alone.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_ATTACHMENT_TRANSLATIONS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDAttachment",
						"IDLanguage"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> TBL_ATTACHMENTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDAttachment"
					}
				);
			}
		}

		/// <summary>
		/// Single key IDRelationship.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_CODE_ACCESSORIES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDRelationship"
					}
				);
			}
		}

		/// <summary>
		/// IDProduct then GroupName; the second entry is a name field rather than an ID.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_CODE_ACCESSORY_GROUPS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct",
						"GroupName"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> TBL_CODE_ACCESSORY_FAMILIES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDFamily"
					}
				);
			}
		}

		/// <summary>
		/// Four-entry key ending in "URL": IDProduct, IDAttachmentCategory, IDLanguage, URL.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_CODE_ATTACHMENTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct",
						"IDAttachmentCategory",
						"IDLanguage",
						"URL"
					}
				);
			}
		}

		/// <summary>
		/// IDProduct then ConnectionType; OFFER_BOOLEAN_CONNECTIONS and
		/// CONTRACT_BOOLEAN_CONNECTIONS return the same two names.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_CODE_BOOLEAN_CONNECTIONS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct",
						"ConnectionType"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> TBL_CODE_CONNECTIONS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDConnection"
					}
				);
			}
		}

		/// <summary>
		/// The single entry is "idLocal" with a lower-case prefix, unlike the "ID" prefix
		/// elsewhere; a case-sensitive comparison must use this exact spelling.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_CODE_CONNECTIONSLOCAL_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"idLocal"
					}
				);
			}
		}

		/// <summary>
		/// First of four level keys that grow by one code each: level N lists CodeLevel1 through
		/// CodeLevelN and then IDLanguage. Worked counts: level 1 gives 2 entries, level 2 gives 3,
		/// level 3 gives 4, level 4 gives 5.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_CODE_LEVEL1_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"CodeLevel1",
						"IDLanguage"
					}
				);
			}
		}

		/// <summary>
		/// CodeLevel1, CodeLevel2, IDLanguage: the level-1 key with CodeLevel2 inserted before the
		/// language entry.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_CODE_LEVEL2_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"CodeLevel1",
						"CodeLevel2",
						"IDLanguage"
					}
				);
			}
		}

		/// <summary>
		/// Count 4, with IDLanguage last at index 3.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_CODE_LEVEL3_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"CodeLevel1",
						"CodeLevel2",
						"CodeLevel3",
						"IDLanguage"
					}
				);
			}
		}

		/// <summary>
		/// Count 5: CodeLevel1 to CodeLevel4 at indexes 0 to 3 and IDLanguage at index 4.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_CODE_LEVEL4_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"CodeLevel1",
						"CodeLevel2",
						"CodeLevel3",
						"CodeLevel4",
						"IDLanguage"
					}
				);
			}
		}

		/// <summary>
		/// Three entries: IDProduct, IDPriceList, IsComponent; the boolean-looking name is part of
		/// the key.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_CODE_PRICES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct",
						"IDPriceList",
						"IsComponent"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> TBL_CODE_HOODS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDHood"
					}
				);
			}
		}

		/// <summary>
		/// IDProduct, IDLanguage, IsComponent; unlike the two-entry translation layout, a third
		/// entry follows the language.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_CODE_PRODUCT_TRANSLATION_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct",
						"IDLanguage",
						"IsComponent"
					}
				);
			}
		}

		/// <summary>
		/// Product/component pair with IDProduct first.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_CODE_PRODUCT_COMPONENTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct",
						"IDComponent"
					}
				);
			}
		}

		/// <summary>
		/// Four entries: IDProduct, TextCode, IDLanguage, IsForLongDescription. Its middle two
		/// names match TBL_ADDITIONAL_TEXTS_PK in the same order.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_CODE_ADDITIONAL_TEXTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct",
						"TextCode",
						"IDLanguage",
						"IsForLongDescription"
					}
				);
			}
		}

		/// <summary>
		/// TextCode then IDLanguage.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_ADDITIONAL_TEXTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"TextCode",
						"IDLanguage"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> TBL_COMPONENTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDComponent"
					}
				);
			}
		}

		/// <summary>
		/// ComponentRoot then ComponentChild, a root/child pair whose names carry no ID prefix.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_COMPONENT_ALTERNATIVES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"ComponentRoot",
						"ComponentChild"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> TBL_COST_ADDITIONAL_COST_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDCostAdditionalCost"
					}
				);
			}
		}

		/// <summary>
		/// IDProduct then IDActivityProduct.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_PRODUCT_ACTIVITIES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct",
						"IDActivityProduct"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> TBL_PRODUCTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> TBL_TAGS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDTag"
					}
				);
			}
		}

		/// <summary>
		/// Translation layout with IDTag first.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_TAGS_TRANSLATION_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDTag",
						"IDLanguage"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> TBL_FEATURES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDFeature"
					}
				);
			}
		}

		/// <summary>
		/// Translation layout with IDFeature first.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_FEATURES_TRANSLATION_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDFeature",
						"IDLanguage"
					}
				);
			}
		}

		/// <summary>
		/// IDFeature then IDSubFeature; TBL_CODE_FEATURECONSTRAIN_PK starts with these same two
		/// names.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_SUBFEATURES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDFeature",
						"IDSubFeature"
					}
				);
			}
		}

		/// <summary>
		/// Single key IDUM.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_FAMILYTYPE_UM_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDUM"
					}
				);
			}
		}

		/// <summary>
		/// IDFeature, IDSubFeature, IDKey: the subfeature key with IDKey appended, so Count is 3.
		/// </summary>
		public static ReadOnlyCollection<string> TBL_CODE_FEATURECONSTRAIN_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDFeature",
						"IDSubFeature",
						"IDKey"
					}
				);
			}
		}
		#endregion
		
		#region WAREHOUSE MODULE
		/// <summary>
		/// Single key IDMoviment.
		/// </summary>
		public static ReadOnlyCollection<string> WMS_MOVIMENTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDMoviment"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> WMS_ORDERHEAD_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDOrder"
					}
				);
			}
		}

		/// <summary>
		/// Head/rows layout: the head key IDOrder followed by IDRowOrder; WMS_PLANROWS_PK repeats
		/// the pattern with IDPlan and IDRowPlan.
		/// </summary>
		public static ReadOnlyCollection<string> WMS_ORDERROWS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDOrder",
						"IDRowOrder"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> WMS_PLANHEAD_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDPlan"
					}
				);
			}
		}

		/// <summary>
		/// IDPlan then IDRowPlan, extending WMS_PLANHEAD_PK by one entry.
		/// </summary>
		public static ReadOnlyCollection<string> WMS_PLANROWS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDPlan",
						"IDRowPlan"
					}
				);
			}
		}

		/// <summary>
		/// Single key IDSerialNumber, equal to WMS_HISTORY_SERIALNUMBERS_PK.
		/// </summary>
		public static ReadOnlyCollection<string> WMS_PRODUCT_SERIALNUMBERS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDSerialNumber"
					}
				);
			}
		}

		/// <summary>
		/// Root/child pair over serial numbers; WMS_HISTORY_SERIALNUMBER_DETAILS_PK returns the
		/// same two names.
		/// </summary>
		public static ReadOnlyCollection<string> WMS_PRODUCT_SERIALNUMBER_DETAILS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDSerialNumberRoot",
						"IDSerialNumberChild"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> WMS_HISTORY_SERIALNUMBERS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDSerialNumber"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> WMS_HISTORY_SERIALNUMBER_DETAILS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDSerialNumberRoot",
						"IDSerialNumberChild"
					}
				);
			}
		}

		/// <summary>
		/// IDContact then IDResource.
		/// </summary>
		public static ReadOnlyCollection<string> WMS_CONTACT_RESOURCES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDContact",
						"IDResource"
					}
				);
			}
		}

		/// <summary>
		/// IDTypesObjects first and IDObjects second, so the type entry leads.
		/// </summary>
		public static ReadOnlyCollection<string> WMS_STOCKS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDTypesObjects",
						"IDObjects"
					}
				);
			}
		}

		/// <summary>
		/// Single key IDBooking.
		/// </summary>
		public static ReadOnlyCollection<string> WMS_BOOKING_SERIALNUMBER_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDBooking"
					}
				);
			}
		}

		/// <summary>
		/// Single key IDTd.
		/// </summary>
		public static ReadOnlyCollection<string> WMS_TRANSPORT_DOCUMENT_HEAD_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDTd"
					}
				);
			}
		}
		#endregion
		
		#region OFFER MODULE
		/// <summary>
		/// The generic name "ID" is used by several members in this class, so callers tell tables
		/// apart by the property they read, not by the list contents.
		/// </summary>
		public static ReadOnlyCollection<string> OFFER_ADDITIONAL_SERVICE {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"ID"
					}
				);
			}
		}

		/// <summary>
		/// Single entry, matched only by this exact string.
		/// </summary>
		public static ReadOnlyCollection<string> OFFER_ADDITIONAL_SERVICE_LABEL_PRODUCT {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDAdditionaLabel"
					}
				);
			}
		}

		/// <summary>
		/// IDProduct, IDTypeAttachment, FileNameAttachment; CONTRACT_ATTACHMENT and
		/// ORDER_ATTACHMENTS hold the same three names in the same order.
		/// </summary>
		public static ReadOnlyCollection<string> OFFER_ATTACHMENTS {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct",
						"IDTypeAttachment",
						"FileNameAttachment"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> OFFER_CONNECTION {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDConnection"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> OFFER_CURRENCIES {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDCurrency"
					}
				);
			}
		}

		/// <summary>
		/// Six entries: SupplierCode, CodeLevel1 to CodeLevel4 in rising order, then
		/// IsDiscountForCostPrice. Worked: [0] "SupplierCode", [4] "CodeLevel4", [5]
		/// "IsDiscountForCostPrice".
		/// </summary>
		public static ReadOnlyCollection<string> OFFER_DISCOUNT_SUPPLIERS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"SupplierCode",
						"CodeLevel1",
						"CodeLevel2",
						"CodeLevel3",
						"CodeLevel4",
						"IsDiscountForCostPrice"
					}
				);
			}
		}

		/// <summary>
		/// Single key IDDocument, the same as CONTRACT_GENERAL_DATA, ORDER_GENERAL_DATA and
		/// INVOICE_GENERAL_DATA.
		/// </summary>
		public static ReadOnlyCollection<string> OFFER_GENERAL_DATA {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDDocument"
					}
				);
			}
		}

		/// <summary>
		/// SupplierCorporateName1 then Producer; the CONTRACT_, ORDER_ and INVOICE_ supplier
		/// members return the same pair.
		/// </summary>
		public static ReadOnlyCollection<string> OFFER_SUPPLIER {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"SupplierCorporateName1",
						"Producer"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> OFFER_PRODUCTS {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct"
					}
				);
			}
		}

		/// <summary>
		/// IDProduct then OrderNumber.
		/// </summary>
		public static ReadOnlyCollection<string> OFFER_PRODUCTS_ORDER {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct",
						"OrderNumber"
					}
				);
			}
		}

		/// <summary>
		/// Four entries: IDProduct, InvoiceNumber, IdentifyYear, InvoiceType; Count is 4.
		/// </summary>
		public static ReadOnlyCollection<string> OFFER_PRODUCTS_INVOICE {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct",
						"InvoiceNumber",
						"IdentifyYear",
						"InvoiceType"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> OFFER_TERM_SALE {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"ID"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> OFFER_BOOLEAN_CONNECTIONS {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct",
						"ConnectionType"
					}
				);
			}
		}
		#endregion
		#endregion
		
		#region DICTIONARY
		/// <summary>
		/// Names here use underscores: Category_Code then Language_Code.
		/// </summary>
		public static ReadOnlyCollection<string> DICT_CATEGORIES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"Category_Code",
						"Language_Code"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> DICT_CALL_COSTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"ID"
					}
				);
			}
		}

		/// <summary>
		/// Keyed by Name alone.
		/// </summary>
		public static ReadOnlyCollection<string> DICT_DEFAULT_TECHNICIANS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"Name"
					}
				);
			}
		}

		/// <summary>
		/// Code then LanguageCode, without underscores, unlike DICT_CATEGORIES_PK.
		/// </summary>
		public static ReadOnlyCollection<string> DICT_ZONES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"Code",
						"LanguageCode"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> DICT_ADDITIONAL_SERVICES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDAdditionalService"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> DICT_SUBCATEGORIES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDSubCategory"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> DICT_VALUES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDValue"
					}
				);
			}
		}

		/// <summary>
		/// UserCode then ID_Value.
		/// </summary>
		public static ReadOnlyCollection<string> DICT_DEFAULTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"UserCode",
						"ID_Value"
					}
				);
			}
		}

		/// <summary>
		/// Seven entries: CustomerCode, then the six-entry layout of OFFER_DISCOUNT_SUPPLIERS_PK
		/// except that the last name is IsForCostPrice. Worked: [1] "SupplierCode", [5]
		/// "CodeLevel4", [6] "IsForCostPrice".
		/// </summary>
		public static ReadOnlyCollection<string> DICT_CUSTOMERS_DISCOUNTS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"CustomerCode",
						"SupplierCode",
						"CodeLevel1",
						"CodeLevel2",
						"CodeLevel3",
						"CodeLevel4",
						"IsForCostPrice"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> DICT_SUPPLIERS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"SupplierCode"
					}
				);
			}
		}

		/// <summary>
		/// Single key named "Index".
		/// </summary>
		public static ReadOnlyCollection<string> DICT_ADDITIONAL_SERVICE_LABELS_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"Index"
					}
				);
			}
		}

		/// <summary>
		/// SupplierCode, ProductCode, ProductDWG; Count is 3.
		/// </summary>
		public static ReadOnlyCollection<string> DICT_PRODUCTS_DEFAULT_ADDITIONAL_SERVICES {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"SupplierCode",
						"ProductCode",
						"ProductDWG"
					}
				);
			}
		}
		#endregion
		
		#region CONTRACT
		/// <summary>
		/// Single key IDAdditionalCost.
		/// </summary>
		public static ReadOnlyCollection<string> CONTRACT_ADDITIONALS_COSTS {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDAdditionalCost"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> CONTRACT_ATTACHMENT {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct",
						"IDTypeAttachment",
						"FileNameAttachment"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> CONTRACT_BOOLEAN_CONNECTIONS {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct",
						"ConnectionType"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> CONTRACT_COMPONENTS {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDComponent"
					}
				);
			}
		}

		/// <summary>
		/// IDItem then IDComponent; CONTRACT_COMPONENTS above uses IDComponent alone.
		/// </summary>
		public static ReadOnlyCollection<string> CONTRACT_COMPONENTS_LINKS {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDItem",
						"IDComponent"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> CONTRACT_CONNECTIONS {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDConnection"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> CONTRACT_CURRENCIES {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDCurrency"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> CONTRACT_GENERAL_DATA {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDDocument"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> CONTRACT_PRODUCTS {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct"
					}
				);
			}
		}

		/// <summary>
		/// Single key IDTechnician.
		/// </summary>
		public static ReadOnlyCollection<string> CONTRACT_TECHNICIANS {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDTechnician"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> CONTRACT_TERMS_OF_SALE {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"ID"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> CONTRACT_SUPPLIER {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"SupplierCorporateName1",
						"Producer"
					}
				);
			}
		}

		/// <summary>
		/// Single key "ID", the same content as DICT_CALL_COSTS_PK.
		/// </summary>
		public static ReadOnlyCollection<string> CONTRACT_CALL_COSTS {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"ID"
					}
				);
			}
		}
		#endregion
		
		#region ORDER
		public static ReadOnlyCollection<string> ORDER_GENERAL_DATA {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDDocument"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> ORDER_PRODUCTS {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> ORDER_TERM_SALE {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"ID"
					}
				);
			}
		}

		/// <summary>
		/// Same three names as OFFER_ATTACHMENTS, with IDProduct first.
		/// </summary>
		public static ReadOnlyCollection<string> ORDER_ATTACHMENTS {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct",
						"IDTypeAttachment",
						"FileNameAttachment"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> ORDER_CONNECTION {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDConnection"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> ORDER_CURRENCIES {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDCurrency"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> ORDER_SUPPLIER {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"SupplierCorporateName1",
						"Producer"
					}
				);
			}
		}

		/// <summary>
		/// Single key IDProductReceived.
		/// </summary>
		public static ReadOnlyCollection<string> ORDER_PRODUCT_RECEIVED {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProductReceived"
					}
				);
			}
		}
		#endregion
		
		#region INVOICE
		public static ReadOnlyCollection<string> INVOICE_GENERAL_DATA {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDDocument"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> INVOICE_PRODUCTS {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDProduct"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> INVOICE_TERM_SALE {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"ID"
					}
				);
			}
		}

		/// <summary>
		/// Same pair as OFFER_SUPPLIER: SupplierCorporateName1 then Producer.
		/// </summary>
		public static ReadOnlyCollection<string> INVOICE_SUPPLIER {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"SupplierCorporateName1",
						"Producer"
					}
				);
			}
		}

		public static ReadOnlyCollection<string> INVOICE_VAT {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDVat"
					}
				);
			}
		}
		#endregion
		
		#region ASSOGI
		/// <summary>
		/// Single key IDEntry; it is the only member in this region.
		/// </summary>
		public static ReadOnlyCollection<string> ASSOGI_LIBRARIES_PK {
			get {
				return new ReadOnlyCollection<string>(
					new List<string>() {
						"IDEntry"
					}
				);
			}
		}
		#endregion
	}
}
