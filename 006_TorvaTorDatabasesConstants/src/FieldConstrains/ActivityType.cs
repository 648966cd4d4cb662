/*
 * Activity kinds as integers. Maintenance is 0, so default(ActivityType) is Maintenance.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum ActivityType
    {
        Maintenance = 0,
        Assistance = 1,
        Group = 2,
        Starting = 3,
    }
}
