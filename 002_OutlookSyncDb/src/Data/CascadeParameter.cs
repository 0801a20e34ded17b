/*
 * Keeps the ordered list of transformer entries a cascade is made of and derives one combined hash
 * from it. Only active entries with a selector feed into that hash, in list order.
 */
using System.Collections.Generic;
using System.Linq;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// The transformers a CascadeTransformer applies in turn (edited in a grid of
    /// PickTransformerDialog).
    /// </summary>
    public class CascadeParameter : BaseParameter
    {
        public List<CascadeTransformerParameterItem> TransformerList { get; set; } = new List<CascadeTransformerParameterItem>();

        public override int GetHashCodeForAnalyser()
        {
            // Starts from the total count, so even adding or removing an inactive entry changes
            // the hash; each counted entry then multiplies by 31 and adds its selector index and
            // its parameter's hash (0 if none), which makes the order of entries matter.
            int hash = TransformerList.Count;
            foreach (var item in TransformerList.Where(x => x.Active && x.TransformerProperties?.Selector != null))
            {
                hash = hash * 31 + item.TransformerProperties.Selector.Index;
                hash = hash * 31 + (item.TransformerProperties.Parameter?.GetHashCodeForAnalyser() ?? 0);
            }
            return hash;
        }
    }

    public class CascadeTransformerParameterItem
    {
        /// <summary>
        /// New entries start active.
        /// </summary>
        public bool Active { get; set; } = true;
        public TransformerProperties TransformerProperties { get; set; }
    }
}
