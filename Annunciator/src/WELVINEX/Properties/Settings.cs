/*
 * Keeps one shared application settings object, created when the class is first initialized and
 * returned by GetInstance.
 */
namespace WELVINEX.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the settings so that calls from several threads are serialized.
        /// </summary>
        private static Settings instance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings GetInstance() {
            return instance;
        }
    }
}
