/*
 * Base for template instructions applied to a profile. XmlInclude lets XmlSerializer handle
 * MsCrm1TemplateInstruction instances, and Apply sets HasApplied.
 */
using System.Xml.Serialization;

namespace OutlookSyncDb.SynchronizeProfile.Templates
{
    [XmlInclude(typeof(MsCrm1TemplateInstruction))]
    public class TemplateInstructionBase
    {
        public bool HasApplied { get; set; }
        public virtual void Apply(ref Profile profile)
        {
            HasApplied = true;
        }
    }
}
