/*
 * Checks process-wide state that the add-in keeps: which startup object holds the host application
 * and its hook, the About form's text, and how the credential manager treats keys in the vault on
 * its first read and after it. The vault and the manager's flag are static, so a key set here
 * outlives the test.
 */
using System;
using System.Reflection;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Editor;
using FenbeVo.Internal;
using Windows.Security.Credentials;
using Xunit;

namespace FenbeVo.Tests
{
    public class AddInTests
    {
        [Fact]
        public void TheFirstStartupObjectBecomesTheHostAndShutdownClearsIt()
        {
            // Touching Host runs its static constructor, which loads one startup object; Unload
            // then clears the hook, so the next Load starts from no host.
            Host.Reset(); // the host has loaded the add-in
            AddInStartupObject.GetThis().Unload();
            Assert.Null(AddInStartupObject.GetHook<IMxApplication>());

            AddInStartupObject first = new AddInStartupObject();
            // Only the first object to load takes the host: the second Load gives false and leaves
            // the first as the instance GetThis returns.
            Assert.True(first.Load(Host.App));
            Assert.False(new AddInStartupObject().Load(Host.App));
            Assert.Same(first, AddInStartupObject.GetThis());
            Assert.Same(Host.App, AddInStartupObject.GetHook<IMxApplication>());
            Assert.Null(AddInStartupObject.GetHook<IEditor>());
        }

        [Fact]
        public void AboutShowsTheAddInsNameAndVersion()
        {
            using (AboutFrm about = new AboutFrm())
            {
                Assert.StartsWith("IXTALOR_ArcMap\nVersion 1.6.1\nDorlavan", about.detailsLabel.Text);
            }
        }

        [Fact]
        public void CredentialManagerForgetsOlderKeysOnItsFirstReadThenKeepsOneKey()
        {
            // The private static flag is set back to false so that the next read acts as the
            // process's first one, which clears keys stored before it.
            FieldInfo credentialSet = typeof(CredentialManager).GetField("credentialSet", BindingFlags.NonPublic | BindingFlags.Static);
            credentialSet.SetValue(null, false);
            new PasswordVault().Add(new PasswordCredential("IXTALOR_credentials", "earlier", "old-key"));
            CredentialManager credentials = new CredentialManager();

            // The first read drops the key stored under the user "earlier", so nothing is left and
            // it throws.
            Assert.Equal("Key Not Found", Assert.Throws<Exception>(() => credentials.GetCredential()).Message);
            credentials.SetCredential("demo", "key-1");
            Assert.Equal("key-1", credentials.GetCredential());
            credentials.SetCredential("other", "key-2");
            Assert.Equal("key-2", credentials.GetCredential());
            // The vault replaces only entries with the same resource and user name, so one entry
            // after keys for "demo" and "other" shows that setting a key removes the other users'
            // keys.
            Assert.Single(new PasswordVault().FindAllByResource("IXTALOR_credentials"));

            credentialSet.SetValue(null, false); // a key stored before the process's first read stays
            credentials.SetCredential("demo", "key-3");
            Assert.Equal("key-3", credentials.GetCredential());
        }
    }
}
