namespace OutlookSyncDb.EwsServicesReferences {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    #pragma warning disable 1591

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    public enum UserConfigurationDictionaryObjectTypesType {
        
        /// <remarks/>
        DateTime,
        
        /// <remarks/>
        Boolean,
        
        /// <remarks/>
        Byte,
        
        /// <remarks/>
        String,
        
        /// <remarks/>
        Integer32,
        
        /// <remarks/>
        UnsignedInteger32,
        
        /// <remarks/>
        Integer64,
        
        /// <remarks/>
        UnsignedInteger64,
        
        /// <remarks/>
        StringArray,
        
        /// <remarks/>
        ByteArray,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://schemas.microsoft.com/exchange/services/2006/types")]
    [FlagsAttribute]
    public enum UserConfigurationPropertyType {
        
        /// <remarks/>
        Id = 1,
        
        /// <remarks/>
        Dictionary = 2,
        
        /// <remarks/>
        XmlData = 4,
        
        /// <remarks/>
        BinaryData = 8,

        /// <remarks/>
        All = 16,
    }

    #pragma warning restore 1591
}
