/*
 * Supplier content categories numbered from zero, with 7 unused and BrandData set apart at 99.
 */
namespace TorvaTor.Cloud.API.ResourceModels.Suppliers
{
	public enum ContentType
	{
		Database            = 0,
		DWG                 = 1,
		Images              = 2,
		Attachments         = 3,
		Pricelist           = 4,
		DGB                 = 5,
		Software            = 6,
		MaintenanceContent  = 8,
		RFA                 = 9,
		BrandData           = 99
	}
}
