/*
 * Holds the literal table names used across the databases as string constants and answers two
 * questions about them. IsStoredInMainDB switches on a raw name and returns true only for names in
 * its first case group; any other string, null included, comes back false. GetAllTableNames builds
 * a new list of names on each call. Both work on the text of a name, not on which constant
 * supplied it, so constants that share a value cannot be told apart. The switch and the list are
 * separate hand-written sets whose contents differ in places. Since the members are const, their
 * values are compiled into callers.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants
{
    public static class TableNames
    {
        /** Stored in main DB -- tables */
        public const string lock_table = "lock_table";
        /// <summary>
        /// Every com_ constant from here to com_analysis is a case in the true group of
        /// IsStoredInMainDB and an entry in GetAllTableNames, so each of these names returns true.
        /// A value is the literal table name and is matched exactly, spelling included.
        /// </summary>
        public const string com_categories = "com_categories";
        public const string com_brand_upgrades = "com_brand_upgrades";
        public const string com_categories_link = "com_categories_link";
        public const string com_category_translation = "com_category_translation";
        public const string com_companies = "com_companies";
        public const string com_company_location_contacts = "com_company_location_contacts";
        public const string com_company_location_resources = "com_company_location_resources";
        public const string com_company_locations = "com_company_locations";
        public const string com_contact_categories = "com_contact_categories";
        public const string com_contacts = "com_contacts";
        public const string com_cost_level_discount = "com_cost_level_discount";
        public const string com_currencies = "com_currencies";
        public const string com_vat = "com_vat";
        public const string com_document_type = "com_document_type";
        public const string com_document_type_translation = "com_document_type_translation";
        public const string com_functions = "com_functions";
        public const string com_languages = "com_languages";
        public const string com_languages_translation = "com_languages_translation";
        public const string com_payment_methods = "com_payment_methods";
        public const string com_payment_methods_translation = "com_payment_methods_translation";
        public const string com_plant_contacts = "com_plant_contacts";
        public const string com_plant_documents = "com_plant_documents";
        public const string com_pricelists = "com_pricelists";
        public const string com_project_plant = "com_project_plant";
        public const string com_projects = "com_projects";
        public const string com_orders = "com_orders";
        public const string com_invoices = "com_invoices";
        public const string com_invoices_payments = "com_invoices_payments";
        public const string com_connections_constraint = "com_connections_constraint";
        public const string com_state_translation = "com_state_translation";
        public const string com_states = "com_states";
        public const string com_suppliers = "com_suppliers";
        public const string com_user_function = "com_user_function";
        public const string com_users = "com_users";
        public const string com_zone_state = "com_zone_state";
        public const string com_document_relations = "com_document_relations";
        public const string com_order_payment = "com_order_payment";
        public const string com_zone_traslation = "com_zone_traslation";
        public const string com_zones = "com_zones";
        public const string com_applicationtable = "com_applicationtable";
        public const string com_users_ownage = "com_users_ownage";
        public const string com_user_group_link = "com_user_group_link";
        public const string com_groups = "com_groups";
        public const string com_location_annotations = "com_location_annotations";
        public const string com_analysis = "com_analysis";
        /// <summary>
        /// All ten mnt_ names, current and history, appear both in the true group of the switch and
        /// in the list.
        /// </summary>
        public const string mnt_history_ticket_detail_components = "mnt_history_ticket_detail_components";
        public const string mnt_history_ticket_details = "mnt_history_ticket_details";
        public const string mnt_history_tickets = "mnt_history_tickets";
        public const string mnt_ticket_detail_components = "mnt_ticket_detail_components";
        public const string mnt_ticket_details = "mnt_ticket_details";
        public const string mnt_ticket_type = "mnt_ticket_type";
        public const string mnt_ticket_type_translation = "mnt_ticket_type_translation";
        public const string mnt_ticket_type_link = "mnt_ticket_type_link";
        public const string mnt_tickets = "mnt_tickets";
        public const string mnt_ticket_type_category = "mnt_ticket_type_category";
        /// <summary>
        /// Every tbl_ constant from here up to tbl_familytype_um is a case in the true group.
        /// GetAllTableNames lists most of them but leaves out tbl_code_accessory_families and
        /// tbl_code_connectionslocal, so a caller iterating the list never sees those two names
        /// even though IsStoredInMainDB returns true for them.
        /// </summary>
        public const string tbl_activities_products = "tbl_activities_products";
        public const string tbl_activity_product_link = "tbl_activity_product_link";
        /// <summary>
        /// The constant name and its value differ: the stored text is
        /// "tbl_activities_products_translations", and that text, not the identifier, is what the
        /// switch matches and what the list returns.
        /// </summary>
        public const string tbl_activity_product_translation = "tbl_activities_products_translations";
        public const string tbl_attachment_translations = "tbl_attachment_translations";
        public const string tbl_attachments = "tbl_attachments";
        public const string tbl_code_accessories = "tbl_code_accessories";
        public const string tbl_code_accessory_families = "tbl_code_accessory_families";
        public const string tbl_code_accessory_groups = "tbl_code_accessory_groups";
        public const string tbl_code_product_components = "tbl_code_product_components";
        public const string tbl_code_attachments = "tbl_code_attachments";
        public const string tbl_code_boolean_connections = "tbl_code_boolean_connections";
        public const string tbl_code_connections = "tbl_code_connections";
        public const string tbl_code_connectionslocal = "tbl_code_connectionslocal";
        public const string tbl_code_level1 = "tbl_code_level1";
        public const string tbl_code_level2 = "tbl_code_level2";
        public const string tbl_code_level3 = "tbl_code_level3";
        public const string tbl_code_level4 = "tbl_code_level4";
        public const string tbl_code_prices = "tbl_code_prices";
        public const string tbl_code_hoods = "tbl_code_hoods";
        public const string tbl_code_product_translation = "tbl_code_product_translation";
        public const string tbl_code_additional_texts = "tbl_code_additional_texts";
        public const string tbl_additional_texts = "tbl_additional_texts";
        public const string tbl_components = "tbl_components";
        public const string tbl_component_alternatives = "tbl_component_alternatives";
        public const string tbl_cost_additional_cost = "tbl_cost_additional_cost";
        public const string tbl_product_activities = "tbl_product_activities";
        public const string tbl_products = "tbl_products";
        public const string tbl_tags = "tbl_tags";
        public const string tbl_tags_translation = "tbl_tags_translation";
        public const string tbl_features = "tbl_features";
        public const string tbl_features_translation = "tbl_features_translation";
        public const string tbl_subfeatures = "tbl_subfeatures";
        public const string tbl_familytype_um = "tbl_familytype_um";
        public const string tbl_code_featureconstrain = "tbl_code_featureconstrain";
        /// <summary>
        /// Each wms_ name, including the history tables, is in both the true group of the switch
        /// and the list, in the same order as declared here.
        /// </summary>
        public const string wms_moviments = "wms_moviments";
        public const string wms_orderhead = "wms_orderhead";
        public const string wms_orderrows = "wms_orderrows";
        public const string wms_planhead = "wms_planhead";
        public const string wms_planrows = "wms_planrows";
        public const string wms_contact_resources = "wms_contact_resources";
        public const string wms_product_serialnumbers = "wms_product_serialnumbers";
        public const string wms_history_contact_resources = "wms_history_contact_resources";
        public const string wms_product_serialnumber_details = "wms_product_serialnumber_details";
        public const string wms_history_serialnumbers = "wms_history_serialnumbers";
        public const string wms_history_serialnumber_details = "wms_history_serialnumber_details";
        public const string wms_stocks = "wms_stocks";
        public const string wms_booking_serialnumber = "wms_booking_serialnumber";
        public const string wms_transport_document_head = "wms_transport_document_head";

        /** Stored in child DB -- tables */
        public const string offer_additional_service = "tbl_additional_service";
        public const string offer_additional_service_label_product = "tbl_additional_service_label_product";
        /// <summary>
        /// Same text as tbl_attachments. C# rejects two case labels with one constant value, so the
        /// switch can hold only one of them, and it sits in the true group:
        /// IsStoredInMainDB(offer_attachments) returns true.
        /// </summary>
        public const string offer_attachments = "tbl_attachments";
        public const string offer_connection = "tbl_connection";
        public const string offer_currencies = "tbl_currencies";
        public const string offer_discount_suppliers = "tbl_discount_suppliers";
        public const string offer_general_data = "tbl_general_data";
        public const string offer_offer_supplier = "tbl_offer_supplier";
        /// <summary>
        /// Same text as tbl_products, so IsStoredInMainDB(offer_products) follows the tbl_products
        /// case and returns true, and GetAllTableNames holds "tbl_products" twice.
        /// </summary>
        public const string offer_products = "tbl_products";
        public const string offer_products_order = "tbl_products_order";
        public const string offer_products_invoice = "tbl_products_invoice";
        public const string offer_term_sale = "tbl_term_sale";
        public const string offer_boolean_connections = "tbl_boolean_connections";

        /** Stored in child DB -- tables */
        public const string contract_additionals_costs = "contract_additionals_costs";
        public const string contract_attachments = "contract_attachments";
        public const string contract_boolean_connections = "contract_boolean_connections";
        public const string contract_components = "contract_components";
        public const string contract_components_links = "contract_components_links";
        public const string contract_connections = "contract_connections";
        public const string contract_currencies = "contract_currencies";
        public const string contract_general_data = "contract_general_data";
        public const string contract_products = "contract_products";
        public const string contract_technicians = "contract_technicians";
        /// <summary>
        /// contact_supplier and contract_suppliers both hold "contract_supplier". The switch names
        /// contact_supplier and the list names contract_suppliers, which gives the same result
        /// either way because both compare and return the same text.
        /// </summary>
        public const string contact_supplier = "contract_supplier";
        public const string contract_terms_sale = "contract_terms_sale";
        public const string contract_suppliers = "contract_supplier";
        public const string contract_call_costs = "contract_call_costs";


        /** Stored in dictionary DB -- tables */
        public const string dict_categories = "Dict_Categories";
        public const string dict_call_costs = "Dict_CallCosts";
        public const string dict_default_technicians = "Dict_DefaultTechnicians";
        public const string dict_zones = "Dict_Zones";
        public const string dict_additionalServices = "Dict_AdditionalServices";
        public const string dict_defaults = "Dict_Defaults";
        public const string dict_subcategories = "Dict_SubCategories";
        public const string dict_values = "Dict_Values";
        public const string dict_suppliers = "Dict_Suppliers";
        public const string dict_customers_discounts = "Dict_CustomersDiscounts";
        public const string dict_additionalServicesLabels = "Dict_AdditionalServicesLabels";
        public const string dict_products_default_additional_services = "Dict_ProductsDefaultAdditionalServices";

        /** Stored in order DB -- tables */
        public const string order_general_data = "order_general_data";
        public const string order_products = "order_products";
        public const string order_term_sale = "order_term_sale";
        public const string order_attachments = "order_attachments";
        public const string order_connection = "order_connection";
        public const string order_currencies = "order_currencies";
        public const string order_suppliers = "order_supplier";
        public const string order_product_received = "order_product_received";

        /** Stored in invoice DB -- tables */
        public const string invoice_general_data = "invoice_general_data";
        public const string invoice_products = "invoice_products";
        public const string invoice_term_sale = "invoice_term_sale";
        public const string invoice_suppliers = "invoice_supplier";
        public const string invoice_vat = "invoice_vat";


        /// <summary>
        /// Sits outside every heading; it has no case in the switch and is not listed, so the
        /// switch answers false for it.
        /// </summary>
        public const string assogi_libraries = "assogi_libraries";

        /// <summary>
        /// The answer comes only from which case group the name falls into. The explicit false
        /// group and default both return false, so moving a name between them changes nothing; only
        /// a case in the first group yields true. For example "com_users" returns true,
        /// "order_products" returns false from its case and "invoice_vat" returns false from
        /// default.
        /// </summary>
        public static bool IsStoredInMainDB(string tableName)
        {
            // A switch on a string compares with ordinal, case-sensitive equality, so "COM_USERS"
            // or a name with trailing spaces reaches default. A null name matches no case and also
            // returns false without throwing.
            switch (tableName)
            {
                // Names in this group are the only ones for which the method returns true; a new
                // main table returns true only after its constant is added as a case here.
                case com_brand_upgrades:
                case com_categories:
                case com_categories_link:
                case com_category_translation:
                case com_companies:
                case com_company_location_contacts:
                case com_company_location_resources:
                case com_company_locations:
                case com_contact_categories:
                case com_contacts:
                case com_cost_level_discount:
                case com_currencies:
                case com_vat:
                case com_document_type:
                case com_document_type_translation:
                case com_functions:
                case com_languages:
                case com_languages_translation:
                case com_payment_methods:
                case com_payment_methods_translation:
                case com_plant_contacts:
                case com_plant_documents:
                case com_orders:
                case com_invoices:
                case com_invoices_payments:
                case com_pricelists:
                case com_project_plant:
                case com_projects:
                case com_connections_constraint:
                case com_state_translation:
                case com_states:
                case com_suppliers:
                case com_user_function:
                case com_users:
                case com_zone_state:
                case com_document_relations:
                case com_order_payment:
                case com_zone_traslation:
                case com_zones:
                case com_applicationtable:
                case com_users_ownage:
                case com_user_group_link:
                case com_groups:
                case com_location_annotations:
                case com_analysis:
                case mnt_history_ticket_detail_components:
                case mnt_history_ticket_details:
                case mnt_history_tickets:
                case mnt_ticket_detail_components:
                case mnt_ticket_details:
                case mnt_ticket_type:
                case mnt_ticket_type_translation:
                case mnt_ticket_type_link:
                case mnt_tickets:
                case mnt_ticket_type_category:
                case tbl_activities_products:
                case tbl_activity_product_link:
                case tbl_activity_product_translation:
                case tbl_attachment_translations:
                // This case also receives offer_attachments, whose value is the same text.
                case tbl_attachments:
                case tbl_code_accessories:
                case tbl_code_accessory_families:
                case tbl_code_accessory_groups:
                case tbl_code_product_components:
                case tbl_code_attachments:
                case tbl_code_boolean_connections:
                case tbl_code_connections:
                case tbl_code_level1:
                case tbl_code_level2:
                case tbl_code_level3:
                case tbl_code_level4:
                case tbl_code_prices:
                case tbl_code_product_translation:
                case tbl_code_hoods:
                case tbl_code_additional_texts:
                case tbl_code_featureconstrain:
                case tbl_code_connectionslocal:
                case tbl_components:
                case tbl_additional_texts:
                case tbl_component_alternatives:
                case tbl_cost_additional_cost:
                case tbl_product_activities:
                // This case also receives offer_products, whose value is the same text.
                case tbl_products:
                case tbl_tags:
                case tbl_tags_translation:
                case tbl_features:
                case tbl_features_translation:
                case tbl_subfeatures:
                case tbl_familytype_um:
                case wms_moviments:
                case wms_orderhead:
                case wms_orderrows:
                case wms_planhead:
                case wms_planrows:
                case wms_contact_resources:
                case wms_product_serialnumbers:
                case wms_history_contact_resources:
                case wms_product_serialnumber_details:
                case wms_history_serialnumbers:
                case wms_history_serialnumber_details:
                case wms_stocks:
                case wms_booking_serialnumber:
                case wms_transport_document_head:
                    return true;
                // Names here are handled explicitly as not in the main database, but the result is
                // identical to the default branch below.
                case offer_additional_service:
                case offer_additional_service_label_product:
                case offer_connection:
                case offer_currencies:
                case offer_discount_suppliers:
                case offer_general_data:
                case offer_offer_supplier:
                case offer_term_sale:
                case offer_boolean_connections:
                case contract_additionals_costs:
                case contract_attachments:
                case contract_boolean_connections:
                case contract_components:
                case contract_components_links:
                case contract_connections:
                case contract_currencies:
                case contract_general_data:
                case contract_products:
                case contract_technicians:
                case contract_terms_sale:
                // This label also covers contract_suppliers, since both constants hold
                // "contract_supplier".
                case contact_supplier:
                case contract_call_costs:
                // Dictionary cases match the mixed-case values exactly.
                case dict_categories:
                case dict_additionalServices:
                case dict_defaults:
                case dict_subcategories:
                case dict_values:
                case dict_suppliers:
                case dict_customers_discounts:
                case dict_additionalServicesLabels:
                case dict_products_default_additional_services:
                case dict_call_costs:
                case dict_default_technicians:
                case dict_zones:
                case order_general_data:
                case order_products:
                case order_term_sale:
                case order_attachments:
                case order_connection:
                case order_suppliers:
                case order_product_received:
                    return false;
                // Reached by any name with no case: null, unknown or differently cased names, and
                // the invoice_ and other unlisted constants.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns all accessible table names. Mind that some constants share the same table name,
        /// so the list may hold duplicates.
        /// </summary>
        public static List<string> GetAllTableNames()
        {

            // A new list is allocated on every call, so callers may sort or edit it without
            // affecting each other. Entries follow the declaration groups and are not
            // deduplicated: "tbl_attachments" and "tbl_products" each appear twice, once from the
            // main constant and once from the offer constant. The list omits lock_table, the
            // invoice_ names and assogi_libraries, along with some names the switch does handle,
            // such as tbl_code_connectionslocal and contract_call_costs, so membership here and
            // the switch's answer are independent.
            return new List<string>
            {
                com_categories,
                com_brand_upgrades,
                com_categories_link,
                com_category_translation,
                com_companies,
                com_company_location_contacts,
                com_company_location_resources,
                com_company_locations,
                com_contact_categories,
                com_contacts,
                com_cost_level_discount,
                com_currencies,
                com_vat,
                com_document_type,
                com_document_type_translation,
                com_functions,
                com_languages,
                com_languages_translation,
                com_payment_methods,
                com_payment_methods_translation,
                com_plant_contacts,
                com_plant_documents,
                com_pricelists,
                com_project_plant,
                com_projects,
                com_orders,
                com_invoices,
                com_invoices_payments,
                com_connections_constraint,
                com_state_translation,
                com_states,
                com_suppliers,
                com_user_function,
                com_users,
                com_zone_state,
                com_document_relations,
                com_order_payment,
                com_zone_traslation,
                com_zones,
                com_applicationtable,
                com_users_ownage,
                com_user_group_link,
                com_groups,
                com_location_annotations,
                com_analysis,
                mnt_history_ticket_detail_components,
                mnt_history_ticket_details,
                mnt_history_tickets,
                mnt_ticket_detail_components,
                mnt_ticket_details,
                mnt_ticket_type,
                mnt_ticket_type_translation,
                mnt_ticket_type_link,
                mnt_tickets,
                mnt_ticket_type_category,

                tbl_activities_products,
                tbl_activity_product_link,
                tbl_activity_product_translation,
                tbl_attachment_translations,
                tbl_attachments,
                tbl_code_accessories,
                tbl_code_accessory_groups,
                tbl_code_product_components,
                tbl_code_attachments,
                tbl_code_boolean_connections,
                tbl_code_connections,
                tbl_code_level1,
                tbl_code_level2,
                tbl_code_level3,
                tbl_code_level4,
                tbl_code_prices,
                tbl_code_hoods,
                tbl_code_product_translation,
                tbl_code_additional_texts,
                tbl_code_featureconstrain,
                tbl_additional_texts,
                tbl_components,
                tbl_component_alternatives,
                tbl_cost_additional_cost,
                tbl_product_activities,
                tbl_products,
                tbl_tags,
                tbl_tags_translation,
                tbl_features,
                tbl_features_translation,
                tbl_subfeatures,
                tbl_familytype_um,

                wms_moviments,
                wms_orderhead,
                wms_orderrows,
                wms_planhead ,
                wms_planrows,
                wms_contact_resources,
                wms_product_serialnumbers,
                wms_history_contact_resources,
                wms_product_serialnumber_details,
                wms_history_serialnumbers,
                wms_history_serialnumber_details,
                wms_stocks,
                wms_booking_serialnumber,
                wms_transport_document_head,

                offer_additional_service,
                offer_additional_service_label_product,
                offer_attachments,
                offer_connection,
                offer_currencies,
                offer_discount_suppliers,
                offer_general_data,
                offer_offer_supplier,
                offer_products,
                offer_products_order,
                offer_products_invoice,
                offer_term_sale,
                offer_boolean_connections,

                contract_additionals_costs,
                contract_attachments,
                contract_boolean_connections,
                contract_components,
                contract_components_links,
                contract_connections,
                contract_currencies,
                contract_general_data,
                contract_products,
                contract_technicians,
                contract_terms_sale,
                contract_suppliers,

                dict_categories,
                dict_additionalServices,
                dict_defaults,
                dict_subcategories,
                dict_values,
                dict_suppliers,
                dict_customers_discounts,
                dict_additionalServicesLabels,
                dict_products_default_additional_services,
                dict_call_costs,
                dict_default_technicians,

                order_general_data,
                order_products,
                order_term_sale,
                order_attachments,
                order_connection,
                order_suppliers,
                order_product_received
            };

        }
    }
}
