// Replacement for the licensing library Portable.Licensing, which no registry here serves: only the
// members VsxLizenzdaten calls. A licence file is XML:
//   <License><Expiration>2030-12-31T00:00:00</Expiration><Customer><Name/><Email/></Customer>
//   <LicenseAttributes><Attribute name="HardwareID">...</Attribute></LicenseAttributes>
//   <Signature>base64</Signature></License>
// The signature is ECDSA with SHA-256 (DER form) over the licence element without its Signature
// element, written without formatting; BouncyCastle checks it against the public key the caller
// passes (a key with explicit curve parameters, which .NET's own ECDsa does not import).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Org.BouncyCastle.Security;
using Portable.Licensing.Validation;

namespace Portable.Licensing
{
    public class License
    {
        private readonly XElement m_xml;

        private License(XElement xml)
        {
            m_xml = xml;
        }

        public static License Load(TextReader reader)
        {
            return new License(XElement.Load(reader));
        }

        public Customer Customer
        {
            get { return new Customer(m_xml.Element("Customer")); }
        }

        public LicenseAttributes AdditionalAttributes
        {
            get { return new LicenseAttributes(m_xml.Element("LicenseAttributes")); }
        }

        /// <summary>
        /// DateTime.MinValue when the file names no expiry, so such a licence has expired.
        /// </summary>
        public DateTime Expiration
        {
            get
            {
                string value = (string)m_xml.Element("Expiration");
                return value == null ? DateTime.MinValue : DateTime.Parse(value, CultureInfo.InvariantCulture);
            }
        }

        public LicenseValidator Validate()
        {
            return new LicenseValidator(this);
        }

        internal bool VerifySignature(string publicKey)
        {
            string signature = (string)m_xml.Element("Signature");
            if (string.IsNullOrEmpty(signature))
                return false;
            XElement signed = new XElement(m_xml);
            signed.Element("Signature").Remove();
            byte[] data = Encoding.UTF8.GetBytes(signed.ToString(SaveOptions.DisableFormatting));
            try
            {
                var verifier = SignerUtilities.GetSigner("SHA256withECDSA");
                verifier.Init(false, PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey)));
                verifier.BlockUpdate(data, 0, data.Length);
                return verifier.VerifySignature(Convert.FromBase64String(signature));
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    public class Customer
    {
        private readonly XElement m_xml;

        internal Customer(XElement xml)
        {
            m_xml = xml;
        }

        public string Name
        {
            get { return (string)m_xml?.Element("Name"); }
        }

        public string Email
        {
            get { return (string)m_xml?.Element("Email"); }
        }
    }

    public class LicenseAttributes
    {
        private readonly XElement m_xml;

        internal LicenseAttributes(XElement xml)
        {
            m_xml = xml;
        }

        /// <summary>
        /// The value of the attribute with that name, or null.
        /// </summary>
        public string Get(string name)
        {
            return (string)m_xml?.Elements("Attribute").FirstOrDefault(a => (string)a.Attribute("name") == name);
        }
    }
}
