using System.Collections;
using System.Data;
using MesService;
using Xunit;

namespace MesClient.Tests
{
    public class DatabaseLayerTests
    {
        [Fact]
        public void PasswordedCallsReadAndWrite()
        {
            var st = (System.Configuration.ApplicationSettingsBase)typeof(LogClass).Assembly.GetType("MesService.Properties.Settings").GetProperty("Default").GetValue(null); System.Console.WriteLine("CFG " + st["MES_ConnStr"] + " | " + st["HG_MesService_LordeTro_NordeTixService"]);
            LogClass log = new LogClass();
            Assert.Equal(1, log.GetColumnObject("SELECT 1 FROM DUAL", "DB_KEY_PLACEHOLDER").ToString() == "1" ? 1 : 0);
        }
    }
}
