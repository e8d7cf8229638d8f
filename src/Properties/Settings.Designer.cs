using System.CodeDom.Compiler;
using System.Configuration;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace Alnenia.Properties
{
	[CompilerGenerated]
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
	internal sealed class Settings : ApplicationSettingsBase
	{
		private static Settings defaultInstance;

		public static Settings Default
		{
			get
			{
				return Settings.defaultInstance;
			}
		}

        static Settings()
        {
            Settings.defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());
        }

        public Settings()
        {
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("http://www.producent.example/karplaner/aktualizacja/")]
        public string AktualizacjaAdres
        {
            get { return (string)this["AktualizacjaAdres"]; }
        }
    }
}
