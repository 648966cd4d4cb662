namespace TorvaTor.Elvero.Resources.Properties
{
    /// <summary>
    /// The strongly-typed strings of the Elvero screens and documents (Resources.resx beside this
    /// file), in the form ResGen writes.
    /// </summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("TorvaTor.Elvero.Resources.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Looks up a localized string similar to Activities.</summary>
        public static string ACTIVITIES_NT
        {
            get { return ResourceManager.GetString("ACTIVITIES_NT", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Analysis.</summary>
        public static string ANALYSIS_NT
        {
            get { return ResourceManager.GetString("ANALYSIS_NT", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Calendar.</summary>
        public static string CALENDAR_NT
        {
            get { return ResourceManager.GetString("CALENDAR_NT", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Companies.</summary>
        public static string COMPANIES_NT
        {
            get { return ResourceManager.GetString("COMPANIES_NT", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Contacts.</summary>
        public static string CONTACTS_NT
        {
            get { return ResourceManager.GetString("CONTACTS_NT", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Credit note {0}.</summary>
        public static string CREDIT_NOTE_TAB_CAPTION
        {
            get { return ResourceManager.GetString("CREDIT_NOTE_TAB_CAPTION", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to The database cannot be reached with these settings..</summary>
        public static string DATABASE_CONNECTION_FAILED
        {
            get { return ResourceManager.GetString("DATABASE_CONNECTION_FAILED", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to The database can be reached..</summary>
        public static string DATABASE_CONNECTION_SUCCEEDED
        {
            get { return ResourceManager.GetString("DATABASE_CONNECTION_SUCCEEDED", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Debit note {0}.</summary>
        public static string DEBIT_NOTE_TAB_CAPTION
        {
            get { return ResourceManager.GetString("DEBIT_NOTE_TAB_CAPTION", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Failed to read the drawing file..</summary>
        public static string DWGVIEW_ERROR_FAILED_TO_READ_FILE
        {
            get { return ResourceManager.GetString("DWGVIEW_ERROR_FAILED_TO_READ_FILE", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to The drawing file might be corrupted:.</summary>
        public static string DWGVIEW_ERROR_FILE_MIGHT_BE_CORRUPTED
        {
            get { return ResourceManager.GetString("DWGVIEW_ERROR_FILE_MIGHT_BE_CORRUPTED", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to You have no write access to this drawing..</summary>
        public static string DWG_NO_WRITE_ACCESS_PROCEED_ANYWAY
        {
            get { return ResourceManager.GetString("DWG_NO_WRITE_ACCESS_PROCEED_ANYWAY", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Drawing {0} ({1} - {2}).</summary>
        public static string DWG_TAB_CAPTION
        {
            get { return ResourceManager.GetString("DWG_TAB_CAPTION", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Apply changes.</summary>
        public static string GENERIC_APPLY_CAHANGES
        {
            get { return ResourceManager.GetString("GENERIC_APPLY_CAHANGES", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Warning.</summary>
        public static string GENERIC_WARNING
        {
            get { return ResourceManager.GetString("GENERIC_WARNING", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Invoices.</summary>
        public static string INVOICES_NT
        {
            get { return ResourceManager.GetString("INVOICES_NT", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Invoice {0}.</summary>
        public static string INVOICE_TAB_CAPTION
        {
            get { return ResourceManager.GetString("INVOICE_TAB_CAPTION", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Libraries.</summary>
        public static string LIBRARIES_NT
        {
            get { return ResourceManager.GetString("LIBRARIES_NT", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to You have no write access to this offer. Open it anyway?.</summary>
        public static string OFFER_NO_WRITE_ACCESS_PROCEED_ANYWAY
        {
            get { return ResourceManager.GetString("OFFER_NO_WRITE_ACCESS_PROCEED_ANYWAY", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Offer {0} ({1} - {2}) rev. {3}.</summary>
        public static string OFFER_TAB_CAPTION
        {
            get { return ResourceManager.GetString("OFFER_TAB_CAPTION", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Orders.</summary>
        public static string ORDERS_NT
        {
            get { return ResourceManager.GetString("ORDERS_NT", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Order {0}.</summary>
        public static string ORDER_TAB_CAPTION
        {
            get { return ResourceManager.GetString("ORDER_TAB_CAPTION", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Projects.</summary>
        public static string PROJECTS_NT
        {
            get { return ResourceManager.GetString("PROJECTS_NT", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Pro forma invoice {0}.</summary>
        public static string PRO_FORMA_TAB_CAPTION
        {
            get { return ResourceManager.GetString("PRO_FORMA_TAB_CAPTION", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Service contract {0} ({1} - {2}).</summary>
        public static string SERVICECONTRACT_TAB_CAPTION
        {
            get { return ResourceManager.GetString("SERVICECONTRACT_TAB_CAPTION", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Transport document {0}.</summary>
        public static string TD_TAB_CAPTION
        {
            get { return ResourceManager.GetString("TD_TAB_CAPTION", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Please provide a valid contact ID: 32 characters..</summary>
        public static string USER_CHANGE_ID_PROVIDE_VALID_CONTACT_ID_VALUE
        {
            get { return ResourceManager.GetString("USER_CHANGE_ID_PROVIDE_VALID_CONTACT_ID_VALUE", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Please provide a valid user ID: 32 characters..</summary>
        public static string USER_CHANGE_ID_PROVIDE_VALID_VALUE
        {
            get { return ResourceManager.GetString("USER_CHANGE_ID_PROVIDE_VALID_VALUE", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Please associate a contact with the user..</summary>
        public static string USER_PLEASE_ASSOC_A_CONTACT
        {
            get { return ResourceManager.GetString("USER_PLEASE_ASSOC_A_CONTACT", resourceCulture); }
        }

        /// <summary>Looks up a localized string similar to Warehouse.</summary>
        public static string WAREHOUSE_NT
        {
            get { return ResourceManager.GetString("WAREHOUSE_NT", resourceCulture); }
        }
    }
}
