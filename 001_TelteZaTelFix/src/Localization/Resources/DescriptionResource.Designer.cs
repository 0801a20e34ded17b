namespace TelteZa.TelFix.Localization.Resources {
    /// <summary>
    ///   En stærkt indtastet ressourceklasse til at foretage opslag af lokaliserede strenge osv.
    /// </summary>
    // Denne klasse blev automatisk genereret af StronglyTypedResourceBuilder
    // -klassen via et værktøj som ResGen eller Visual Studio.
    // Hvis du vil tilføje eller fjerne medlemmer, skal du redigere .ResX-filen og derefter
    // genstarte ResGen med kommandolinjemuligheden /str eller genbygge dit VS-projekt.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DescriptionResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DescriptionResource() {
        }
        
        /// <summary>
        ///   Returnerer den cachelagrede ResourceManager-instans, der bruges af denne klasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TelteZa.TelFix.Localization.Resources.DescriptionResource", typeof(DescriptionResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Tilsidesætter den aktuelle tråds CurrentUICulture-egenskab med henblik på alle
        ///   ressourceopslag, der bruger denne stærkt indtastede ressourceklasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Søger efter en lokaliseret streng, der svarer til TelFixParameter_ChangeSwissAreaCode1To44.
        /// </summary>
        internal static string TelFixParameter_ChangeSwissAreaCode1To44 {
            get {
                return ResourceManager.GetString("TelFixParameter_ChangeSwissAreaCode1To44", resourceCulture);
            }
        }

        /// <summary>
        ///   Søger efter en lokaliseret streng, der svarer til TelFixParameter_HypenWithSpace.
        /// </summary>
        internal static string TelFixParameter_HypenWithSpace {
            get {
                return ResourceManager.GetString("TelFixParameter_HypenWithSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søger efter en lokaliseret streng, der svarer til TelFixParameter_HyphenWithSpace.
        /// </summary>
        internal static string TelFixParameter_HyphenWithSpace {
            get {
                return ResourceManager.GetString("TelFixParameter_HyphenWithSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søger efter en lokaliseret streng, der svarer til TelFixParameter_IgnoreThisPrefix.
        /// </summary>
        internal static string TelFixParameter_IgnoreThisPrefix {
            get {
                return ResourceManager.GetString("TelFixParameter_IgnoreThisPrefix", resourceCulture);
            }
        }

        /// <summary>
        ///   Søger efter en lokaliseret streng, der svarer til TelFixParameter_MaxExtensionNumberLength.
        /// </summary>
        internal static string TelFixParameter_MaxExtensionNumberLength {
            get {
                return ResourceManager.GetString("TelFixParameter_MaxExtensionNumberLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søger efter en lokaliseret streng, der svarer til TelFixParameter_OwnAreaCode.
        /// </summary>
        internal static string TelFixParameter_OwnAreaCode {
            get {
                return ResourceManager.GetString("TelFixParameter_OwnAreaCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søger efter en lokaliseret streng, der svarer til TelFixParameter_OwnCountryCode.
        /// </summary>
        internal static string TelFixParameter_OwnCountryCode {
            get {
                return ResourceManager.GetString("TelFixParameter_OwnCountryCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søger efter en lokaliseret streng, der svarer til TelFixParameter_OwnMainCompanyNumber.
        /// </summary>
        internal static string TelFixParameter_OwnMainCompanyNumber {
            get {
                return ResourceManager.GetString("TelFixParameter_OwnMainCompanyNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søger efter en lokaliseret streng, der svarer til TelFixParameter_ParseWithoutInternationalPrefixToo.
        /// </summary>
        internal static string TelFixParameter_ParseWithoutInternationalPrefixToo {
            get {
                return ResourceManager.GetString("TelFixParameter_ParseWithoutInternationalPrefixToo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søger efter en lokaliseret streng, der svarer til TelFixParameter_ReturnDialingControlChars.
        /// </summary>
        internal static string TelFixParameter_ReturnDialingControlChars {
            get {
                return ResourceManager.GetString("TelFixParameter_ReturnDialingControlChars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Søger efter en lokaliseret streng, der svarer til TelFixParameter_SubscriberExtensionDelimiter.
        /// </summary>
        internal static string TelFixParameter_SubscriberExtensionDelimiter {
            get {
                return ResourceManager.GetString("TelFixParameter_SubscriberExtensionDelimiter", resourceCulture);
            }
        }
    }
}
