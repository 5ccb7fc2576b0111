//================================================================================================

using System;
using System.Windows.Forms;

using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

//================================================================================================

namespace VelleMex
{
    /// <summary>
    /// Three DohvatiCertifikat overloads find a certificate in a Windows store or in a file;
    /// DohvatiRootCertifikat searches a store by organizational-unit prefix. Store searches return
    /// the first match in enumeration order, or null when nothing matches.
    /// </summary>
    public class CertificateHelper
    {
        //===========================================================================================
        public static X509Certificate2
            DohvatiCertifikat(string certificateSubject)
        {
            // An empty subject returns null without opening any store; a null subject throws on
            // Length.
            if (certificateSubject.Length == 0)
                return null;

            // Searches the current user's personal (My) store.
            return DohvatiCertifikat(
                certificateSubject
                , StoreLocation.CurrentUser
                , StoreName.My);
        }

        //===========================================================================================
        public static X509Certificate2
            DohvatiCertifikat(
                string certificateSubject
                , StoreLocation storeLocation
                , StoreName storeName)
        {
            if (certificateSubject.Length == 0)
                return null;

            X509Certificate2 certifikat = null;

            X509Store store = new X509Store(storeName, storeLocation);
            // OpenExistingOnly makes Open throw instead of creating the store when it does not
            // exist.
            store.Open(OpenFlags.OpenExistingOnly);

            X509Certificate2Enumerator enumerator = store.Certificates.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // A match must start with "CN=" plus the given name and must contain "HR" followed
                // by AppSettings.oib after the first character. AppSettings.oib therefore needs to
                // be set before this call.
                X509Certificate2 certTmp = enumerator.Current;
                // Uvjet za fiskalni cert
                if (certTmp.Subject.StartsWith(String.Format("CN={0}", certificateSubject)) && certTmp.Subject.Trim().LastIndexOf("HR"+AppSettings.oib) > 0)
                {
                    certifikat = certTmp;
                    break;
                }
            }
            // null when no certificate met both conditions.
            return certifikat;

        }
        //===========================================================================================
        public static X509Certificate2
            DohvatiCertifikat(
                string certifikatDatoteka
                , string zaporka)
        {
            // An empty path or a path to a missing file returns null. An existing file that cannot
            // be opened with the given password throws to the caller.
            if (certifikatDatoteka.Length == 0)
                return null;

            X509Certificate2 certifikat = null;

            if (new System.IO.FileInfo(certifikatDatoteka).Exists)
            {

                // provjera da li se može otvoriti certifikat
                try
                {
                    certifikat = new X509Certificate2(certifikatDatoteka, zaporka);
                }
                catch (Exception)
                {
                    // Rethrown unchanged, so the caller sees the original exception and stack
                    // trace.
                    throw;
                }
            }
            return certifikat;

        }
        //===========================================================================================
        public static X509Certificate2
            DohvatiRootCertifikat(
                string certificateSubject
                , StoreLocation storeLocation
                , StoreName storeName)
        {
            X509Certificate2 certifikat = null;

            X509Store store = new X509Store(storeName, storeLocation);
            store.Open(OpenFlags.OpenExistingOnly);

            X509Certificate2Enumerator enumerator = store.Certificates.GetEnumerator();
            while (enumerator.MoveNext())
            {
                X509Certificate2 certTmp = enumerator.Current;
                // Only the start of the subject is checked, so its first component must be
                // OU=<subject>. This overload has no empty-string check and no OIB condition.
                if (certTmp.Subject.StartsWith(String.Format("OU={0}", certificateSubject)))
                {
                    certifikat = certTmp;
                    break;
                }
            }
            return certifikat;
        }
        //===========================================================================================
    }
}
