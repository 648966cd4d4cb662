namespace TorvaTor.Constants
{
    /// <summary>
    /// Valori default elvero
    /// </summary>
    public struct DefaultValues
    {
        /// <summary>
        /// http://icanhazip.com IP che viene restituito in html response
        /// </summary>
        public const string IP_GET_SERVER = "http://icanhazip.com";
        public const string MASTERCHEF_PROFILE_NAME = "Elvero";
        /// <summary>
        /// Elvero mm.dwt file
        /// </summary>
        public const string CAD_DEFAULT_TEMPLATE = "Elvero mm.dwt";
        /// <summary>
        /// Elvero mm.rvt file
        /// </summary>
        public const string BIM_DEFAULT_TEMPLATE = "Elvero mm.rvt";

        /// <summary>
        /// Elvero Sketch mm.dwt file
        /// </summary>
        public const string CAD_DEFAULT_TEMPLATE_SKETCH = "Elvero Sketch mm.dwt";
    }

    /// <summary>
    /// Older key names. CAD_EDITOR_ID here is a different string from UserIniKeys.CAD_EDITOR_ID, so
    /// the two address separate entries and one cannot replace the other.
    /// </summary>
    public struct IniKeysLegacy
    {
        public const string CAD_EDITOR_ID = "EidtorID";
        public const string CAD_EDITOR_PATH = "CadEditorPath";
        public const string CAD_SOFTWARE_DEFAULT_PROFILE = "CadEditorProfile";
        public const string CAD_SOFTWARE_FACTORY_PROFILE = "CadEditorInitialProfile";
    }
}
