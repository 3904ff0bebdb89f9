using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace FentaNex.Security.Cryptography.X509Certificates
{
    /// <summary>
    /// This class abstracts functions for handling and finding certificates in Windows certificate stores.
    /// </summary>
    public class X509StoreManager
    {
        string strStoreName;
        StoreLocation storeLocation;

        /// <summary>
        /// Enumerates all existing certificates from the <see cref="X509Store" /> for manipulation and analysis.
        /// </summary>
        public IEnumerable<X509Certificate2> ExistingCertificates
        {
            get
            {
                // The store is opened lazily on first MoveNext and closed only when enumeration
                // finishes or the enumerator is disposed; a consumer that stops early without
                // disposing leaves it open. Each call to this getter opens the store afresh.
                X509Store store = new X509Store(strStoreName, storeLocation);
                // OpenExistingOnly makes a missing store throw instead of being created, so
                // lookups never create stores as a side effect.
                store.Open(OpenFlags.OpenExistingOnly);
                try
                {
                    foreach (X509Certificate2 certificate in store.Certificates)
                        yield return certificate;
                }
                finally
                {
                    store.Close();
                }
            }
        }

        /// <summary>
        /// Constructs an object for finding X509 certificate store(s).
        /// </summary>
        /// <param name="strStoreName">
        /// A   string   that represents the name of the X509 certificate store to be checked. This should be one of the fields of the StoreName class.
        /// </param>
        /// <param name="location">
        /// A   value of the StoreLocation enum that specifies the location of the X509 certificate store to be checked.
        /// </param>
        public X509StoreManager(string strStoreName, StoreLocation location = StoreLocation.LocalMachine)
        {
            this.strStoreName = strStoreName;
            this.storeLocation = location;
        }

        /// <summary>
        /// Finds a certificate in stores that have the specified thumbprint.
        /// </summary>
        public X509Certificate2 FindByThumbprint(string strThumbprint)
        {
            // Thumbprint comparison is ordinal and case-sensitive, so the argument must match the
            // uppercase hex form the certificate reports; returns null when nothing matches.
            return this.ExistingCertificates.FirstOrDefault(a => a.Thumbprint == strThumbprint);
        }

        /// <summary>
        /// Finds all certificates in stores that have the specified subject.
        /// </summary>
        public IEnumerable<X509Certificate2> FindByHost(string strHost)
        {
            // Matches only a Subject that is exactly "CN=" plus the host; a certificate whose
            // subject carries further fields such as O= or C= is not found. For example, host
            // "example.org" yields "CN=example.org".
            string strSubject = "CN=" + strHost;
            return this.ExistingCertificates.Where(a => a.Subject == strSubject);
        }

        /// <summary>
        /// Installs certificate in certificate store if not yet stored (no certificate with the same thumprint is in the store).
        /// </summary>
        /// <param name="certificate">
        /// The certificate to be installed.
        /// </param>
        public void InstallCertificateIfNotThereYet(X509Certificate2 certificate)
        {
            // Opens and scans the target store once; a certificate already present under the same
            // thumbprint means nothing is added to any store, including its chain.
            if (this.FindByThumbprint(certificate.Thumbprint) == null) // No certificate with the same thumprint is stored
            {
                this.InstallCertificate(certificate);
            }
        }
        
        /// <summary>
        /// Installs certificate in certificate store.
        /// Remarks: Self-signed certificates in contrast to non-self signed certificates must be placed inside Windows certificate store
        /// for service to be able to reference these certificates.
        /// </summary>
        /// <param name="certificate">
        /// The certificate to be installed.
        /// </param>
        public void InstallCertificate(X509Certificate2 certificate)
        {
            X509Store storeAuthRoot = new X509Store(StoreName.AuthRoot, StoreLocation.LocalMachine);
            X509Store storeCAstore = new X509Store(StoreName.CertificateAuthority, StoreLocation.LocalMachine);
            X509Store storeMy = new X509Store(this.strStoreName, this.storeLocation);

            bool bAuthRootisOpened = false;
            bool bCertificateAuthorityisOpened = false;
            bool bMyStoreisOpened = false;

            try
            {
                // All three stores must open before anything is added; a failure on any open
                // throws, so no certificate of the chain is written.
                storeAuthRoot.Open(OpenFlags.ReadWrite | OpenFlags.OpenExistingOnly);
                bAuthRootisOpened = true;

                storeCAstore.Open(OpenFlags.ReadWrite | OpenFlags.OpenExistingOnly);
                bCertificateAuthorityisOpened = true;

                storeMy.Open(OpenFlags.ReadWrite | OpenFlags.OpenExistingOnly);
                bMyStoreisOpened = true;

                Debug.WriteLine("Adding certificate " + certificate.FriendlyName + " to store " + this.strStoreName);
                var chain = new X509Chain();
                // The Build result is ignored: even when the chain cannot be validated, the
                // elements that could be collected are still installed.
                chain.Build(certificate);
                foreach (X509ChainElement ce in chain.ChainElements)
                {
                    X509Certificate2 certificate2 = ce.Certificate;
                    // Certificates with a private key and the CA-issued certificate being installed go
                    // to the configured store; other non-self-issued ones go to the intermediate CA
                    // store, and self-issued ones (Subject equals Issuer) go to the third-party root store.
                    if (certificate2.HasPrivateKey || (certificate2.Thumbprint == certificate.Thumbprint && certificate2.Subject != certificate2.Issuer))
                    {
                        Debug.WriteLine(certificate2.Subject + " - " + certificate2.Issuer + " (" + certificate2.Thumbprint + ")");
                        storeMy.Add(certificate2);
                    }
                    else if (certificate2.Subject != certificate2.Issuer && storeCAstore != null)
                    {
                        Debug.WriteLine(certificate2.Subject + " - " + certificate2.Issuer + " (" + certificate2.Thumbprint + ") to CA store");
                        storeCAstore.Add(certificate2);
                    }
                    else if (certificate2.Subject == certificate2.Issuer && storeAuthRoot != null)
                    {
                        Debug.WriteLine(certificate2.Subject + " - " + certificate2.Issuer + " (" + certificate2.Thumbprint + ") to AuthRoot store");
                        storeAuthRoot.Add(certificate2);
                    }
                }
            }
            finally
            {
                // Each store is closed only when its open succeeded, tracked by the flags set
                // right after each Open.
                if (bMyStoreisOpened) storeMy.Close();
                if (bCertificateAuthorityisOpened) storeCAstore.Close();
                if (bAuthRootisOpened) storeAuthRoot.Close();
            }
        }
    }
}
