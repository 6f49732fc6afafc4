namespace Calendar.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0." +
        "0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www" +
            ".w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r" +
            "\n  <string>default;C:\\Documents and Settings\\dornelio\\.rainlendar2\\Default.ics</s" +
            "tring>\r\n  <string>dallavel;C:\\Documents and Settings\\dornelio\\.rainlendar2\\Dallavel.i" +
            "cs</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection Calendars {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["Calendars"]));
            }
            set {
                this["Calendars"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("todo")]
        public string KeywordTask {
            get {
                return ((string)(this["KeywordTask"]));
            }
            set {
                this["KeywordTask"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("todos")]
        public string KeywordTaskList {
            get {
                return ((string)(this["KeywordTaskList"]));
            }
            set {
                this["KeywordTaskList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("events")]
        public string KeywordEventList {
            get {
                return ((string)(this["KeywordEventList"]));
            }
            set {
                this["KeywordEventList"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("sum")]
        public string KeywordSum {
            get {
                return ((string)(this["KeywordSum"]));
            }
            set {
                this["KeywordSum"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("@(\\w+)\\s?$?")]
        public string RegexLocation {
            get {
                return ((string)(this["RegexLocation"]));
            }
            set {
                this["RegexLocation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("!(\\w+)\\s?$?")]
        public string RegexCalendar {
            get {
                return ((string)(this["RegexCalendar"]));
            }
            set {
                this["RegexCalendar"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("\\+(\\w+)\\s?$?")]
        public string RegexCategory {
            get {
                return ((string)(this["RegexCategory"]));
            }
            set {
                this["RegexCategory"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("(?:\\-\\s*)?(\\d{1,2}\\.\\d{1,2}(?:\\.\\d{1,4})?)[^!](?:\\s*\\-)?")]
        public string RegexDate {
            get {
                return ((string)(this["RegexDate"]));
            }
            set {
                this["RegexDate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("(?:\\-\\s*)?(\\d{1,2}:\\d{1,2})(?:\\s*\\-)?")]
        public string RegexTime {
            get {
                return ((string)(this["RegexTime"]));
            }
            set {
                this["RegexTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("\\|(.*)$")]
        public string RegexDescription {
            get {
                return ((string)(this["RegexDescription"]));
            }
            set {
                this["RegexDescription"] = value;
            }
        }
    }
}
