/*
 * Checks that a machine without license data reports the evaluation state, and that a failed
 * legacy key activation throws and leaves the state at evaluation.
 */
using System;
using OutlookSyncDb.Licensing;
using Xunit;

namespace OutlookSyncDb.Tests.Foundation
{
    public class LicenseInfoTests
    {
        [Fact]
        public void FreshMachine_IsInEvaluationAndATypedKeyIsRefused()
        {
            var info = LicenseInfo.UniqueInstance;
            string reason;
            Assert.Equal(LicenseState.Evaluation, info.GetState(out reason));
            Assert.True(info.IsEvaluation);

            // GetAwaiter().GetResult() rethrows the task's own exception rather than an
            // AggregateException.
            Assert.ThrowsAny<Exception>(() => info.ActiveLegacyLicenseAsync("QUJDLTEyMy1LRVk=").GetAwaiter().GetResult());
            Assert.Equal(LicenseState.Evaluation, info.GetState(out reason));
        }
    }
}
