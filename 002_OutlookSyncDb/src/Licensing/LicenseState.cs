/*
 * The four results a license check can report: valid, invalid, evaluation running or evaluation
 * expired.
 */
namespace OutlookSyncDb.Licensing
{
    public enum LicenseState
    {
        Valid,
        Invalid,
        Evaluation,
        EvaluationExpired
    }
}
