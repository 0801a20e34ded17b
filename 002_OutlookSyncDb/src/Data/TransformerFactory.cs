using System;
using System.Collections.Generic;
using System.Linq;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Creates the transformer of a field relation. The selector indexes are stored in profile
    /// files and must not change.
    /// </summary>
    public class TransformerFactory
    {
        public const int ConstantStringIndex = 5;
        public const int FormatStringIndex = 6;
        public const int CascadeIndex = 17;

        public static List<TransformerSelector> TransformerSelectors { get; } = new List<TransformerSelector>
        {
            new TransformerSelector { Index = ConstantStringIndex, Name = "Constant text", IsValidWithoutRelation = true },
            new TransformerSelector { Index = FormatStringIndex, Name = "Format string" },
            new TransformerSelector { Index = CascadeIndex, Name = "Cascade (several transformers in turn)" }
        };

        private readonly Profile profile;

        public TransformerFactory(Profile profile)
        {
            this.profile = profile;
        }

        /// <summary>
        /// Null (or no selector) gives the pass-through transformer. A parameter that is missing
        /// or of another kind is replaced by the transformer's default.
        /// </summary>
        public ITransformer GetTransformer(TransformerProperties transformerProperties)
        {
            if (transformerProperties?.Selector == null)
                return new PassThroughTransformer();

            var parameter = transformerProperties.Parameter;
            switch (transformerProperties.Selector.Index)
            {
                case ConstantStringIndex:
                    return new ConstantStringTransformer(parameter as ConstantStringParameter ?? new ConstantStringParameter());
                case FormatStringIndex:
                    return new FormatStringTransformer(parameter as FormatStringParameter ?? new FormatStringParameter());
                case CascadeIndex:
                    return new CascadeTransformer(parameter as CascadeParameter ?? new CascadeParameter(), profile);
                default:
                    var name = TransformerSelectors.FirstOrDefault(x => x.Index == transformerProperties.Selector.Index)?.Name ?? transformerProperties.Selector.Name;
                    throw new NotSupportedException($"The transformer {transformerProperties.Selector.Index} ({name}) is not available.");
            }
        }
    }

    /// <summary>
    /// Hands the value on unchanged in both directions.
    /// </summary>
    class PassThroughTransformer : ITransformer
    {
        public object FromOutlookToDbValue(object value) => value;
        public object FromDbToOutlookValue(object value) => value;
        public BaseParameter GetDefaultParameter() => null;
    }
}
