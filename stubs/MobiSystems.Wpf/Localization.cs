// Stand-ins for the maker's localization: the UI language is kept in the shared settings and set as
// the process's UI culture. The launcher ships no language dictionaries.
using OfficeSuite.Settings;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace MSAppNS.Localization
{
    public class LanguageSettings
    {
        private const string UILanguageKey = "UILanguage";
        private readonly SharedSettingsRepository settingsRepository;

        public LanguageSettings(SharedSettingsRepository settingsRepository)
        {
            this.settingsRepository = settingsRepository;
        }

        public string UILanguage
        {
            get { return settingsRepository.GetValue(UILanguageKey); }
        }
    }

    public class UILanguageDefinitions
    {
        /// <summary>
        /// The first is the default.
        /// </summary>
        public IReadOnlyList<string> Languages { get; } = new[] { "en-US", "de-DE", "es-ES", "fr-FR", "it-IT", "pt-BR", "ru-RU", "ja-JP", "zh-CN" };
    }

    public class UILanguageStore
    {
        private readonly UILanguageDefinitions definitions;
        private readonly LanguageSettings settings;

        public UILanguageStore(UILanguageDefinitions definitions, LanguageSettings settings)
        {
            this.definitions = definitions;
            this.settings = settings;
        }

        /// <summary>
        /// The stored language if offered, else the system's UI language if offered, else the default.
        /// </summary>
        public string Language
        {
            get
            {
                var offered = new[] { settings.UILanguage, CultureInfo.InstalledUICulture.Name };
                return offered.FirstOrDefault(language => definitions.Languages.Contains(language)) ?? definitions.Languages[0];
            }
        }
    }

    public class CultureSelector
    {
        private readonly UILanguageStore store;

        public CultureSelector(UILanguageStore store, UILanguageDefinitions definitions)
        {
            this.store = store;
        }

        public void Select(Collection<ResourceDictionary> dictionaries)
        {
            var culture = new CultureInfo(store.Language);
            CultureInfo.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }
    }
}
