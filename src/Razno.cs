/*
 * Helpers that format dates, read the OIB from a certificate subject, and sign or encrypt strings
 * with the certificate named by AppSettings.PrivateCertName. Signing and encrypting both end in a
 * lowercase hex MD5 string. Certificate lookups go through CertificateHelper.DohvatiCertifikat, so
 * AppSettings.oib also affects which certificate is found. The signing path returns "" on any
 * failure, while the encrypting path shows errors in a message box and still returns a hash.
 */
using System;
using System.Windows.Forms;

using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace VelleMex
{
    public static class Razno
    {

        //===========================================================================================
        /// <summary>
        /// Formatiranje datuma i vremena za FiskalizacijuZ
        /// </summary>
        /// <param name="dtv">Datum</param>
        /// <returns></returns>
        public static string FormatirajDatumVrijeme(DateTime dtv)
        {
			// Gives day.month.yearThour:minute:second with two-digit fields and a four-digit year;
			// 9:07:04 on day 5 of month 3 gives "05.03.", then the year, then "T09:07:04". The
			// alignment widths never add spaces, because D2 and D4 already pad each part to that
			// width.
			return string.Format("{0,2}.{1,2}.{2,4}T{3,2}:{4,2}:{5,2}"
					, dtv.Day.ToString("D2")
					, dtv.Month.ToString("D2")
					, dtv.Year.ToString("D4")
					, dtv.Hour.ToString("D2")
					, dtv.Minute.ToString("D2")
					, dtv.Second.ToString("D2")
					);
					
        }
        //===========================================================================================
        public static string FormatirajDatum(DateTime dtv)
        {
			// Same day.month.year layout as above, without the time part.
			return string.Format("{0,2}.{1,2}.{2,4}"
					, dtv.Day.ToString("D2")
					, dtv.Month.ToString("D2")
					, dtv.Year.ToString("D4")
					);
					
        }
        //===========================================================================================
        /// <summary>
        /// Dohvat trenutnog datuma i vremena u formatiranom izgledu za FiskalizacijuZ
        /// </summary>
        /// <returns>Trenutni datum i vrijeme</returns>
        public static string DohvatiFormatiranoTrenutnoDatumVrijeme()
        {
            return FormatirajDatumVrijeme(DateTime.Now);
        }
        //===========================================================================================
        /// <summary>
        /// Vraća OIB iz certifikata sa privatim ključem
        /// </summary>
        /// <returns>OIB iz certifikata sa privatim ključem</returns>
        public static string DohvatiOibIzCertifikata(string certificateSubject)
        {
            // An empty subject, or no matching certificate in the store, gives "".
            if (certificateSubject.Length == 0)
                return "";

            string OIB = "";

            X509Certificate2 certifikat = CertificateHelper.DohvatiCertifikat(certificateSubject);
            if (certifikat != null)
            {
                string subject = certifikat.Subject.Trim();
                // The subject must contain "C=HR". Without it pos_1 is -1 and the Substring below
                // throws.
                int pos_1 = subject.LastIndexOf("C=HR");
                // Keeps the text before the last "C=HR", dropping the subject's first character.
                string temp = subject.Substring(1, pos_1 - 1);
                pos_1 = temp.LastIndexOf("HR");
                // Takes the 11 characters after the last "HR" in that text. If fewer than 11
                // characters follow, Substring throws rather than reaching the length check.
                OIB = temp.Substring(pos_1 + 2, 11);
                if (OIB.Length != 11) OIB = "";
            }
            return OIB;
        }
        //===========================================================================================
        public static string ZastitniKodIzracun(string certificateSubject, string sZaPotpis)
        {

            string base64EncodeString = "";

            byte[] encryptedBytes = null;

            // The certificate is looked up by AppSettings.PrivateCertName.
            X509Certificate2 certifikat = CertificateHelper.DohvatiCertifikat(AppSettings.PrivateCertName);
            if (certifikat != null && certifikat.HasPrivateKey) {
                try
                {
                    // The cast requires a CryptoAPI RSA key. Any other key type throws
                    // InvalidCastException, which the general catch below turns into "".
                    RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)certifikat.PrivateKey;

                    // ASCII encoding replaces every non-ASCII character with '?' before signing,
                    // so such text is signed differently from its UTF-8 form.
                    byte[] str = System.Text.Encoding.ASCII.GetBytes(sZaPotpis); // Getting ACII Values from string 

                    // Produces a PKCS#1 v1.5 RSA signature over the SHA-1 hash of the bytes.
                    encryptedBytes = rsa.SignData(str, new SHA1CryptoServiceProvider());  // Create digital signature field.

                    // Despite the variable name, the result is the MD5 of the signature as 32
                    // lowercase hex characters, not Base64.
                    base64EncodeString = GetMd5Hash(MD5.Create(), encryptedBytes);        // Convert digital signature from byte array to string
                }
                catch (CryptographicException)
                {
                    return "";
                }
                catch (Exception)
                {
                    return "";
                }

            }
            else
            {
                // A missing certificate, or one without a private key, gives "".
                return "";
            }

            return base64EncodeString;
        }
        //===========================================================================================
        public static string EncryptString(string certificateSubject, string sZaPotpis)
        {

            string base64EncodeString = "";

            X509Certificate2 certifikat = CertificateHelper.DohvatiCertifikat(AppSettings.PrivateCertName);
            if (certifikat != null && certifikat.HasPrivateKey)
            {
                try
                {

                    // true selects OAEP padding, which is randomized, so the same input encrypts
                    // to different Base64 text on every call. On failure a message box shows the
                    // error and the string stays empty.
                    base64EncodeString = Convert.ToBase64String(((RSACryptoServiceProvider)certifikat
                            .PrivateKey).Encrypt(UTF8Encoding.UTF8.GetBytes(sZaPotpis), true));
                }
                catch (CryptographicException e)
                {
                    MessageBox.Show(e.Message
                        , e.GetType().ToString()
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Error);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message
                        , ex.GetType().ToString()
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Error);
                }

            }

            // Hashes the Base64 ciphertext, so the returned value changes on each call for the
            // same input. After a failure it is the hash of the empty string.
            string zkmd5 = GetMD5Hash(base64EncodeString);

            // Decrypts the ciphertext again with the same certificate, showing any error in a
            // message box.
            DecryptString(certifikat, base64EncodeString);


            return zkmd5;
        }
        //===========================================================================================
        private static string DecryptString(X509Certificate2 cert, string encrypted)
        {
            string decryptedString = "";

            try
            {
                // Decryption needs the private key and the same OAEP setting that EncryptString
                // used.
                byte[] decryptBytes = ((RSACryptoServiceProvider)cert.PrivateKey).Decrypt
                                                    (Convert.FromBase64String(encrypted), true);
                decryptedString = UTF8Encoding.UTF8.GetString(decryptBytes);
            }
            catch (CryptographicException e)
            {
                MessageBox.Show(e.Message
                        , e.GetType().ToString()
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message
                        , ex.GetType().ToString()
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Error);
            }


            // Stays "" when decryption fails.
            return decryptedString;
        }
        //===========================================================================================
        public static string GetMD5Hash(string input)
        {
            // Hashes the ASCII bytes of the input; the 16 MD5 bytes become 32 hex characters.
            MD5 md5Hash = MD5.Create();

            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hash.ComputeHash(System.Text.Encoding.ASCII.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // "x2" writes each byte as two lowercase hex digits: 10 becomes "0a", 255 becomes
                // "ff".
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }
        //===========================================================================================
        private static string GetMd5Hash(MD5 md5Hash, byte[] input)
        {
            // Compute the hash of the input bytes.
            byte[] data = md5Hash.ComputeHash(input);

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // Same formatting as GetMD5Hash, but over raw bytes and with an MD5 instance
                // supplied by the caller.
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }
        //===========================================================================================

    }

}
