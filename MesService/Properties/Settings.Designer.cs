namespace MesService.Properties {

    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://192.168.2.40:8091/WebSite_XM/XM_Service_IMEI_QianMing.asmx")]
        public string MesService_DorveVo_XM_Service_IMEI_QianMing {
            get {
                return ((string)(this["MesService_DorveVo_XM_Service_IMEI_QianMing"]));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://mes.example:8091/NORDETIX/NordeTixService.asmx")]
        public string HG_MesService_LordeTro_NordeTixService {
            get {
                return ((string)(this["HG_MesService_LordeTro_NordeTixService"]));
            }
        }
    
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(" Data Source=(DESCRIPTION =    (ADDRESS_LIST =      (ADDRESS = (PROTOCOL = TCP)(HOST = 192.168.110.54)(PORT = 1521))      (ADDRESS = (PROTOCOL = TCP)(HOST = 192.168.110.55)(PORT = 1521))      (LOAD_BALANCE = yes)    )    (CONNECT_DATA =      (SERVER = DEDICATED)      (SERVICE_NAME = MES)(failover=on)(failover_mode=(type=select)(method=basic)(retries=20)(delay=20))    )  );User ID=GHT_MES;Password=<db-password>")]
        public string MES_ConnStr {
            get {
                return ((string)(this["MES_ConnStr"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(" Data Source=(DESCRIPTION = (ADDRESS = (PROTOCOL = TCP)(HOST = 192.168.110.17)(PORT = 1521)) (CONNECT_DATA =  (SERVER = DEDICATED)  (SERVICE_NAME = mes) ));User ID=xmmes;Password=<log-db-password>")]
        public string MES_LogConnStr {
            get {
                return ((string)(this["MES_LogConnStr"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(" Data Source=(DESCRIPTION =    (ADDRESS_LIST =      (ADDRESS = (PROTOCOL = TCP)(HOST = 203.0.113.10)(PORT = 1521))      (LOAD_BALANCE = yes)    )    (CONNECT_DATA =      (SERVER = DEDICATED)      (SERVICE_NAME = mes)(failover=on)(failover_mode=(type=select)(method=basic)(retries=20)(delay=20))    )  );User ID=<db_user>;Password=<db_password>")]
        public string LANBETEC_ConnStr {
            get {
                return ((string)(this["LANBETEC_ConnStr"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(" Data Source=(DESCRIPTION =    (ADDRESS_LIST =      (ADDRESS = (PROTOCOL = TCP)(HOST = 192.168.110.4)(PORT = 1521))      (ADDRESS = (PROTOCOL = TCP)(HOST = 192.168.110.5)(PORT = 1521))      (ADDRESS = (PROTOCOL = TCP)(HOST = 192.168.110.6)(PORT = 1521))      (LOAD_BALANCE = yes)    )    (CONNECT_DATA =      (SERVER = DEDICATED)      (SERVICE_NAME = mes)(failover=on)(failover_mode=(type=select)(method=basic)(retries=20)(delay=20))    )  );")]
        public string K3_ConnStr {
            get {
                return ((string)(this["K3_ConnStr"]));
            }
        }
    }
}
