/*
 * Pairs a parameter that holds one string and a behaviour with a transformer that ignores its
 * input and returns that string in both directions. The parameter's hash is the string's hash
 * combined by XOR with the behaviour's numeric value.
 */
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Data
{
    public class ConstantStringParameter : BaseParameter, ITransformerParameterBehaviour
    {
        [LocalizedDescription("ConstantStringParameter_Value")]
        public string Value { get; set; }
        [LocalizedDescription("Transformer_Behaviour")]
        public TransformerBehaviour Behaviour { get; set; }

        public override int GetHashCodeForAnalyser()
        {
            return HashOf(Value) ^ (int)Behaviour;
        }
    }

    /// <summary>
    /// Gives the parameter's Value in both directions, whatever comes in.
    /// </summary>
    class ConstantStringTransformer : ITransformer
    {
        private readonly ConstantStringParameter parameter;

        public ConstantStringTransformer(ConstantStringParameter parameter)
        {
            this.parameter = parameter;
        }

        public object FromOutlookToDbValue(object value) => parameter.Value;
        public object FromDbToOutlookValue(object value) => parameter.Value;
        /// <summary>
        /// The default parameter has an empty Value and the enum's default Behaviour.
        /// </summary>
        public BaseParameter GetDefaultParameter() => new ConstantStringParameter { Value = string.Empty };
    }
}
