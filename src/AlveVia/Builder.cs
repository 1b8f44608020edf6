/*
 * Identifies a device from four register values, returning a DeviceInfoResult that carries its
 * type or null, and for three RS485 type strings shows a message box naming the connected device.
 */
using System;
using System.Windows.Forms;

using AlveVia.Properties;

namespace AlveVia
{
    static class Builder
    {
        public static DeviceInfoResult GetDeviceInfoResult(Int32[] values)
        {
            DeviceInfoResult result = new DeviceInfoResult();

            // Both checks must pass, or the method returns null rather than an empty result.
            // values[2] is taken as the high 16 bits and values[3] as the low 16 bits of one
            // 32-bit number.
            if (Convert.ToUInt16(values[0]) == 869 && Convert.ToUInt16(values[1]) == 7436)
            {
                if (Convert.ToUInt32(values[2] * 65536 + values[3]) == 88294)
                {
                    result.devicetype = "ASTRO";
                }
                else
                {
                    result = null;
                }
            }
            else
            {
                result = null;
            }
            return result;
        }

        public static Form GetMonitoringForm(DeviceInfoResult result, FormMain formMain, String COM, String DeviceOrder, String baudrate, String text, Int32 lang)
        {
            Form formMonitoring = null;

            // result must not be null here, since its devicetype is compared directly.
            if (result.devicetype == "ASTRO-11-RS485" || result.devicetype == "ASTRO-13-RS485" || result.devicetype == "ASTRO-15-RS485")
            {
                MessageBox.Show(result.devicetype + " cihazına bağlanıldı.");
            }


            return formMonitoring;
        }
    }
}
