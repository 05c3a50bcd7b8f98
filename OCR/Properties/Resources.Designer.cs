namespace OCR.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal Resources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OCR.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string strAvailable {
            get {
                return ResourceManager.GetString("strAvailable", resourceCulture);
            }
        }
        
        internal static string strErrEngineInit {
            get {
                return ResourceManager.GetString("strErrEngineInit", resourceCulture);
            }
        }
        
        internal static string strErrEngineInit1 {
            get {
                return ResourceManager.GetString("strErrEngineInit1", resourceCulture);
            }
        }
        
        internal static string strErrEngineNotAvailable {
            get {
                return ResourceManager.GetString("strErrEngineNotAvailable", resourceCulture);
            }
        }
        
        internal static string strErrEngineUnload {
            get {
                return ResourceManager.GetString("strErrEngineUnload", resourceCulture);
            }
        }
        
        internal static string strErrInputFmt {
            get {
                return ResourceManager.GetString("strErrInputFmt", resourceCulture);
            }
        }
        
        internal static string strErrOutputFmt {
            get {
                return ResourceManager.GetString("strErrOutputFmt", resourceCulture);
            }
        }
        
        internal static string strErrRecognition {
            get {
                return ResourceManager.GetString("strErrRecognition", resourceCulture);
            }
        }
        
        internal static string strErrUnknown {
            get {
                return ResourceManager.GetString("strErrUnknown", resourceCulture);
            }
        }
        
        internal static string strUnavailable {
            get {
                return ResourceManager.GetString("strUnavailable", resourceCulture);
            }
        }
    }
}
