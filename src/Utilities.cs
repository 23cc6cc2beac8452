/*
 * Signs a user in against an account server to get an API key, and gives a map's visible extent in
 * a fixed spatial reference. ReturnAccessToken posts the credentials as a password grant to get a
 * JWT. It then sends the JWT's access token as a bearer header to list the account's API keys, and
 * creates a key when the list is empty. A failed status on any of these requests shows a message
 * box and returns the empty string. GetMapGeoEnvelope copies the display's fitted bounds and
 * projects the copy into the reference that CreateSpatialReferenceBySRID builds from
 * AddinEnv.DEFAULT_SRID.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Windows.Forms;

namespace FenbeVo
{
    public class Utilities
    {
        public static string ReturnAccessToken(string username, string password)
        {
            string tokenURL = Ixtalor.AccountURL + "/auth/realms/mds/protocol/openid-connect/token";
            string token = "";
            string apiKey = "";
            var values = new KeyValuePair<string, string>[]
            {
         new KeyValuePair<string, string>( "username", username),
         new KeyValuePair<string, string>( "password", password),
         new KeyValuePair<string, string>( "client_id","ixtalor"),
         new KeyValuePair<string, string>( "grant_type","password"),
         new KeyValuePair<string, string>( "scope","openid")
            };
            // These ServicePointManager settings are static, so TLS 1.2 and Expect100Continue
            // apply to later connections in the process, not only to this sign-in.
            System.Net.ServicePointManager.Expect100Continue = true;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            //client request the JWT with these settings
            try
            {
                // GetAwaiter().GetResult() blocks the calling thread until the server answers, so
                // the whole method runs synchronously.
                var response = AddinEnv.httpClient.PostAsync(tokenURL, new FormUrlEncodedContent(values)).GetAwaiter().GetResult();
                response.EnsureSuccessStatusCode();
                token = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();

            }
            catch (Exception)
            {
                // A refused login returns the empty key, which leaves the user logged out.
                System.Windows.Forms.MessageBox.Show("API Login Failed: Please fix username and/or password");
                return apiKey;
            }


            // The token endpoint replies with JSON, and only its access_token is used below.
            AuthToken jwt = JsonConvert.DeserializeObject<AuthToken>(token);

            //Get the JWT for the response body and create the request to query the api_keys for this account
            string jwttoken = jwt.access_token;
            var request = new HttpRequestMessage(HttpMethod.Get, Ixtalor.AccountURL + "/api-key/api/v2/api-key");

            //Construct the bearer token
            string authzHeaderValue = "Bearer " + jwttoken;
            // The same header value is reused when a new key has to be created.
            request.Headers.Add("Authorization", authzHeaderValue);

            //Send the request and confirm its successfully made
            var response1 = AddinEnv.httpClient.SendAsync(request).GetAwaiter().GetResult();
            // A failed status shows a message and returns the empty key.
            try
            {
                response1.EnsureSuccessStatusCode();

            }
            catch (System.Exception e)
            {
                string mesg = "API Login Failed: JWT expired. Error: \n" + e.Message;
                System.Windows.Forms.MessageBox.Show(mesg);
                return apiKey;
            }

            //if API Token exists, read the first one, else create a new one
            var response2 = response1.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            // A body shorter than 3 characters is taken as "no keys"; for example, an empty JSON
            // array "[]" has length 2 and leads to creating a key.
            if (response2.Length < 3)
            {
                // A POST to the same endpoint that lists keys creates one, and its reply is a
                // single object, so api_key is read directly rather than by index.
                var request1 = new HttpRequestMessage(HttpMethod.Post, Ixtalor.AccountURL + "/api-key/api/v2/api-key");
                request1.Headers.Add("Authorization", authzHeaderValue);
                var response3 = AddinEnv.httpClient.SendAsync(request1).GetAwaiter().GetResult();
                try
                {
                    response3.EnsureSuccessStatusCode();

                }
                catch (System.Exception e)
                {
                    string mesg = "API Login Failed: Could not create API Token. Error: \n" + e.Message;
                    System.Windows.Forms.MessageBox.Show(mesg, "API Token failure");
                    return apiKey;
                }

                var responseString = response3.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                var apiKeyReply = JsonConvert.DeserializeObject<dynamic>(responseString);
                apiKey = (string)apiKeyReply["api_key"];

            }
            else
            {
                var apiKeyReply = JsonConvert.DeserializeObject<dynamic>(response2);
                // When keys exist the body is an array, and only the first entry's api_key is
                // returned.
                apiKey = (string)apiKeyReply[0]["api_key"];

            }
            return apiKey;

        }

        public static IEnvelope GetMapGeoEnvelope(IMap map)
        {
            // The cast requires the map object to also implement IActiveView.
            IActiveView activeView = (IActiveView)map;
            var activeScreenDisplay = activeView.ScreenDisplay;
            var displayTransform = activeScreenDisplay.DisplayTransformation;
            var mapExtent = displayTransform.FittedBounds;
            IEnvelope mapExtentGeo
            = (IEnvelope)((ESRI.ArcGIS.esriSystem.IClone)mapExtent).Clone();
            mapExtentGeo.Project(Utilities.CreateSpatialReferenceBySRID(AddinEnv.DEFAULT_SRID));
            return mapExtentGeo;

        }

        public static ISpatialReference CreateSpatialReferenceBySRID(int epsgCode)
        {
            //address the dependency on stdole, https://developers.arcgis.com/net/summaries/class-esri-arcgis-geometry-spatialreferenceenvironment.htm
            Type srEnvType = System.Type.GetTypeFromProgID("esriGeometry.SpatialReferenceEnvironment");
            // The factory is created through its COM ProgID and then used through
            // ISpatialReferenceFactory2.
            ISpatialReferenceFactory2 spatialReferenceFactory = Activator.CreateInstance(srEnvType) as ISpatialReferenceFactory2;
            // The EPSG code selects a predefined geographic or projected reference.
            return spatialReferenceFactory.CreateSpatialReference(epsgCode);

        }




    }
}
