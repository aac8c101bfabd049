/*
 * Keeps the UI language as a two-letter code, read from the current user's registry when
 * constructed and written back only when SaveCurrentLanguage is called. The registry holds English
 * language names, which LoadCurrentLanguage maps to codes and SaveCurrentLanguage maps back, with
 * English as the fallback both ways. Setting Language changes only the value in memory, so a
 * caller must save to keep the choice.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
using NetworkDesignTool.Common.Pattern;

namespace NetworkDesignTool.Model
{
    public class CurrentLanguage : Singleton<CurrentLanguage>
    {
        /// <summary>
        /// A code such as "ko"; the setter accepts any string, but saving writes "English" for any
        /// code it does not know.
        /// </summary>
        private string currentLanguage;

        private readonly string DEFAULT_LANGUAGE = "en";

        private readonly string REGISTRY_PATH = @"Software\Quavilor\NetworkDesignTool\";

        private readonly string REGISTRY_ENTRY_NAME = "Language";

        public CurrentLanguage()
        {
            currentLanguage = LoadCurrentLanguage();
        }

        public String Language
        {
            get
            {
                return currentLanguage;
            }
            set
            {
                if (currentLanguage != value)
                {
                    currentLanguage = value;
                }
            }
        }

        /// <summary>
        /// Returns "en" when the key is missing, the value is missing, or the stored name is
        /// unknown; for example, "Korean" gives "ko". Any exception, including one raised while
        /// opening the key for writing, is traced, and the method falls back to "en".
        /// </summary>
        private string LoadCurrentLanguage()
        {
            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(REGISTRY_PATH, true);

                if (key == null)
                {
                    return DEFAULT_LANGUAGE;
                }

                // A missing value defaults to "English", which maps to "en".
                string lang = (string)key.GetValue(REGISTRY_ENTRY_NAME, "English");
                key.Close();
                if (lang == "English")
                {
                    return DEFAULT_LANGUAGE;
                }
                if (lang == "Korean")
                {
                    return "ko";
                }
                if (lang == "Japanese")
                {
                    return "ja";
                }
                if (lang == "Chinese")
                {
                    return "zh";
                }
                if (lang == "Romanian")
                {
                    return "ro";
                }
                if (lang == "Polish")
                {
                    return "pl";
                }
                if (lang == "French")
                {
                    return "fr";
                }
                if (lang == "Russian")
                {
                    return "ru";
                }
                if (lang == "Spanish")
                {
                    return "es";
                }
                if (lang == "Turkish")
                {
                    return "tr";
                }
                if (lang == "Italian")
                {
                    return "it";
                }

                return DEFAULT_LANGUAGE;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Read language Registry failed: " + ex.Message);
            }

            return DEFAULT_LANGUAGE;
        }

        /// <summary>
        /// Writes the English name of the current code; for example, "ja" is written as "Japanese",
        /// and an unknown code is written as "English". Failures are traced instead of thrown, so
        /// the caller is not told when the write did not happen.
        /// </summary>
        public void SaveCurrentLanguage()
        {
            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(REGISTRY_PATH, true);
                if (key == null)
                {
                    // The key returned by CreateSubKey is closed at once, and the key is then
                    // reopened for writing.
                    Registry.CurrentUser.CreateSubKey(REGISTRY_PATH).Close();
                    key = Registry.CurrentUser.OpenSubKey(REGISTRY_PATH, true);
                }
                string lang = "English";
                if (currentLanguage == "ko")
                {
                    lang = "Korean";
                }
                else if (currentLanguage == "ja")
                {
                    lang = "Japanese";
                }
                else if (currentLanguage == "zh")
                {
                    lang = "Chinese";
                }
                else if (currentLanguage == "ro")
                {
                    lang = "Romanian";
                }
                else if (currentLanguage == "pl")
                {
                    lang = "Polish";
                }
                else if (currentLanguage == "fr")
                {
                    lang = "French";
                }
                else if (currentLanguage == "ru")
                {
                    lang = "Russian";
                }
                else if (currentLanguage == "es")
                {
                    lang = "Spanish";
                }
                else if (currentLanguage == "tr")
                {
                    lang = "Turkish";
                }
                else if (currentLanguage == "it")
                {
                    lang = "Italian";
                }
                // The name is stored as a string value under the same entry that
                // LoadCurrentLanguage reads, so after a save and a load each of the ten
                // non-English codes and "en" come back unchanged.
                key.SetValue(REGISTRY_ENTRY_NAME, lang, RegistryValueKind.String);
                key.Close();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Write language Registry failed: " + ex.Message);
            }
        }
    }
}
