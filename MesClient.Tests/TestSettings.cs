using System.Configuration;
using MesService;

namespace MesClient.Tests
{
    /// <summary>
    /// Under Mono the test host's app domain has no entry assembly, and MesService's settings then keep
    /// their defaults: this copies App.config's values (127.0.0.1) into them before a test runs.
    /// </summary>
    public static class TestSettings
    {
        public static void Apply()
        {
            var settings = (ApplicationSettingsBase)typeof(LogClass).Assembly.GetType("MesService.Properties.Settings").GetProperty("Default").GetValue(null);
            var section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/MesService.Properties.Settings");
            foreach (SettingElement e in section.Settings)
            {
                settings[e.Name] = e.Value.ValueXml.InnerText;
            }
        }
    }
}
