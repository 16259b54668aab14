namespace Elmerio.Product.EventBroker {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 類別透過類似 ResGen 或 Visual Studio 的工具自動產生。
    // 若要加入或移除成員，請編輯 .ResX 檔，然後重新執行 ResGen
    // (以 /str 選項) 或重建 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ADPlugInResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ADPlugInResources() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elmerio.Product.EventBroker.ADPlugInResources", typeof(ADPlugInResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用此強類型資源類別，為所有資源查閱
        ///   覆寫目前執行緒的 CurrentUICulture 屬性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查詢類型為 System.String 的當地語系化字串。
        /// </summary>
        public static string ADChangesPlugInDescription {
            get {
                return ResourceManager.GetString("ADChangesPlugInDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類型為 System.String 的當地語系化字串。
        /// </summary>
        public static string ADChangesPlugInName {
            get {
                return ResourceManager.GetString("ADChangesPlugInName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類型為 System.String 的當地語系化字串。
        /// </summary>
        public static string ADCommitPlugInDescription {
            get {
                return ResourceManager.GetString("ADCommitPlugInDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類型為 System.String 的當地語系化字串。
        /// </summary>
        public static string ADCommitPlugInName {
            get {
                return ResourceManager.GetString("ADCommitPlugInName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類型為 System.String 的當地語系化字串。
        /// </summary>
        public static string ADSyncChangesPlugInDescription {
            get {
                return ResourceManager.GetString("ADSyncChangesPlugInDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類型為 System.String 的當地語系化字串。
        /// </summary>
        public static string ADSyncChangesPlugInName {
            get {
                return ResourceManager.GetString("ADSyncChangesPlugInName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類型為 System.String 的當地語系化字串。
        /// </summary>
        public static string ADSyncCommitPlugInDescription {
            get {
                return ResourceManager.GetString("ADSyncCommitPlugInDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類型為 System.String 的當地語系化字串。
        /// </summary>
        public static string ADSyncCommitPlugInName {
            get {
                return ResourceManager.GetString("ADSyncCommitPlugInName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類型為 System.String 的當地語系化字串。
        /// </summary>
        public static string AuthenticationTypesParseTemplate {
            get {
                return ResourceManager.GetString("AuthenticationTypesParseTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類型為 System.String 的當地語系化字串。
        /// </summary>
        public static string MissingConfigurationElementTemplate {
            get {
                return ResourceManager.GetString("MissingConfigurationElementTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類型為 System.String 的當地語系化字串。
        /// </summary>
        public static string MissingHiddenParameterElementTemplate {
            get {
                return ResourceManager.GetString("MissingHiddenParameterElementTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類型為 System.String 的當地語系化字串。
        /// </summary>
        public static string MissingValueTemplate {
            get {
                return ResourceManager.GetString("MissingValueTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類型為 System.String 的當地語系化字串。
        /// </summary>
        public static string ServerNotSetMessage {
            get {
                return ResourceManager.GetString("ServerNotSetMessage", resourceCulture);
            }
        }
    }
}
