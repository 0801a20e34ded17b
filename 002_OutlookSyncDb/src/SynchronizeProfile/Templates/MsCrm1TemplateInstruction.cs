using System;

namespace OutlookSyncDb.SynchronizeProfile.Templates
{
    /// <summary>
    /// Anwendung der Vorlage auf einen SynchronizeProfile:
    /// - Überschreibt das mit dem Parameter "domainname" anzugebende Platzhalter durch den Domain\Username als String.
    /// </summary>
    public class MsCrm1TemplateInstruction : TemplateInstructionBase
    {
        /// <summary>
        /// Quotes the current Windows account name as Domain\User and stores it as the "domainname"
        /// substitution.
        /// </summary>
        public override void Apply(ref Profile profile)
        {
            profile.SetSqlTextSubstitution("domainname", string.Format("'{0}'", System.Security.Principal.WindowsIdentity.GetCurrent().Name.Replace("'", "''")));
            profile.OutlookConnection.EwsAutodiscoverEmailAddress = Common.AdHelper.GetCurrentEmailAddress();

            // Called last so HasApplied is set only after both substitutions ran.
            base.Apply(ref profile);
        }
    }
}
