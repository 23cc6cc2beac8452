using System;
using System.Collections.Generic;

using Windows.Security.Credentials;

namespace FenbeVo
{
    /// <summary>
    /// Stores one access key under a fixed PasswordVault resource; setting a key removes any older
    /// ones first, so the vault holds at most one entry.
    /// </summary>
    class CredentialManager
    {
        private const string resource = "IXTALOR_credentials";
        static bool credentialSet = false;
        private static void setCredentialSet()
        {
            credentialSet = true;
        }

        public void SetCredential(string userName, string accessToken)
        {
            var passwordVault = new PasswordVault();
            
            DeleteIXTALORCredential();

            var credential = new PasswordCredential(resource, userName, accessToken);
            passwordVault.Add(credential);
            // A key stored in this process is not cleared by the first read.
            setCredentialSet();
        }

        public string GetCredential()
        {
            var passwordVault = new PasswordVault();

            // On the first read in this process, unless a key was stored in it already, every stored
            // key is deleted, so a key saved in an earlier session is never returned and the user
            // must enter it again.
            if (!credentialSet)
            {
                DeleteIXTALORCredential();
                setCredentialSet();
            }

            try
            {
                var credential = passwordVault.FindAllByResource(resource);
                credential[0].RetrievePassword();
                return credential[0].Password;
            }
            catch
            {
                // Any failure, including an empty vault, since FindAllByResource throws when
                // nothing matches, is reported as the same "Key Not Found" exception.
                throw new Exception("Key Not Found");
            }
        }

        /// <summary>
        /// Errors are swallowed so that deleting when no credential exists does nothing.
        /// </summary>
        public static void DeleteIXTALORCredential()
        {
            var passwordVault = new PasswordVault();
            try
            {
                var credential = passwordVault.FindAllByResource(resource);
                foreach (var item in credential)
                    passwordVault.Remove(item);
            }
            catch { }
        }
    }
}
