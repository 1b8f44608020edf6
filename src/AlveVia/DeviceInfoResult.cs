/*
 * Holds the device type string that Builder.GetDeviceInfoResult fills in; it is empty by default.
 */
using System;

namespace AlveVia
{
    class DeviceInfoResult
    {
        public String devicetype = "";
        public Int32 _subDeviceType = -1;
    }
}
