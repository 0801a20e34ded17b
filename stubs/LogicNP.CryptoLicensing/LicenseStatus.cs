// Stand-in for LogicNP CryptoLicensing: LicenseStatus, the outcome of checking a licence code.
namespace LogicNP.CryptoLicensing
{
    public enum LicenseStatus
    {
        Valid = 0,
        NotValidated,
        NotFound,
        InvalidSignature,
        Expired,
        EvaluationExpired
    }
}
