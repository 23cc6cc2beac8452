// Stand-in for Windows' credential vault (Windows.Security.Credentials), kept in this process's
// memory: a credential found in the vault shows its password only after RetrievePassword.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Windows.Security.Credentials
{
    public sealed class PasswordCredential
    {
        private readonly string secret;

        public PasswordCredential(string resource, string userName, string password)
        {
            Resource = resource;
            UserName = userName;
            Password = secret = password;
        }

        public string Resource { get; }
        public string UserName { get; }
        public string Password { get; private set; }

        public void RetrievePassword() => Password = secret;

        internal PasswordCredential Found() => new PasswordCredential(Resource, UserName, secret) { Password = "" };
    }

    public sealed class PasswordVault
    {
        private static readonly List<PasswordCredential> stored = new List<PasswordCredential>();

        public void Add(PasswordCredential credential)
        {
            Remove(credential);
            stored.Add(credential);
        }

        public void Remove(PasswordCredential credential)
        {
            stored.RemoveAll(c => c.Resource == credential.Resource && c.UserName == credential.UserName);
        }

        /// <summary>Throws, as the vault does, when no credential is kept for the resource.</summary>
        public IReadOnlyList<PasswordCredential> FindAllByResource(string resource)
        {
            List<PasswordCredential> found = stored.Where(c => c.Resource == resource).Select(c => c.Found()).ToList();
            if (found.Count == 0)
            {
                throw new COMException("Element not found.", unchecked((int)0x80070490));
            }
            return found;
        }
    }
}
