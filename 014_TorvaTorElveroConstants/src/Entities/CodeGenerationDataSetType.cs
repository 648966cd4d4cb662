namespace TorvaTor.Elvero.Entities
{
    /// <summary>
    /// How the progressive of a generated code or number is counted; stored as its integer value in
    /// user.ini.
    /// </summary>
    public enum CodeGenerationDataSetType
    {
        PureSequential = 0,
        YearPlusSequential = 1,
    }
}
