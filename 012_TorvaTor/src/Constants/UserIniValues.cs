namespace TorvaTor.Constants
{
    /// <summary>
    /// The cost keys are internal, so code outside this assembly reaches them only through these
    /// typed entries.
    /// </summary>
    public static class UserIniValues
    {
        /// <summary>
        /// Hourly travel cost, read from the user data section.
        /// </summary>
        public static IniValue<double> HOURLY_COST_TRAVEL = new IniValue<double>(IniSections.USERDATA, UserIniKeys.HOURLY_COST_TRAVEL, 0.0);

        /// <summary>
        /// Hourly technician cost, read from the user data section.
        /// </summary>
        public static IniValue<double> HOURLY_COST_TECHNICIAN = new IniValue<double>(IniSections.USERDATA, UserIniKeys.HOURLY_COST_TECHNICIAN, 0.0);
    }
}
