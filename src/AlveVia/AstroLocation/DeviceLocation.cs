/*
 * Represents a named place as whole degrees and minutes of latitude and longitude, with direction
 * flags and a UTC offset. It tests whether a decimal-degree coordinate pair lies near that place
 * by truncating each coordinate into degree and minute parts and comparing each part within a
 * tolerance.
 */
using System;
using AlveVia;

namespace AlveVia.AstroLocation
{
    public class DeviceLocation
    {
        /// <summary>
        /// Flag values: NORTH and EAST share 1, and SOUTH and WEST share 0.
        /// </summary>
        public static int SOUTH = 0;
        public static int NORTH = 1;
        public static int EAST = 1;
        public static int WEST = 0;

        public string SecondaryLocationName { get; set; }
        public string PrimaryLocationName { get; set; }
        public Int32 LatD { get; set; }
        public Int32 LatM { get; set; }
        public Int32 LongD { get; set; }
        public Int32 LongM { get; set; }
        public Int32 NS { get; set; }
        public Int32 SW { get; set; }
        public Int32 UTC { get; set; }

        public DeviceLocation(String name, Int32 latd, Int32 latm, Int32 longd, Int32 longm, Int32 ns, Int32 sw, Int32 utc, String city)
        {
            // name must not be null because Trim is called on it; city is stored untrimmed.
            this.SecondaryLocationName = name.Trim();
            this.LatD = latd;
            this.LatM = latm;
            this.LongD = longd;
            this.LongM = longm;
            this.NS = ns;
            this.SW = sw;
            this.UTC = utc;
            this.PrimaryLocationName = city;
        }

        internal static Int32 getLocationDegree(float loc)
        {
            return (Int32)Math.Truncate(loc);
        }

        internal static Int32 getLocationMinute(Int32 degree, float loc)
        {
            // Turns the fractional degree into whole minutes, truncated toward zero: 41.75 gives
            // degree 41 and minute 0.75 * 60 = 45, while -41.75 gives -41 and -45.
            return (Int32)Math.Truncate((loc - degree) * 60);
        }

        internal bool isLocationApproximatelyEqual(float lat, float lon, Double v)
        {
            Int32 latDegree = getLocationDegree(lat);
            Int32 latMinute = getLocationMinute(latDegree, lat);

            Int32 lonDegree = getLocationDegree(lon);
            Int32 lonMinute = getLocationMinute(lonDegree, lon);

            // All four parts must differ by less than v, and NS, SW and UTC are not compared.
            // Because the parts are integers, v = 1 requires exact matches and v = 2 allows a
            // difference of one.
            return approximatelyEqual(this.LatD, latDegree, v) &&
                approximatelyEqual(this.LatM, latMinute, v) &&
                approximatelyEqual(this.LongD, lonDegree, v) &&
                approximatelyEqual(this.LongM, lonMinute, v);
        }

        private bool approximatelyEqual(int v1, int v2, Double v)
        {
            return Math.Abs((double)v1 - (double)v2) < v;
        }
    }
}
