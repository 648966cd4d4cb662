/*
 * Equipment kinds 0 to 3. default(EquipmentType) is Normal.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum EquipmentType
    {
        Normal = 0,
        Shelf = 1,
        Hood = 2,
        Grate = 3,
    }
}
