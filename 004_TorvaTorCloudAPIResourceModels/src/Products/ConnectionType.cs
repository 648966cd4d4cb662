/*
 * Utility connection kinds on a product, numbered in tens from Unknown at zero, so the default
 * value means unset.
 */
namespace TorvaTor.Cloud.API.ResourceModels.Products
{
    public enum ConnectionType
    {
        Unknown             = 0,
        Electrical          = 10,
        Gas                 = 20,
        Steam               = 30,
        HotWater            = 40,
        ColdWater           = 50,
        HotSoftWater        = 60,
        ColdSoftWater       = 70,
        Drain               = 80,
        /// <summary>
        /// In and out pairs, such as CoolLiquidIn and CoolLiquidOut, are separate members with
        /// consecutive values.
        /// </summary>
        CoolLiquidIn        = 90,
        CoolLiquidOut       = 100,
        CompressedAir       = 110,
        Ventilation         = 120,
        Condensation        = 130,
        HeatEmission        = 140,
        DrainExhaust        = 150,
        Brine               = 160,
        IndirectWaste       = 170,
        ChilledWaterIn      = 180,
        ChilledWaterOut     = 190,
        FilteredWater       = 200,
        ExhaustAir          = 210
    }
}
