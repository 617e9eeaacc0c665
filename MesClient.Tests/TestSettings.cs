using System;
using System.Reflection;
using System.Xml;
using MesService;

namespace MesClient.Tests
{
    /// <summary>
    /// Under Mono the test host's app domain has no entry assembly, and MesService's settings then keep
    /// their defaults: this copies App.config's values (127.0.0.1) into them before a test runs, and gives the
    /// domain's base folder its trailing "/".
    /// </summary>
    public static class TestSettings
    {
        public static void Apply()
        {
            // The test domain's base folder lacks the trailing "/" that HG_MES1.exe and the example have, and the
            // code appends file names to it (HGuserInfo.ini, ULP_Config.ini, GHT_BianDai.Lab): give it one.
            AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
            if (!setup.ApplicationBase.EndsWith("/"))
            {
                string file = setup.ConfigurationFile;
                setup.ApplicationBase = setup.ApplicationBase + "/";
                setup.ConfigurationFile = file;
            }
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(LogClass).Assembly.GetType("MesService.Properties.Settings").GetProperty("Default").GetValue(null);
            XmlDocument config = new XmlDocument();
            config.Load(setup.ConfigurationFile);
            foreach (XmlElement e in config.SelectNodes("//MesService.Properties.Settings/setting"))
            {
                settings[e.GetAttribute("name")] = e.SelectSingleNode("value").InnerText;
            }
        }
    }
}
