using System;

namespace TorvaTor.Constants
{
    #region public struct UserIniKeys
    /// <summary>
    /// Keys
    /// </summary>
    public struct UserIniKeys
    {
        #region Installazioni
        /// <summary>
        /// Quale editor è attivo al momento…
        /// </summary>
        public const string CAD_EDITOR_MANAGER_MODE = "CadEditorManagerMode";
        /// <summary>
        /// Se il mode manager per le cad editor è abilitato
        /// </summary>
        public const string CAD_EDITOR_MANAGER_MIGRATION_ENABLED = "CadEditorManagerMigrationIsEnabled";
        /// <summary>
        /// cad, bim, zero (solo file di database e tcp com)
        /// </summary>
        public const string ASSEMBLY_TYPE = "AssemblyType";
        /// <summary>
        /// Lingua italian american german l’accuratezza è importante! 
        /// </summary>
        public const string LANGUAGE = "Language";
        /// <summary>
        /// Versione dell’installazione corrente
        /// </summary>
        public const string VERSION = "Version";
        /// <summary>
        /// Percorso di installazione del pacchetto
        /// </summary>
        public const string INSTALLATION_PATH = "InstallationPath";
        /// <summary>
        /// Percorso dell’eseguibile 
        /// </summary>
        public const string EXECUTABLE_FILE_PATH = "ExecutableFilePath";
        /// <summary>
        /// Abcd efgh e 12345678 con la d più alta
        /// </summary>
        public const string CAD_EDITOR_ID = "EidtorID_New";
        /// <summary>
        /// Studio/Elvero
        /// </summary>
        public const string CAD_EDITOR_FACTORY_PROFILE = "FactoryProfile";
        /// <summary>
        /// Profilo default
        /// </summary>
        public const string CAD_EDITOR_DEFAULT_MODE = "DefaultMode";
        /// <summary>
        /// Editor ClassicMode
        /// </summary>
        public const string CAD_EDITOR_CLASSIC_MODE = "ClassicModeEditor";
        /// <summary>
        /// Profilo specifico per classic mode Classic o Studio
        /// </summary>
        public const string CAD_EDITOR_CLASSIC_MODE_PROFILE = "ClassicModeProfile";
        /// <summary>
        /// Editor SketchMode
        /// </summary>
        public const string CAD_EDITOR_SKETCH_MODE = "SketchModeEditor";
        /// <summary>
        /// Profilo specifico per sketch mode Studio o Elvero
        /// </summary>
        public const string CAD_EDITOR_SKETCH_MODE_PROFILE = "SketchModeProfile";

        #endregion

        #region Opzioni cliente

        /// <summary>
        /// Costo orario trasferta 
        /// </summary>
        internal const string HOURLY_COST_TRAVEL = "HourlyCostTravel";
        /// <summary>
        /// Costo orario 
        /// </summary>
        internal const string HOURLY_COST_TECHNICIAN = "HourlyCostTechnician";
        /// <summary>
        /// Elvero client opzioni utente, Tick Trace Abilitata
        /// </summary>
        public const string TRACE_ENABLED = "TraceEnabled";
        /// <summary>
        /// Info versione cad editor migrata ultima volta
        /// </summary>
        public static string CAD_EDITOR_INFO_VER = "CadEditorInfoVer";

        #endregion
    }
    #endregion



}
