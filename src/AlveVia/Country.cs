/*
 * Holds a fixed in-memory table of countries, each with an ordered array of DeviceLocation
 * entries, and offers static lookups over it by country name and by position within a country's
 * array. Callers name a place by the pair of country name and index. numberOfLocations gives the
 * valid index range, getFullLocationInfoByIndex returns the entry, and getFullLocationName formats
 * that entry's names. findCountryFromLocation works the other way: it takes an index plus
 * coordinates and reports which country's entry at that index lies near them. The table is built
 * once in a static field initializer, no shown code changes it afterward, and every lookup reads
 * the same shared data.
 */
namespace AlveVia
{
    using System;
    using System.Collections.Generic;
    using AlveVia.AstroLocation;

    /// <summary>
    /// One country's name paired with its location array. Every table built below starts with a
    /// "MANUAL" entry of zeros at index 0, so real cities begin at index 1, and index 0 is still
    /// counted by numberOfLocations.
    /// </summary>
    public class Country
    {
        /// <summary>
        /// Stores both arguments as given, without checks or copies. Callers must pass a non-null
        /// locations array, because getCityByIndex, getFullLocationInfoByIndex and
        /// numberOfLocations all read its Length and would throw a NullReferenceException on null.
        /// </summary>
        public Country(string name, DeviceLocation[] locations)
        {
            // The name is the only key the public lookups match on. The comparison is an exact,
            // case-sensitive string equality, so "Egypt" matches and "egypt" does not.
            this.name = name;
            // The array's order defines the indexes callers use. Reordering or inserting entries
            // shifts every later index and changes which place an existing caller's index refers
            // to.
            this.locations = locations;
        }

        // This is a static array of all countries and their locations
        private static Country[] countries = new Country[] {
            new Country
            (
                "Turkey",
                new DeviceLocation[] {
                    new DeviceLocation("MANUAL    ",  0,   0,   0,  0, 0, 0,          0,  "MANUAL"),
                    new DeviceLocation("MERKEZ    ", 37,   0,  35, 19, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ADANA"),
                    new DeviceLocation("MERKEZ    ", 37,  45,  38, 16, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ADIYAMAN"),
                    new DeviceLocation("MERKEZ    ", 38,  44,  30, 34, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "AFYON"),
                    new DeviceLocation("CAY       ", 38,  35,  31,  2, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "AFYON"),
                    new DeviceLocation("DINAR     ", 38,   4,  30, 10, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "AFYON"),
                    new DeviceLocation("MERKEZ    ", 39,  43,  43,  3, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "AGRI"),
                    new DeviceLocation("MERKEZ    ", 38,  22,  34,  2, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "AKSARAY"),
                    new DeviceLocation("MERKEZ    ", 40,  39,  35, 50, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "AMASYA"),
                    new DeviceLocation("MERKEZ    ", 39,  58,  32, 51, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANKARA"),
                    new DeviceLocation("BEYPAZARI ", 40,  10,  31, 55, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANKARA"),
                    new DeviceLocation("HAYMANA   ", 39,  26,  32, 30, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANKARA"),
                    new DeviceLocation("POLATLI   ", 39,  21,  32,  5, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANKARA"),
                    new DeviceLocation("MERKEZ    ", 36,  53,  30, 40, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANTALYA"),
                    new DeviceLocation("AKSEKI    ", 37,   3,  31, 46, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANTALYA"),
                    new DeviceLocation("ALANYA    ", 36,  33,  32,  0, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANTALYA"),
                    new DeviceLocation("DEMRE     ", 36,  14,  29, 58, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANTALYA"),
                    new DeviceLocation("ELMALI    ", 36,  44,  29, 54, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANTALYA"),
                    new DeviceLocation("FINIKE    ", 36,  18,  30,  8, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANTALYA"),
                    new DeviceLocation("GAZIPASA  ", 36,  22,  32, 18, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANTALYA"),
                    new DeviceLocation("GUNDOGMUS ", 36,  48,  31, 59, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANTALYA"),
                    new DeviceLocation("IBRADI    ", 37,   5,  31, 35, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANTALYA"),
                    new DeviceLocation("KAS       ", 36,  12,  29, 38, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANTALYA"),
                    new DeviceLocation("KEMER     ", 36,  22,  29, 42, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANTALYA"),
                    new DeviceLocation("KORKUTELI ", 37,   3,  30, 11, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANTALYA"),
                    new DeviceLocation("KUMLUCA   ", 36,  21,  30, 17, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANTALYA"),
                    new DeviceLocation("MANAVGAT  ", 36,  47,  31, 26, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANTALYA"),
                    new DeviceLocation("SERIK     ", 36,  55,  31,  6, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ANTALYA"),
                    new DeviceLocation("MERKEZ    ", 41,   6,  42, 42, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ARDAHAN"),
                    new DeviceLocation("MERKEZ    ", 41,  10,  41, 49, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ARTVIN"),
                    new DeviceLocation("MERKEZ    ", 37,  50,  27, 50, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "AYDIN"),
                    new DeviceLocation("DIDIM     ", 37,  23,  27, 22, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "AYDIN"),
                    new DeviceLocation("KUSADASI  ", 37,  31,  27,  9, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "AYDIN"),
                    new DeviceLocation("NAZILLI   ", 37,  55,  28, 19, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "AYDIN"),
                    new DeviceLocation("SOKE      ", 37,  45,  27, 24, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "AYDIN"),
                    new DeviceLocation("MERKEZ    ", 39,  37,  27, 55, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "BALIKESIR"),
                    new DeviceLocation("AYVALIK   ", 39,  19,  26, 42, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "BALIKESIR"),
                    new DeviceLocation("BANDIRMA  ", 40,  21,  27, 58, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "BALIKESIR"),
                    new DeviceLocation("EDREMIT   ", 39,  35,  27,  1, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "BALIKESIR"),
                    new DeviceLocation("MERKEZ    ", 41,  37,  32, 21, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "BARTIN"),
                    new DeviceLocation("MERKEZ    ", 37,  53,  41,  7, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "BATMAN"),
                    new DeviceLocation("MERKEZ    ", 40,  15,  40, 13, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "BAYBURT"),
                    new DeviceLocation("MERKEZ    ", 40,   8,  29, 58, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "BILECIK"),
                    new DeviceLocation("MERKEZ    ", 38,  53,  40, 29, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "BINGOL"),
                    new DeviceLocation("MERKEZ    ", 38,  28,  42,  9, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "BITLIS"),
                    new DeviceLocation("MERKEZ    ", 40,  44,  31, 36, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "BOLU"),
                    new DeviceLocation("MERKEZ    ", 37,  43,  30, 17, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "BURDUR"),
                    new DeviceLocation("MERKEZ    ", 40,  13,  29,  0, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "BURSA"),
                    new DeviceLocation("GEMLIK    ", 40,  26,  29, 10, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "BURSA"),
                    new DeviceLocation("INEGOL    ", 40,   5,  29, 31, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "BURSA"),
                    new DeviceLocation("MERKEZ    ", 40,   9,  26, 24, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "CANAKKALE"),
                    new DeviceLocation("MERKEZ    ", 40,  36,  33, 36, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "CANKIRI"),
                    new DeviceLocation("MERKEZ    ", 40,  32,  34, 56, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "CORUM"),
                    new DeviceLocation("MERKEZ    ", 37,  45,  29,  5, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "DENIZLI"),
                    new DeviceLocation("MERKEZ    ", 37,  54,  40, 13, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "DIYARBAKIR"),
                    new DeviceLocation("MERKEZ    ", 40,  50,  31,  8, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "DUZCE"),
                    new DeviceLocation("MERKEZ    ", 41,  40,  26, 33, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "EDIRNE"),
                    new DeviceLocation("MERKEZ    ", 38,  40,  39, 13, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ELAZIG"),
                    new DeviceLocation("MERKEZ    ", 39,  42,  39, 31, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ERZINCAN"),
                    new DeviceLocation("MERKEZ    ", 39,   4,  41, 25, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ERZURUM"),
                    new DeviceLocation("MERKEZ    ", 39,  45,  30, 33, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ESKISEHIR"),
                    new DeviceLocation("MERKEZ    ", 37,   4,  37, 23, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "GAZIANTEP"),
                    new DeviceLocation("MERKEZ    ", 40,  55,  38, 23, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "GIRESUN"),
                    new DeviceLocation("MERKEZ    ", 40,  27,  39, 28, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "GUMUSHANE"),
                    new DeviceLocation("MERKEZ    ", 37,  34,  43, 45, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "HAKKARI"),
                    new DeviceLocation("MERKEZ    ", 36,  15,  36,  8, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "HATAY"),
                    new DeviceLocation("MERKEZ    ", 39,  55,  44,  3, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "IGDIR"),
                    new DeviceLocation("MERKEZ    ", 37,  47,  30, 34, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ISPARTA"),
                    new DeviceLocation("MERKEZ    ", 36,  48,  34, 38, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ICEL"),
                    new DeviceLocation("ANAMUR    ", 36,   5,  32, 50, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ICEL"),
                    new DeviceLocation("SILIFKE   ", 36,  22,  33, 55, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ICEL"),
                    new DeviceLocation("TARSUS    ", 36,  55,  34, 54, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ICEL"),
                    new DeviceLocation("MERKEZ    ", 40,  54,  29,  9, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ISTANBUL"),
                    new DeviceLocation("SILIVRI   ", 41,  24,  29,  8, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ISTANBUL"),
                    new DeviceLocation("TUZLA     ", 40,  56,  29, 18, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ISTANBUL"),
                    new DeviceLocation("MERKEZ    ", 38,  23,  27,  4, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "IZMIR"),
                    new DeviceLocation("BERGAMA   ", 39,   7,  27, 11, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "IZMIR"),
                    new DeviceLocation("CESME     ", 38,  18,  26, 22, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "IZMIR"),
                    new DeviceLocation("ODEMIS    ", 38,  14,  27, 58, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "IZMIR"),
                    new DeviceLocation("TIRE      ", 38,   5,  27, 44, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "IZMIR"),
                    new DeviceLocation("TORBALI   ", 38,  10,  27, 21, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "IZMIR"),
                    new DeviceLocation("MERKEZ    ", 37,  35,  36, 56, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KAHRAMANMARAS"),
                    new DeviceLocation("MERKEZ    ", 41,  11,  32, 37, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KARABUK"),
                    new DeviceLocation("MERKEZ    ", 37,  10,  33, 13, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KARAMAN"),
                    new DeviceLocation("MERKEZ    ", 40,  35,  43,  4, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KARS"),
                    new DeviceLocation("MERKEZ    ", 41,  22,  33, 46, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KASTAMONU"),
                    new DeviceLocation("MERKEZ    ", 38,  43,  35, 29, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KAYSERI"),
                    new DeviceLocation("MERKEZ    ", 39,  50,  33, 31, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KIRIKKALE"),
                    new DeviceLocation("MERKEZ    ", 41,  44,  27, 13, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KIRKLARELI"),
                    new DeviceLocation("MERKEZ    ", 39,   9,  34,  9, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KIRSEHIR"),
                    new DeviceLocation("MERKEZ    ", 36,  42,  37,  6, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KILIS"),
                    new DeviceLocation("MERKEZ    ", 40,  46,  29, 56, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KOCAELI"),
                    new DeviceLocation("GEBZE     ", 40,  48,  29, 26, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KOCAELI"),
                    new DeviceLocation("MERKEZ    ", 37,  52,  32, 28, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KONYA"),
                    new DeviceLocation("AKSEHIR   ", 38,  22,  31, 25, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KONYA"),
                    new DeviceLocation("BEYSEHIR  ", 37,  41,  31, 44, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KONYA"),
                    new DeviceLocation("CUMRA     ", 37,  34,  32, 47, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KONYA"),
                    new DeviceLocation("KULU      ", 39,   5,  33,  4, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KONYA"),
                    new DeviceLocation("MERKEZ    ", 39,  25,  29, 59, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KUTAHYA"),
                    new DeviceLocation("SIMAV     ", 39,   5,  28, 59, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "KUTAHYA"),
                    new DeviceLocation("MERKEZ    ", 38,  21,  38, 18, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "MALATYA"),
                    new DeviceLocation("MERKEZ    ", 38,  36,  27, 24, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "MANISA"),
                    new DeviceLocation("AKHISAR   ", 38,  55,  27, 50, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "MANISA"),
                    new DeviceLocation("SALIHLI   ", 38,  29,  28,  8, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "MANISA"),
                    new DeviceLocation("TURGUTLU  ", 38,  29,  27, 42, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "MANISA"),
                    new DeviceLocation("MERKEZ    ", 37,  18,  40, 46, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "MARDIN"),
                    new DeviceLocation("MERKEZ    ", 37,  17,  28, 22, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "MUGLA"),
                    new DeviceLocation("BODRUM    ", 37,   2,  27, 26, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "MUGLA"),
                    new DeviceLocation("FEYHIYE   ", 36,  37,  29,  7, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "MUGLA"),
                    new DeviceLocation("MARMARIS  ", 36,  51,  28, 16, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "MUGLA"),
                    new DeviceLocation("MILAS     ", 37,  48,  27, 49, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "MUGLA"),
                    new DeviceLocation("ORTACA    ", 36,  50,  28, 46, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "MUGLA"),
                    new DeviceLocation("MERKEZ    ", 38,  44,  41, 29, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "MUS"),
                    new DeviceLocation("MERKEZ    ", 38,  37,  34, 43, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "NEVSEHIR"),
                    new DeviceLocation("MERKEZ    ", 37,  58,  34, 41, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "NIGDE"),
                    new DeviceLocation("MERKEZ    ", 40,  58,  37, 53, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ORDU"),
                    new DeviceLocation("MERKEZ    ", 37,   5,  36, 15, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "OSMANIYE"),
                    new DeviceLocation("MERKEZ    ", 41,   2,  40, 30, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "RIZE"),
                    new DeviceLocation("MERKEZ    ", 40,  46,  30, 23, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "SAKARYA"),
                    new DeviceLocation("MERKEZ    ", 41,  21,  36, 14, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "SAMSUN"),
                    new DeviceLocation("MERKEZ    ", 37,  55,  41, 56, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "SIIRT"),
                    new DeviceLocation("MERKEZ    ", 42,   1,  35,  9, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "SINOP"),
                    new DeviceLocation("MERKEZ    ", 39,  44,  37,  1, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "SIVAS"),
                    new DeviceLocation("MERKEZ    ", 37,   9,  38, 47, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "SANLIURFA"),
                    new DeviceLocation("MERKEZ    ", 37,  31,  42, 28, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "SIRNAK"),
                    new DeviceLocation("MERKEZ    ", 40,  59,  27, 29, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "TEKIRDAG"),
                    new DeviceLocation("CORLU     ", 41,   5,  27, 30, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "TEKIRDAG"),
                    new DeviceLocation("MERKEZ    ", 40,  18,  36, 33, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "TOKAT"),
                    new DeviceLocation("MERKEZ    ", 40,  59,  39, 46, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "TRABZON"),
                    new DeviceLocation("MERKEZ    ", 39,   6,  39, 33, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "TUNCELI"),
                    new DeviceLocation("MERKEZ    ", 38,  40,  29, 24, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "USAK"),
                    new DeviceLocation("MERKEZ    ", 38,  29,  43, 23, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "VAN"),
                    new DeviceLocation("MERKEZ    ", 40,  39,  29, 16, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "YALOVA"),
                    new DeviceLocation("MERKEZ    ", 39,  49,  34, 48, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "YOZGAT"),
                    new DeviceLocation("MERKEZ    ", 41,  26,  31, 47, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ZONGULDAK"),
                    new DeviceLocation("EREGLI    ", 41,   9,  31, 14, DeviceLocation.NORTH, DeviceLocation.EAST,    180,  "ZONGULDAK")
                }
            ),
            new Country // Tunisia
            (
                "Tunisia",
                new DeviceLocation[] {
                    new DeviceLocation("MANUAL    ",  0,   0,   0,  0, 0, 0,          0,  "MANUAL"),
                    new DeviceLocation("Centrum   ", 36,  43,   9, 12, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Beja"),
                    new DeviceLocation("Centrum   ", 37,  17,   9, 51, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Bizerte"),
                    new DeviceLocation("Centrum   ", 37,   5,  11,  2, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Bon"),
                    new DeviceLocation("Centrum   ", 36,  52,  10, 20, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Charthage"),
                    new DeviceLocation("Centrum   ", 32,   0,  10, 42, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Dehiba"),
                    new DeviceLocation("Chott     ", 33,  43,   8, 18, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Djerid"),
                    new DeviceLocation("Centrum   ", 33,  53,  10,  6, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Gabes"),
                    new DeviceLocation("Centrum   ", 34,  25,   8, 47, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Gafsa"),
                    new DeviceLocation("Centrum   ", 35,  40,  10,  6, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Qayrawan"),
                    new DeviceLocation("Centrum   ", 35,  30,  11,  3, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Mahdia"),
                    new DeviceLocation("Centrum   ", 36,  27,  10, 43, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Nabeul"),
                    new DeviceLocation("Centrum   ", 33,  55,   8,  8, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Tozeur"),
                    new DeviceLocation("Centrum   ", 36,  50,  10, 10, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Tunis"),
               }
            ),
            new Country // Egypt
            (
                "Egypt",
                new DeviceLocation[] {
                    new DeviceLocation("MANUAL    ",  0,   0,   0,  0, 0, 0,          0,  "MANUAL"),
                    new DeviceLocation("Centrum   ", 31,  13,  29, 58, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Alexandria"),
                    new DeviceLocation("Centrum   ", 24,   4,  32, 57, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Aswan"),
                    new DeviceLocation("Centrum   ", 27,  11,  31,  4, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Asyut"),
                    new DeviceLocation("Centrum   ", 29,   5,  31,  6, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "BeniSuef"),
                    new DeviceLocation("Damanhur  ", 31,   0,  30, 30, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Buhayre"),
                    new DeviceLocation("Centrum   ", 30,   1,  31, 14, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Cairo"),
                    new DeviceLocation("Centrum   ", 31,  22,  31, 48, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Damietta"),
                    new DeviceLocation("Mansoura  ", 31,   2,  31, 21, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Dekahlie"),
                    new DeviceLocation("Centrum   ", 29,  18,  30, 50, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Faiyum"),
                    new DeviceLocation("Tanta     ", 30,  47,  30, 59, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Garbia"),
                    new DeviceLocation("Centrum   ", 30,   0,  31, 10, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Gizeh"),
                    new DeviceLocation("Centrum   ", 29,  49,  31, 19, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Helwan"),
                    new DeviceLocation("Centrum   ", 27,  15,  33, 50, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Hurghada"),
                    new DeviceLocation("Centrum   ", 30,  37,  32, 18, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Ismailia"),
                    new DeviceLocation("Centrum   ", 31,   6,  30, 55, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "KafrElShaikh"),
                    new DeviceLocation("Banha     ", 30,  28,  31, 10, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Kaliubia"),
                    new DeviceLocation("Tanan     ", 30,  15,  31, 14, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Kaliubia"),
                    new DeviceLocation("Toukh     ", 30,  21,  31, 12, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Kaliubia"),
                    new DeviceLocation("Centrum   ", 25,  41,  32, 38, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Luxor"),
                    new DeviceLocation("Centrum   ", 31,  19,  27, 13, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Matruh"),
                    new DeviceLocation("Centrum   ", 28,   7,  30, 42, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Minya"),
                    new DeviceLocation("ShebeenElKom", 30,  34,  30, 59, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Menoufiya"),
                    new DeviceLocation("Arish     ", 31,   7,  33, 46, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "NorthSina"),
                    new DeviceLocation("Hasna     ", 30,  28,  33, 46, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "NorthSina"),
                    new DeviceLocation("Nekhel    ", 29,  54,  33, 44, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "NorthSina"),
                    new DeviceLocation("Centrum   ", 31,  15,  32, 17, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "PortSaid"),
                    new DeviceLocation("Centrum   ", 26,  10,  32, 42, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Qena"),
                    new DeviceLocation("AbuKibir  ", 30,  43,  31, 40, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Sharkie"),
                    new DeviceLocation("Faqus     ", 30,  43,  31, 47, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Sharkie"),
                    new DeviceLocation("Zagazig   ", 30,  35,  31, 30, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Sharkie"),
                    new DeviceLocation("RasMuhammad", 27,  45,  34, 12, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "SouthSina"),
                    new DeviceLocation("SharmElSheikh", 27,  58,  34, 17, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "SouthSina"),
                    new DeviceLocation("Tur       ", 28,  14,  33, 36, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "SouthSina"),
                    new DeviceLocation("Suez      ", 29,  59,  32, 29, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "Suweis"),
                    new DeviceLocation("Dakhla    ", 25,  31,  29,  9, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "VadiCedid"),
                    new DeviceLocation("Kharga    ", 25,  27,  30, 29, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "VadiCedid"),
                    new DeviceLocation("Mut       ", 25,  29,  28, 58, DeviceLocation.NORTH, DeviceLocation.EAST,    120,  "VadiCedid")
                   }
            )
        };

        /// <summary>
        /// Set only by the constructor. It is returned by findCountryFromLocation and listed by the
        /// parameterless overload, and the name-based lookups compare against it.
        /// </summary>
        private string name;

        /// <summary>
        /// Set only by the constructor and read by index. Within one country a position identifies
        /// an entry, but the same position in different countries refers to unrelated places.
        /// </summary>
        private DeviceLocation[] locations;

        /// <summary>
        /// Returns the name of the country by finding the location with
        /// the given longitude and latitude. Can return null.
        /// </summary>
        public static string findCountryFromLocation(int index, float lat, float lon)
        {
            // Reused on each pass of the loop to hold the current country's entry at the requested
            // index, or null when that index is out of range for that country.
            DeviceLocation location;

            // Countries are tried in array order: Turkey, then Tunisia, then Egypt. If entries at
            // the same index in more than one country pass the proximity test, the earliest
            // country in this order wins.
            foreach (Country country in countries)
            {
                // The bounds check inside getCityByIndex lets one index be tried against tables of
                // different lengths. Tunisia has 14 entries, so index 20 gives null there and that
                // country is skipped. Egypt has 38 entries, so the same index 20 is still tested
                // there.
                location = country.getCityByIndex(index);
                // The null test comes first, and && short-circuits, so
                // isLocationApproximatelyEqual is never called on a missing entry. The third
                // argument, 1.5F, is the tolerance handed to that comparison. How lat and lon are
                // measured against it is decided by DeviceLocation.
                if (location != null && location.isLocationApproximatelyEqual(lat, lon, 1.5F))
                {
                    // Returns at the first match and stops the search, so later countries are not
                    // examined even if they would also match.
                    return country.name;
                }
            }
            // Reached when no country has a matching entry at this index. That includes a negative
            // index or one past the end of every table, since getCityByIndex then yields null
            // everywhere.
            return null;
        }

        /// <summary>
        /// Despite sharing a name with the lookup above, this overload takes no arguments and only
        /// lists the country names, in table order: "Turkey", "Tunisia", "Egypt".
        /// </summary>
        public static List<string> findCountryFromLocation()
        {
            // A new list is built on each call. A caller that adds or removes items changes only
            // its own copy and never the static table.
            List<string> list = new List<string>();
            // Adds one name per country in array order, so a position in the returned list matches
            // that country's position in the static array.
            foreach (Country country in countries)
                list.Add(country.name);

            // Never returns null. With the current table it always holds three names.
            return list;
        }

        /// <summary>
        /// Returns a specific city of this country. Can return null
        /// if the specified index is invalid.
        /// </summary>
        private DeviceLocation getCityByIndex(int index)
        {
            // The valid range is 0 through Length - 1. The test index > Length - 1 is the same as
            // index >= Length. For Tunisia's 14 entries, index 13 is accepted and index 14 is
            // rejected (14 > 13). For an empty array, Length - 1 is -1, so every index is
            // rejected.
            if (index < 0 || index > this.locations.Length - 1)
                return null;

            // Returns the stored entry itself from the shared table rather than building a new
            // one.
            return this.locations[index];
        }

        /// <summary>
        /// Returns the location by the given country and city index.
        /// </summary>
        public static DeviceLocation getFullLocationInfoByIndex(string countryName, int index)
        {
            // A country is returned only when both the name matches exactly and the index lies
            // within 0 through Length - 1. If the name matches but the index is out of range, the
            // loop moves on. The remaining countries carry different names, so the method falls
            // through to null.
            foreach (Country country in countries)
                if (country.name == countryName && index >= 0 && country.locations.Length > index)
                    return country.locations[index];

            // Null stands for two cases the caller cannot tell apart: an unknown country name, or
            // a known name with an index outside its table. numberOfLocations can separate them,
            // because it returns -1 only for an unknown name.
            return null;
        }

        /// <summary>
        /// Returns the full location name. Type is:
        ///     - 0 = PRIMARY
        ///     - 1 = SECONDARY
        ///     - other = PRIMARY/SECONDARY
        /// </summary>
        public static string getFullLocationName(string countryName, int index, int type)
        {
            // Delegates the name match and the bounds check to getFullLocationInfoByIndex, so this
            // method accepts exactly the same country/index pairs as that one.
            DeviceLocation deviceLocation = getFullLocationInfoByIndex(countryName, index);
            // Passes the lookup's null straight through instead of formatting. Callers must handle
            // null for an unknown country or an out-of-range index.
            if (deviceLocation == null)
                return null;

            // Both names are always supplied to String.Format, and the format string picks which
            // to use: "{0}" ignores the second argument and "{1}" ignores the first. For an entry
            // whose primary name is P and secondary name is S, type 0 gives "P", type 1 gives "S",
            // and any other value, such as 2 or -1, gives "P/S".
            if (type == 0)
                return String.Format("{0}", deviceLocation.PrimaryLocationName, deviceLocation.SecondaryLocationName);
            else if (type == 1)
                return String.Format("{1}", deviceLocation.PrimaryLocationName, deviceLocation.SecondaryLocationName);
            else
                return String.Format("{0}/{1}", deviceLocation.PrimaryLocationName, deviceLocation.SecondaryLocationName);
        }

        /// <summary>
        /// Returns the length of the named country's array, which includes the "MANUAL" entry at
        /// index 0. "Tunisia" gives 14 and "Egypt" gives 38, so their valid indexes are 0–13 and
        /// 0–37.
        /// </summary>
        public static int numberOfLocations(string countryName)
        {
            // Uses the same exact, case-sensitive name comparison as the other lookups. A name
            // accepted here is also accepted by getFullLocationInfoByIndex for any index below the
            // returned count.
            foreach (Country country in countries)
                if (country.name == countryName)
                    return country.locations.Length;

            // -1 signals an unknown country name. No real table can return it, because a length is
            // never negative. A caller looping from 0 up to this value runs zero times for an
            // unknown name.
            return -1;
        }
    }
}
