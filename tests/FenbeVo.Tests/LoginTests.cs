/*
 * Checks logging in and out through the toolbar buttons and the three-step key lookup in
 * Utilities.ReturnAccessToken: a token request, a listing of the account's keys and, when the list
 * is empty, a request that makes a key. Replies scripts each step's answer, and the recorded
 * requests show which steps ran and in what order.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using ESRI.ArcGIS.Carto;
using FenbeVo.GUI.Buttons;
using Xunit;

namespace FenbeVo.Tests
{
    public class LoginTests
    {
        [Fact]
        public void LoginWithKeptKeyTurnsButtonsOnAndLogoutRemovesImageryAndForgetsKey()
        {
            Host.Reset();
            CredentialManager credentials = new CredentialManager();
            try { credentials.GetCredential(); } catch (Exception) { } // the process's first read clears older keys
            credentials.SetCredential("demo", "kept-key");
            LoginLogout login = new LoginLogout();
            FilterImagery filter = new FilterImagery();

            // With a key kept in the vault, the click logs in with that key, as the token checked
            // below shows.
            login.Click();
            // Captions and enabled states are read only on Update, so each button is updated after
            // every click.
            login.Update();
            filter.Update();
            Assert.True(Ixtalor.LoggedIn);
            Assert.Equal("kept-key", AddinEnv.ApiStreamToken);
            Assert.Equal("Log out of IXTALOR", login.Caption);
            Assert.True(filter.Enabled);

            new WMTSLayer().Click();
            // Logging out must remove the add-in's own layers, the one the WMTS button added and
            // the "Dorlavan Imagery" group, yet leave a user's group such as "My layers".
            Host.Map.InsertLayer(new GroupLayerClass { Name = "Dorlavan Imagery" }, true, 0);
            Host.Map.InsertLayer(new GroupLayerClass { Name = "My layers" }, true, 0);
            login.Click();
            login.Update();
            filter.Update();
            Assert.False(Ixtalor.LoggedIn);
            Assert.Null(AddinEnv.ApiStreamToken);
            Assert.Equal(new[] { "My layers" }, Host.Map.Layer.Select(l => l.Name));
            // Logging out also deletes the kept key, so the next read throws.
            Assert.Equal("Key Not Found", Assert.Throws<Exception>(() => credentials.GetCredential()).Message);
            Assert.Equal("Log in to IXTALOR", login.Caption);
            Assert.False(filter.Enabled);
        }

        [Fact]
        public void ReturnAccessTokenMakesAKeyWhenTheAccountHasNoneAndTakesTheFirstOtherwise()
        {
            // The lambda captures this variable, so the POST that makes a key changes what each
            // later GET lists.
            string keys = "[]";
            Replies replies = Replies.Use(request =>
            {
                if (request.RequestUri.AbsolutePath.EndsWith("/openid-connect/token"))
                {
                    return Replies.Json("{\"access_token\": \"jwt-1\"}");
                }
                // Each key request must carry the access token from the token reply as a bearer
                // token.
                Assert.Equal("Bearer jwt-1", request.Headers.GetValues("Authorization").Single());
                if (request.Method == HttpMethod.Post)
                {
                    keys = "[{\"api_key\": \"made\"}, {\"api_key\": \"other\"}]";
                    return Replies.Json("{\"api_key\": \"made\"}");
                }
                return Replies.Json(keys);
            });

            Assert.Equal("made", Utilities.ReturnAccessToken("demo", "secret"));
            Assert.Equal("made", Utilities.ReturnAccessToken("demo", "secret"));

            // The first call sees an empty list and makes a key: POST token, GET list, POST key.
            // The second finds "made" first in the list and stops after POST token, GET list, for
            // five requests.
            Assert.Equal(new[] { "POST", "GET", "POST", "POST", "GET" }, replies.Requests.Select(r => r.Method.Method));
            Assert.All(replies.Requests, r => Assert.StartsWith(Ixtalor.AccountURL + "/", r.RequestUri.ToString()));
        }

        [Fact]
        public void ReturnAccessTokenGivesAnEmptyKeyWhenAnyStepIsRefused()
        {
            // Each row gives the request to refuse, as method and path, and the start of the
            // message that must then be shown.
            var refusals = new[]
            {
                new[] { "POST /auth/realms/mds/protocol/openid-connect/token", "API Login Failed: Please fix username and/or password" },
                new[] { "GET /api-key/api/v2/api-key", "API Login Failed: JWT expired." },
                new[] { "POST /api-key/api/v2/api-key", "API Login Failed: Could not create API Token." },
            };
            foreach (string[] refusal in refusals)
            {
                // Only the named step gets a 401; any other GET lists no keys, so the flow goes on
                // to make one, and any other POST gets a body holding an access token.
                Replies replies = Replies.Use(request => request.Method + " " + request.RequestUri.AbsolutePath == refusal[0]
                    ? Replies.Json("{\"error\": \"refused\"}", HttpStatusCode.Unauthorized)
                    : Replies.Json(request.Method == HttpMethod.Get ? "[]" : "{\"access_token\": \"jwt-1\"}"));
                string key = null;

                // Message boxes are closed as they appear and their texts collected, so exactly
                // one must be shown per refusal.
                var shown = MessageBoxes.Close(() => key = Utilities.ReturnAccessToken("demo", "secret"));

                Assert.Equal("", key);
                Assert.StartsWith(refusal[1], shown.Single());
                HttpRequestMessage last = replies.Requests.Last();
                // The refused request is the last one sent, so no step runs after a refusal.
                Assert.Equal(refusal[0], last.Method + " " + last.RequestUri.AbsolutePath);
            }
        }
    }
}
