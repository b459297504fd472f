using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using sysOpenSet.Models.Other;
using Xunit;

namespace sysOpenSet.Tests
{
    /// <summary>
    /// Writes to the LocalMachine Root store, so it needs rights to change that store; the finally
    /// block removes the test certificate by thumbprint.
    /// </summary>
    public class CryptServiceTests
    {
        private const string PfxPassword = "secret";
        private static readonly string Cer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test.cer");
        private static readonly string Pfx = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test.pfx");
        private readonly CryptService service = new CryptService();

        [Fact]
        public void CreatesCertificateFromFileAndBytes()
        {
            X509Certificate2 cer = service.CreateCertificate(Cer, "");
            Assert.Equal("CN=sysOpenSet Test", cer.Subject);
            Assert.False(cer.HasPrivateKey);
            Assert.True(service.CreateCertificate(Pfx, PfxPassword).HasPrivateKey);
            Assert.True(service.CreateCertificate(File.ReadAllBytes(Pfx), PfxPassword).HasPrivateKey);
            // The byte overload accepts a null password for a .cer, while the path overload
            // rejects it.
            Assert.Equal(cer.Thumbprint, service.CreateCertificate(File.ReadAllBytes(Cer), null).Thumbprint);
        }

        [Fact]
        public void CreateCertificateRejectsWrongPasswordAndNulls()
        {
            Assert.ThrowsAny<CryptographicException>(() => service.CreateCertificate(Pfx, "wrong"));
            Assert.Throws<ArgumentNullException>(() => service.CreateCertificate((string)null, ""));
            Assert.Throws<ArgumentNullException>(() => service.CreateCertificate(Cer, null));
            // Null bytes give a null result instead of throwing.
            Assert.Null(service.CreateCertificate((byte[])null, PfxPassword));
        }

        [Fact]
        public void ImportsIntoTrustedRootStoreOnce()
        {
            string thumbprint = service.CreateCertificate(Cer, "").Thumbprint;
            try
            {
                Assert.Equal(thumbprint, service.ImportCertificate(Cer, "").Thumbprint);
                service.ImportCertificate(File.ReadAllBytes(Pfx), PfxPassword);
                service.ImportCertificate(service.CreateCertificate(Cer, ""));
                // Three imports by file, bytes and object must leave exactly one Root entry with
                // this thumbprint.
                Assert.Single(FindInRoot(thumbprint));
                Assert.Null(service.ImportCertificate((byte[])null, PfxPassword));
            }
            finally
            {
                // Cleanup runs even when an assert fails, so the machine store never keeps the
                // test certificate.
                X509Store store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadWrite);
                store.RemoveRange(FindInRoot(thumbprint));
                store.Close();
            }
            Assert.Empty(FindInRoot(thumbprint));
        }

        private static X509Certificate2Collection FindInRoot(string thumbprint)
        {
            X509Store store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
            // validOnly is false so the test certificate is found whatever its chain status.
            X509Certificate2Collection found = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false);
            store.Close();
            return found;
        }
    }
}
