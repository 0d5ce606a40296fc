/*
 * Starts the WinForms application, decrypts and parses a license file, and opens the summary
 * window only if the license parses and is inside its validity period. Otherwise it opens the
 * no-license window. DecryptTextFromFile turns the file into one line of XML, License parses it,
 * and a failure at any step leaves the license invalid. The /autostart argument is passed on only
 * along the licensed path.
 */
using StreamGuard1.constants;
using StreamGuard1.forms;
using StreamGuard1.model;
using StreamGuard1.service;
using StreamGuard1;
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;

namespace StreamGuard1
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Only Major, Minor and Revision are logged, so the Build number is skipped: a runtime
            // reporting 4.0.30319.42000 is logged as 4.0.42000.
            Version v = Environment.Version;
            LogService.logInfo("Starting the application with .net framework version: " + v.Major + "." + v.Minor + "." + v.Revision);

            string key = "LICENSEKEYPLACEHOLDERBASE64VALUE";
            string iv = "IVPLACEHOLD=";

            // This instance only carries the decoded key and IV bytes into DecryptTextFromFile,
            // which builds its own decryptor from them; TripleDES takes a 16- or 24-byte key and
            // an 8-byte IV.
            TripleDES tripleDes = TripleDES.Create();
            tripleDes.Key = Convert.FromBase64String(key);
            tripleDes.IV = Convert.FromBase64String(iv);

            string xmlLicense = "";
            bool isValid = false;
            License license = null;
            // Any exception thrown while decrypting, parsing or reading the license fields lands
            // in the catch and leads to the no-license window.
            try
            {
                xmlLicense = DecryptTextFromFile(Constants.LICENSE_FILENAME, tripleDes.Key, tripleDes.IV);
                license = new License(xmlLicense);
                isValid = license.isValid();
            }
            catch (Exception)
            {
                isValid = false;
            }


            if (isValid==true)
            {
                FormSummary summaryForm = new FormSummary();
                summaryForm.StartPosition = FormStartPosition.CenterScreen;
                summaryForm.License = license;
                summaryForm.AutoStart = isAutoStart(args);

                Application.Run(summaryForm);
            }
            else
            {
                FormNoLicense noLicenseForm = new FormNoLicense();
                noLicenseForm.StartPosition = FormStartPosition.CenterScreen;
                Application.Run(noLicenseForm);
            }
        }

        /// <summary>
        /// Returns true when any argument equals "/autostart" exactly. The match is case-sensitive,
        /// so "/AutoStart" gives false, and a null or empty array also gives false.
        /// </summary>
        private static bool isAutoStart(String[] args)
        {
            bool autoStart = false;
            
            if (args != null && args.Length > 0)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    String arg = args[i];
                    if (arg.Equals("/autostart"))
                    {
                        autoStart = true;
                    }
                }
            }

            return autoStart;
        }


        /// <summary>
        /// Returns only the first line of the decrypted text, or null when the plaintext is empty.
        /// A CryptographicException, which a wrong key or damaged file typically raises, becomes
        /// null, and so does an UnauthorizedAccessException. Other errors, such as a missing file,
        /// propagate to the catch in Main.
        /// </summary>
        public static string DecryptTextFromFile(string FileName, byte[] Key, byte[] IV)
        {
            try
            {
                // Open the file.
                FileStream fileStream = File.Open(FileName, FileMode.Open);
                // Create a TripleDES object.
                TripleDES tripleDESalg = TripleDES.Create();

                // Create a CryptoStream using the FileStream and the passed key and initialization vector (IV).
                CryptoStream cryptoStream = new CryptoStream(fileStream, 
                    tripleDESalg.CreateDecryptor(Key,IV),             
                    CryptoStreamMode.Read);

                // Create a StreamReader using the CryptoStream.
                StreamReader srDecrypted = new StreamReader(cryptoStream);

                // Read the data out of the crypto stream.
                string val = srDecrypted.ReadLine();

                // Close the StreamReader.
                srDecrypted.Close();
                // Close the CryptoStream.
                cryptoStream.Close();
                // Close the FileStream.
                fileStream.Close();

                return val;
            }
            catch (CryptographicException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
        }
    }
}
