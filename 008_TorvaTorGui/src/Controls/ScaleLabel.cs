/*
 * A label whose text is replaced by the unit's abbreviation each time MeasurementUnit is set.
 */
using System.Windows.Forms;

namespace TorvaTor.Gui.Controls
{
    /// <summary>
    /// Label showing the abbreviation of a measurement unit.
    /// </summary>
    public class ScaleLabel : Label
    {
        AvailaleMeasurementUnits measurementUnit;

        public AvailaleMeasurementUnits MeasurementUnit
        {
            get
            {
                return measurementUnit;
            }
            set
            {
                measurementUnit = value;
                // The enum names serve as the text, so @in shows as "in"; pound is the only unit
                // shown as "lb".
                Text = value == AvailaleMeasurementUnits.pound ? "lb" : value.ToString();
            }
        }
    }
}
