namespace NorviDor {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0" +
        ".0")]
    internal sealed partial class ppp : global::System.Configuration.ApplicationSettingsBase {
        
        private static ppp defaultInstance = ((ppp)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new ppp())));
        
        public static ppp Default {
            get {
                return defaultInstance;
            }
        }
    }
}
