using System;
using System.Security.Cryptography.X509Certificates;

namespace sysOpenSet.Models.Other
{
    /// <summary>
    /// add class for service 
    /// </summary>
    public class CryptService
    {
        /// <summary>
        /// create certificate
        /// </summary>
        /// <param name="CertFile">certifacte file name</param>
        /// <param name="Password">password of certificate</param>
        public X509Certificate2 CreateCertificate(string CertFile, string Password)
        {
            // The file overload rejects null, but the byte overload returns null instead, so
            // callers must handle both behaviours.
            if (CertFile == null)
                throw new ArgumentNullException("CertFile");

            if (Password == null)
                throw new ArgumentNullException("Password");

            X509Certificate2 x509 = null;

            // Null is already rejected, so only an empty string takes the no-password constructor.
            if (string.IsNullOrEmpty(Password))
            {
                x509 = new X509Certificate2(CertFile);
            }
            else
            {
                x509 = new X509Certificate2(CertFile, Password);
            }

            return x509;
        }

        /// <summary>
        /// create certificate
        /// </summary>
        /// <param name="rawData">byte certifacte</param>
        /// <param name="password">password of certificate</param>
        public X509Certificate2 CreateCertificate(byte[] rawData, string password)
        {
            // A null array gives null rather than an exception, and ImportCertificate(byte[])
            // passes that null on.
            if (rawData == null)
                return null;

            X509Certificate2 x509 = null;

            if (string.IsNullOrEmpty(password))
            {
                x509 = new X509Certificate2(rawData);
            }
            else
            {
                x509 = new X509Certificate2(rawData, password);
            }

            return x509;
        }

        /// <summary>
        /// import cert into the system
        /// </summary>
        /// <param name="cert">cert</param>
        public X509Certificate2 ImportCertificate(X509Certificate2 cert)
        {
            if (cert == null)
                return cert;

            // Open the root store, show that the new certs is trusted
            X509Store store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            // Opening the LocalMachine root store for writing needs administrator rights and
            // throws without them.
            store.Open(OpenFlags.ReadWrite);
            // Removing first means a re-import replaces any matching entry. Removing a certificate
            // that is not in the store does nothing.
            store.Remove(cert);
            store.Add(cert);
            store.Close();

            return cert;
        }

        /// <summary>
        /// import cert into the system
        /// </summary>
        /// <param name="CertFile">certifacte file name</param>
        /// <param name="Password">password of certificate</param>
        public X509Certificate2 ImportCertificate(string CertFile, string Password)
        {
            if (CertFile == null)
                throw new ArgumentNullException("CertFile");

            if (Password == null)
                throw new ArgumentNullException("Password");

            X509Certificate2 cert = CreateCertificate(CertFile, Password);

            if (cert == null)
                return null;

            return ImportCertificate(cert);
        }

        /// <summary>
        /// import cert into the system
        /// </summary>
        /// <param name="rawData">byte certifacte</param>
        /// <param name="password">password of certificate</param>
        public X509Certificate2 ImportCertificate(byte[] rawData, string password)
        {
            if (rawData == null)
                return null;

            X509Certificate2 cert = CreateCertificate(rawData, password);

            if (cert == null)
                return null;

            return ImportCertificate(cert);
        }
    }
}
