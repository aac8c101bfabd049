/*
 * Pairs a language code with the display name shown for it, and pairs a font size with its text
 * form. The LocalizationInfo constructor maps a fixed set of codes by exact, case-sensitive
 * comparison. Any other code keeps Language but leaves Name null.
 */
using System.Xml.Serialization;
using NetworkDesignTool.Common;

namespace NetworkDesignTool.ViewModel
{
    /// <summary>
    /// Localization 에 사용하는 Language정보를 가진 Class
    /// </summary>
    public class LocalizationInfo
    {
        public string Name { get; set; }
        public string Language { get; set; }

        public LocalizationInfo(string language)
        {
            Language = language;
            if (language == "en")
            {
                Name = "English";
            }
            else if (language == "ko")
            {
                Name = "한글";
            }
            else if (language =="zh")
            {
                Name = "汉语";
            }
            else if (language =="ja")
            {
                Name = "日本語";
            }
            else if (language == "pl")
            {
                Name = "Polski";
            }
            else if (language == "ro")
            {
                Name = "român";
            }
            else if (language == "fr")
            {
                Name = "français";
            }
            else if (language == "ru")
            {
                Name = "русский";
            }
            else if (Language == "es")
            {
                Name = "Español";
            }
            else if (Language == "tr")
            {
                Name = "Turkish";
            }
            else if (Language == "it-ch")
            {
                Name = "Italian";
            }
        }
    }

   public class FontItem
   {
        public int FontSize { get; set; }
        public string FontSizeName { get; set; }

        public FontItem(int fontSize)
        {
            FontSize = fontSize;
            // FontSizeName is set once here, so changing FontSize later does not update it.
            FontSizeName = fontSize.ToString();
        }
    }
}
