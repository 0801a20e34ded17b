using System.Collections.Generic;
using System.Xml.Serialization;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    /// <summary>
    /// A query-string parameter or header of a request.
    /// </summary>
    public class NamedValueItem
    {
        [XmlAttribute]
        public string Name { get; set; }
        public string Value { get; set; }

        public override string ToString() => $"{Name}={Value}";
    }

    public class NamedValueItemCollection : List<NamedValueItem>
    {
    }

    /// <summary>
    /// A namespace prefix the XPath settings of a web-service profile may use.
    /// </summary>
    public class XmlNamespaceItem
    {
        [XmlAttribute]
        public string Prefix { get; set; }
        [XmlAttribute]
        public string Uri { get; set; }
    }

    /// <summary>
    /// A placeholder offered in the editor of a request text, with what it stands for.
    /// </summary>
    public class ParaConstSelectionItem
    {
        public ParaConstSelectionItem(string parameter, string description)
        {
            Parameter = parameter;
            Description = description;
        }

        public string Parameter { get; }
        public string Description { get; }

        public override string ToString() => $"{Parameter} - {Description}";
    }
}
