/*
 * Supplies the options screen with the selectable UI languages and the current choice. The
 * constructor builds eight LocalizationInfo entries from language codes. It preselects the entry
 * whose Language equals the one held by the CurrentLanguage singleton, falling back to the first
 * entry, "en", when none matches. Changing SelectedLanguage only raises PropertyChanged; this
 * class does not apply the language itself.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Telerik.Windows.Controls;
using NetworkDesignTool.Common.Pattern;
using NetworkDesignTool.Model;

namespace NetworkDesignTool.ViewModel
{
    public class OptionsViewModel : ViewModelBase
    {
        public OptionsViewModel() : base()
        {
            this.GenerateSupportedLanguages();
        }

        private ObservableCollection<LocalizationInfo> supportedLanguages;
        public ObservableCollection<LocalizationInfo> SupportedLanguages
        {
            get { return this.supportedLanguages; }
        }

        private LocalizationInfo selectedLanguage;
        public LocalizationInfo SelectedLanguage
        {
            get
            {
                return this.selectedLanguage;
            }
            set
            {
                if (this.selectedLanguage != value)
                {
                    this.selectedLanguage = value;
                    this.OnPropertyChanged("SelectedLanguage");
                }
            }
        }

        /// <summary>
        /// The order of Add calls sets the display order, and the first entry is also the fallback
        /// selection.
        /// </summary>
        private void GenerateSupportedLanguages()
        {
            this.supportedLanguages = new ObservableCollection<LocalizationInfo>();

            this.supportedLanguages.Add(new LocalizationInfo("en"));
            this.supportedLanguages.Add(new LocalizationInfo("ko"));
            this.supportedLanguages.Add(new LocalizationInfo("zh"));
            this.supportedLanguages.Add(new LocalizationInfo("ja"));
            this.supportedLanguages.Add(new LocalizationInfo("pl"));
            this.supportedLanguages.Add(new LocalizationInfo("ro"));
            this.SupportedLanguages.Add(new LocalizationInfo("es"));
            this.SupportedLanguages.Add(new LocalizationInfo("tr"));
            // Writes the field directly, so no PropertyChanged is raised during construction.
            // Bindings read the value once the object is attached.
            selectedLanguage = this.supportedLanguages.FirstOrDefault(n => n.Language == Singleton<CurrentLanguage>.Instance.Language);
            if (selectedLanguage == null)
                selectedLanguage = this.supportedLanguages[0];
        }
    }
}
