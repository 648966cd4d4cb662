namespace TorvaTor.Databases.Constants.FieldConstrains
{
    /// <summary>
    /// The underlying type is long, as in ModuleTypes.
    /// </summary>
    public enum UsersOwnageItemType : long
    {
        Project = 0,
        Plant = 1,
        Document = 2,
        // The names the synchronisation (SinglePlant) and PlanInfo (Plan) of 017 use for one plan.
        SinglePlant = 3,
        Plan = 4,
    }
}
