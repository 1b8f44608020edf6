/*
 * Extends DeviceInfo with runtime state for one device: a separate connection DeviceInfo,
 * connection flags, last bulb states, coordinates, relay positions and cases, a date, and summer
 * and winter change settings. Both constructors call initializeDeviceListComponent, which sets
 * most integer state to -1 and the flags and coordinates to false or 0. Every member is a plain
 * field behind a get/set property with no checks, so any value is accepted.
 */
using System;

namespace AlveVia
{
    public class DeviceList : DeviceInfo
    {
        /// <summary>
        /// A separate object from the inherited DeviceInfo fields. The constructor stores the
        /// reference as given and copies none of its values into the inherited properties.
        /// </summary>
        DeviceInfo __deviceConInfo;//Connection Infos
        Boolean __conEnabled;// Connection Enable flag
        /// <summary>
        /// Starts at -1 rather than the default 0, as do the bulb, relay, case, update-case and
        /// location index fields, so it reads -1 until something assigns it.
        /// </summary>
        Int32 __lastConEnabled; //last Connection State

        Int32 __lastBulbEnabledA; //last bulb enable (burned out detect part A)
        Int32 __lastBulbEnabledB; //last bulb enable (burned out detect part B)

        /// <summary>
        /// Latitude and longitude are Single, so they keep about seven significant digits.
        /// </summary>
        Single __latitude;
        Single __longtitude;
        Int32 __relayPositionA;
        Int32 __relayPositionB;
        Int32 __caseA;
        Int32 __caseB;
        Int32 __difference;
        /// <summary>
        /// Not reset by initializeDeviceListComponent, so it starts at DateTime.MinValue.
        /// </summary>
        DateTime __date;
        Int32 __locationIndex;//location Index

        Boolean __dateTimeUpdate;//update Date Time 
        Int32 __updateCaseRelayA;//update Case case A  
        Int32 __updateCaseRelayB;//update Case case B 


        Int32 __setLocationIndex;//set Location Index ( set device or not ) 

        /// <summary>
        /// The constructors never set the season fields through __Country, so the integers start at
        /// 0 and __Country at null. The summer and winter points are each split into month, week,
        /// weekday, hour and minute.
        /// </summary>
        Int32 __seasonControl;
        Int32 __summerMonth;
        Int32 __summerWeek;
        Int32 __summerWeekDay;
        Int32 __summerHour;
        Int32 __summerMinute;
        Int32 __winterMonth;
        Int32 __winterWeek;
        Int32 __winterWeekDay;
        Int32 __winterHour;
        Int32 __winterMinute;

        Int32 __SummerWinterCase;
        Int32 __UTC;

        String __Country;

        public String Country
        {
            get { return __Country; }
            set { __Country = value; }
        }

        public Int32 UTC
        {
            get { return __UTC; }
            set { __UTC = value; }
        }
        public Int32 seasonControl
        {
            get { return __seasonControl; }
            set { __seasonControl = value; }
        }

        public Int32 SummerWinterCase
        {
            get { return __SummerWinterCase; }
            set { __SummerWinterCase = value; }
        }

        public Int32 summerMonth
        {
            get { return __summerMonth; }
            set { __summerMonth = value; }
        }
        public Int32 summerWeek
        {
            get { return __summerWeek; }
            set { __summerWeek = value; }
        }
        public Int32 summerWeekDay
        {
            get { return __summerWeekDay; }
            set { __summerWeekDay = value; }
        }
        public Int32 summerHour
        {
            get { return __summerHour; }
            set { __summerHour = value; }
        }
        public Int32 summerMinute
        {
            get { return __summerMinute; }
            set { __summerMinute = value; }
        }
        public Int32 winterMonth
        {
            get { return __winterMonth; }
            set { __winterMonth = value; }
        }
        public Int32 winterWeek
        {
            get { return __winterWeek; }
            set { __winterWeek = value; }
        }
        public Int32 winterWeekDay
        {
            get { return __winterWeekDay; }
            set { __winterWeekDay = value; }
        }
        public Int32 winterHour
        {
            get { return __winterHour; }
            set { __winterHour = value; }
        }
        public Int32 winterMinute
        {
            get { return __winterMinute; }
            set { __winterMinute = value; }
        }
        public Int32 setLocationIndex
        {
            get { return __setLocationIndex; }
            set { __setLocationIndex = value; }
        }
        public Int32 updateCaseRelayA
        {
            get { return __updateCaseRelayA; }
            set { __updateCaseRelayA = value; }
        }
        public Int32 updateCaseRelayB
        {
            get { return __updateCaseRelayB; }
            set { __updateCaseRelayB = value; }
        }
        public Boolean dateTimeUpdate
        {
            get { return __dateTimeUpdate; }
            set { __dateTimeUpdate = value; }
        }
        public Int32 locationIndex
        {
            get { return __locationIndex; }
            set { __locationIndex = value; }
        }

        public DeviceInfo DeviceConInfo
        {
            get { return __deviceConInfo; }
            set { __deviceConInfo = value; }
        }

        public Boolean ConEnabled
        {
            get { return __conEnabled; }
            set { __conEnabled = value; }
        }

        public Int32 lastConEnabled
        {
            get { return __lastConEnabled; }
            set { __lastConEnabled = value; }
        }

        /// <summary>
        /// lastBuldEnabledA and lastBuldEnabledB read and write __lastBulbEnabledA and
        /// __lastBulbEnabledB.
        /// </summary>
        public Int32 lastBuldEnabledA
        {
            get { return __lastBulbEnabledA; }
            set { __lastBulbEnabledA = value; }
        }
        public Int32 lastBuldEnabledB
        {
            get { return __lastBulbEnabledB; }
            set { __lastBulbEnabledB = value; }
        }

        public Single Latitude
        {
            get { return __latitude; }
            set { __latitude = value; }
        }
        public Single Longtitude
        {
            get { return __longtitude; }
            set { __longtitude = value; }
        }
        public Int32 RelayPositionA
        {
            get { return __relayPositionA; }
            set { __relayPositionA = value; }
        }
        public Int32 RelayPositionB
        {
            get { return __relayPositionB; }
            set { __relayPositionB = value; }
        }
        public Int32 CaseA
        {
            get { return __caseA; }
            set { __caseA = value; }
        }

        public Int32 CaseB
        {
            get { return __caseB; }
            set { __caseB = value; }
        }

        public Int32 Difference
        {
            get { return __difference; }
            set { __difference = value; }
        }

        public DateTime Date
        {
            get { return __date; }
            set { __date = value; }
        }

        /// <summary>
        /// Resets the connection, bulb, relay, case, update and location fields to their starting
        /// values. It leaves the season, UTC, Country, SummerWinterCase and date fields untouched.
        /// </summary>
        private void initializeDeviceListComponent()
        {
            __deviceConInfo = null;
            __conEnabled = false;
            __lastConEnabled = -1;
            __latitude = 0;
            __longtitude = 0;
            __relayPositionA = -1;
            __relayPositionB = -1;
            __caseA = -1;
            __caseB = -1;
            __difference = 0;
            __lastBulbEnabledA = -1;
            __lastBulbEnabledB = -1;
            __dateTimeUpdate = false;
            __updateCaseRelayA = -1;
            __updateCaseRelayB = -1;
            __locationIndex = -1;
            __setLocationIndex = -1;
        }

        /// <summary>
        /// DeviceConInfo stays null until it is set through the property.
        /// </summary>
        public DeviceList()
        {
            __deviceConInfo = null;
            initializeDeviceListComponent();
        }

        /// <summary>
        /// initializeDeviceListComponent must run first because it sets __deviceConInfo to null;
        /// calling it after the assignment would discard the object passed in.
        /// </summary>
        public DeviceList(DeviceInfo deviceConInfo)
        {
            initializeDeviceListComponent();
            __deviceConInfo = deviceConInfo;
        }
    }
}
