using System;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    public class FormatStringParameter : BaseParameter, ITransformerParameterBehaviour
    {
        /// <summary>
        /// A composite format with {0} for the value, e.g. "Tel: {0}" or a folder path for contact
        /// pictures.
        /// </summary>
        [LocalizedDescription("FormatStringParameter_Text")]
        public string FormatString { get; set; }
        [LocalizedDescription("Transformer_Behaviour")]
        public TransformerBehaviour Behaviour { get; set; }

        public override int GetHashCodeForAnalyser()
        {
            return HashOf(FormatString) ^ (int)Behaviour;
        }
    }

    /// <summary>
    /// Towards the database the value is put into FormatString; towards Outlook the text around
    /// a plain {0} is taken off again (a value that does not carry it is handed on unchanged).
    /// </summary>
    class FormatStringTransformer : ITransformer
    {
        private const string ValuePlaceHolder = "{0}";
        private readonly FormatStringParameter parameter;

        public FormatStringTransformer(FormatStringParameter parameter)
        {
            this.parameter = parameter;
        }

        public object FromOutlookToDbValue(object value)
        {
            if (value == null || string.IsNullOrEmpty(parameter.FormatString))
                return value;
            return string.Format(parameter.FormatString, value);
        }

        public object FromDbToOutlookValue(object value)
        {
            var text = value as string;
            var format = parameter.FormatString;
            int position = format?.IndexOf(ValuePlaceHolder, StringComparison.Ordinal) ?? -1;
            if (text == null || position < 0)
                return value;

            string prefix = unescape(format.Substring(0, position));
            string suffix = unescape(format.Substring(position + ValuePlaceHolder.Length));
            if (text.Length < prefix.Length + suffix.Length || !text.StartsWith(prefix, StringComparison.Ordinal) || !text.EndsWith(suffix, StringComparison.Ordinal))
                return value;
            return text.Substring(prefix.Length, text.Length - prefix.Length - suffix.Length);
        }

        private static string unescape(string formatPart)
        {
            return formatPart.Replace("{{", "{").Replace("}}", "}");
        }

        public BaseParameter GetDefaultParameter() => new FormatStringParameter { FormatString = ValuePlaceHolder };
    }
}
