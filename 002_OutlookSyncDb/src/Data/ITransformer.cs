namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Converts one field value between the mail item and the database column.
    /// </summary>
    public interface ITransformer
    {
        object FromOutlookToDbValue(object value);
        object FromDbToOutlookValue(object value);

        /// <summary>
        /// The parameter a newly picked transformer starts with; null when it takes none.
        /// </summary>
        BaseParameter GetDefaultParameter();
    }

    public enum TransformerBehaviour
    {
        Always,
        OnlyApplyToNewDatabaseItems
    }

    /// <summary>
    /// A parameter that can limit its transformer to new database rows.
    /// </summary>
    public interface ITransformerParameterBehaviour
    {
        TransformerBehaviour Behaviour { get; set; }
    }

    public enum OneWayDirection
    {
        FromOutlookToDb,
        FromDbToOutlook
    }

    /// <summary>
    /// A parameter of a transformer that works in one direction only; ReturnRawInReverse passes
    /// the value unchanged the other way instead of skipping the field.
    /// </summary>
    public interface IOneWayTransformerParameter
    {
        OneWayDirection OneWayDirection { get; set; }
        bool ReturnRawInReverse { get; set; }
    }
}
