/*
 * Looks up a single feature on the streaming WFS endpoint, by catalog id (legacyIdentifier) or by
 * feature id. It uses the token captured at construction and the shared AddinEnv.httpClient. Each
 * call blocks until the response arrives and returns null on a non-success status. Otherwise it
 * returns the first feature of the JSON response as a dynamic token.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;

namespace FenbeVo
{
    class WFSGetFeature
    {
        private string token;

        public WFSGetFeature()
        {
            // The token is read once, so a later change to AddinEnv.ApiStreamToken is not seen by
            // an existing instance.
            token = AddinEnv.ApiStreamToken;
        }

        public dynamic GetFeatureByCatId(string catId)
        {
            // A null id becomes an empty string. Single quotes are doubled so they stay inside the
            // CQL string literal, e.g. O'Neil becomes O''Neil, and the result is then URL-escaped.
            string safeCatId = Uri.EscapeDataString((catId ?? "").Replace("'", "''"));
            string url = $"{Ixtalor.BaseURL}/streaming/v1/ogc/wfs?service=WFS&request=GetFeature&version=2.0.0&typename=Dorlavan:FinishedFeature&outputFormat=application/json&json&dorlavan_api_key={token}&cql_filter=legacyIdentifier='{safeCatId}'";
            var request = new HttpRequestMessage(HttpMethod.Get, url);

            // GetAwaiter().GetResult() blocks the calling thread, and a transport failure from
            // SendAsync is not caught here, so it reaches the caller.
            var response = AddinEnv.httpClient.SendAsync(request).GetAwaiter().GetResult();

            try
            {
                response.EnsureSuccessStatusCode();
            }
            catch (Exception)
            {
                return null;
            }

            var responseBody = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            dynamic jsonResponse = JsonConvert.DeserializeObject(responseBody);
            dynamic feature = jsonResponse.SelectToken("features[0]");
            if (feature == null)
            {
                return null;
            }
            return feature;
        }

        public dynamic GetFeatureByFeatureId(string featureId)
        {
            string safeFeatureId = Uri.EscapeDataString((featureId ?? "").Replace("'", "''"));
            var request = new HttpRequestMessage(HttpMethod.Get, $"{Ixtalor.BaseURL}/streaming/v1/ogc/wfs?service=WFS&request=GetFeature&version=2.0.0&typename=Dorlavan:FinishedFeature&outputFormat=application/json&json&dorlavan_api_key={token}&cql_filter=featureId='{safeFeatureId}'");

            // As in the catalog id lookup, any non-success status yields null.
            var response = AddinEnv.httpClient.SendAsync(request).GetAwaiter().GetResult();

            try
            {
                response.EnsureSuccessStatusCode();
            }
            catch (Exception)
            {
                return null;
            }

            var responseBody = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            dynamic jsonResponse = JsonConvert.DeserializeObject(responseBody);
            dynamic feature = jsonResponse.SelectToken("features[0]");
            return feature;
        }
    }
}
