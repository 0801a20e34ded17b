/*
 * Chains the transformers listed in a cascade parameter into one transformer, skipping items not
 * marked active. Toward the database the active items run in list order, and back toward Outlook
 * they run in reverse, so each step is undone in the opposite order. An empty or all-inactive list
 * returns the value unchanged.
 */
using System.Linq;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Data
{
    class CascadeTransformer : ITransformer
    {
        private CascadeParameter cascadeParameter;
        private TransformerFactory transformerFactory;

        public BaseParameter GetDefaultParameter()
        {
            return new CascadeParameter();
        }

        public CascadeTransformer(CascadeParameter cascadeParameter, Profile profile)
        {
            this.transformerFactory = new TransformerFactory(profile);
            this.cascadeParameter = cascadeParameter;
        }

        public object FromDbToOutlookValue(object value)
        {
            CascadeTransformerParameterItem[] items = cascadeParameter.TransformerList.Where(x => x.Active).ToArray();

            // Walks backwards so the directions mirror each other. With active items A then B,
            // Outlook to database gives B(A(v)), so database to Outlook applies B first, then A.
            for (int i = items.Length - 1; i >= 0; i--)
            {
                value = transformerFactory.GetTransformer(items[i].TransformerProperties).FromDbToOutlookValue(value);
            }

            return value;
        }

        public object FromOutlookToDbValue(object value)
        {
            foreach (CascadeTransformerParameterItem item in cascadeParameter.TransformerList.Where(x => x.Active))
            {
                value = transformerFactory.GetTransformer(item.TransformerProperties).FromOutlookToDbValue(value);
            }
            return value;
        }
    }
}
