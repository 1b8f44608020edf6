/*
 * Keeps one shared Language object holding a ResourceManager and the current culture, and returns
 * localized strings for the culture last chosen with SetLanguage.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace Norvavan.Tools
{
    class Language
    {
        private ResourceManager rm;
        private CultureInfo culture;
        /// <summary>
        /// Created on the first getInstance call and kept for the rest of the process.
        /// </summary>
        private static Language instance = null;
        public ResourceManager RM
        {
            get { return rm; }
        }
        public CultureInfo Culture
        {
            get { return culture; }
        }

        public static Language getInstance()
        {
            if (instance == null)
            {
                instance = new Language();
            }
            return instance;
        }

        private Language()
        {
            // Resources are looked up under the base name "AlveVia.Language" in this assembly,
            // even though the class lives in Norvavan.Tools.
            if (rm == null)
                rm = new ResourceManager("AlveVia.Language", Assembly.GetExecutingAssembly());
            // English is the culture until SetLanguage is called.
            if (culture == null)
                culture = CultureInfo.CreateSpecificCulture("EN");

        }

        /// <summary>
        /// 0 selects Turkish, 1 English, 2 Russian and 3 Spanish; any other number falls back to
        /// English.
        /// </summary>
        public void SetLanguage(int languageNo)
        {
            switch (languageNo)
            {
                case 0:
                    culture = CultureInfo.CreateSpecificCulture("TR");
                    break;
                case 1:
                    culture = CultureInfo.CreateSpecificCulture("EN");
                    break;
                case 2:
                    culture = CultureInfo.CreateSpecificCulture("RU");
                    break;
                case 3:
                    culture = CultureInfo.CreateSpecificCulture("ES");
                    break;
                default:
                    culture = CultureInfo.CreateSpecificCulture("EN");
                    break;
            }

        }

        public String GetString(String name)
        {
            // Turns each two-character backslash-n sequence in the resource text into a real line
            // break. The name must exist in the resources, because GetString returns null
            // otherwise and Replace then throws.
            return getInstance().RM.GetString(name, getInstance().Culture).Replace("\\n", "\n");
        }
        
    }
}
