namespace TorvaTor.Gui.Multitab
{
    /// <summary>
    /// Navigation captions of TabHost, forwarded from the Elvero resources. TabHost's `Resources.X`
    /// would otherwise bind to the namespace TorvaTor.Resources, which C# finds before its usings.
    /// </summary>
    internal static class Resources
    {
        internal static string PROJECTS_NT => TorvaTor.Elvero.Resources.Properties.Resources.PROJECTS_NT;
        internal static string COMPANIES_NT => TorvaTor.Elvero.Resources.Properties.Resources.COMPANIES_NT;
        internal static string CONTACTS_NT => TorvaTor.Elvero.Resources.Properties.Resources.CONTACTS_NT;
        internal static string LIBRARIES_NT => TorvaTor.Elvero.Resources.Properties.Resources.LIBRARIES_NT;
        internal static string ORDERS_NT => TorvaTor.Elvero.Resources.Properties.Resources.ORDERS_NT;
        internal static string CALENDAR_NT => TorvaTor.Elvero.Resources.Properties.Resources.CALENDAR_NT;
        internal static string WAREHOUSE_NT => TorvaTor.Elvero.Resources.Properties.Resources.WAREHOUSE_NT;
        internal static string ACTIVITIES_NT => TorvaTor.Elvero.Resources.Properties.Resources.ACTIVITIES_NT;
        internal static string ANALYSIS_NT => TorvaTor.Elvero.Resources.Properties.Resources.ANALYSIS_NT;
        internal static string INVOICES_NT => TorvaTor.Elvero.Resources.Properties.Resources.INVOICES_NT;
    }
}
