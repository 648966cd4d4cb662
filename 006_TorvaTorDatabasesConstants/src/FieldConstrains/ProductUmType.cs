/*
 * Unit-of-measure codes 1 to 11, with names as stored. The default value 0 matches none of them.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum ProductUmType
    {
        NR = 1,
        ML = 2,
        MQ = 3,
        QTY = 4,
        PZ = 5,
        DZ = 6,
        EA = 7,
        CS = 8,
        PK = 9,
        LF = 10,
        LI = 11,
    }
}
