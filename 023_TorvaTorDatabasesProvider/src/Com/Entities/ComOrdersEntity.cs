using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// An order; its file lies in the orders path, under its year and number.
    /// </summary>
    [DBTable(TableNames.com_orders)]
    public class ComOrdersEntity : EntityWithID
    {
        public ComOrdersEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_orders.OrderYear)]
        public string OrderYear { get; set; }

        [DBColumn(com_orders.OrderNumber)]
        public string OrderNumber { get; set; }

        [DBColumn(com_orders.OrderFileName)]
        public string OrderFileName { get; set; }
    }
}
