// Replacement for the licensing library Portable.Licensing, which no registry here serves: the
// checks that VsxLizenzdaten chains, each giving one failure when it does not hold.
using System;
using System.Collections.Generic;

namespace Portable.Licensing.Validation
{
    public interface IValidationFailure
    {
        string Message { get; }
        string HowToResolve { get; }
    }

    public class ValidationFailure : IValidationFailure
    {
        public string Message { get; set; }
        public string HowToResolve { get; set; }
    }

    public class LicenseValidator
    {
        private readonly License m_license;
        private readonly List<IValidationFailure> m_failures = new List<IValidationFailure>();

        internal LicenseValidator(License license)
        {
            m_license = license;
        }

        public LicenseValidator ExpirationDate()
        {
            if (m_license.Expiration <= DateTime.Now)
                m_failures.Add(new ValidationFailure { Message = "Licence expired", HowToResolve = "Obtain a licence that has not expired" });
            return this;
        }

        public LicenseValidator And()
        {
            return this;
        }

        public LicenseValidator Signature(string publicKey)
        {
            if (!m_license.VerifySignature(publicKey))
                m_failures.Add(new ValidationFailure { Message = "Licence signature is not valid", HowToResolve = "Obtain an unaltered licence file from the vendor" });
            return this;
        }

        /// <summary>
        /// Returns the failures already gathered, because each check here runs as soon as it is
        /// chained. The library instead runs the chained checks only when the returned sequence is
        /// enumerated.
        /// </summary>
        public IEnumerable<IValidationFailure> AssertValidLicense()
        {
            return m_failures;
        }
    }
}
