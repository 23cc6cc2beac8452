/*
 * Builds a labelled list of image metadata for a layer. It takes a catalog id from the layer name
 * and fetches the matching feature through WFSGetFeature.GetFeatureByCatId. The feature's
 * properties object becomes a string dictionary, gains a derived age and a UTC acquisition time,
 * and is mapped to display labels by convertDictionary. Null comes back when the name is null or
 * no feature is found.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace FenbeVo
{
    class ImageProperties
    {
        public static List<KeyValuePair<string, string>> GetImageProperties(string layerName)
        {
            if (layerName == null)
            {
                return null;
            }

            string catId;
            // Counts hyphens. With exactly two, the third segment is the id; with more, everything
            // after the second hyphen is kept, so an id that itself contains hyphens survives.
            int hyphenCount = layerName.Count(c => c == '-');
            if (hyphenCount == 2)
            {
                catId = layerName.Split('-')[2];
            }
            else
            {
                // With fewer than two hyphens, the second IndexOf returns -1 and Substring(0)
                // keeps the whole name; for example, "abc" and "ab-cd" are both used unchanged as
                // the id.
                int firstIndex = layerName.IndexOf('-');
                int secondIndex = layerName.IndexOf('-', firstIndex + 1);
                catId = layerName.Substring(secondIndex + 1);
            }

            if (catId != null)
            {
                JObject properties = null;
                WFSGetFeature wfsCall = new WFSGetFeature();
                properties = wfsCall.GetFeatureByCatId(catId);
                if (properties != null)
                {
                    Dictionary<string, string> finalProps = new Dictionary<string, string>();
                    // The properties object is written back to JSON text and read again as a flat
                    // string-to-string dictionary, the shape convertDictionary expects.
                    string propString = properties.SelectToken("properties").ToString();
                    finalProps = JsonConvert.DeserializeObject<Dictionary<string, string>>(propString);
                    try
                    {
                        // A missing or unparsable acquisitionDate lands in the catch below, so age
                        // and acquisitionDate_time are not added and their labels later show empty
                        // strings.
                        DateTime date = DateTime.Parse(finalProps["acquisitionDate"]);
                        // Whole calendar days between the acquisition date and today's local date;
                        // an image taken the day before yesterday gives "2".
                        int days = (DateTime.Now.Date - date.Date).Days;
                        // A date with a zone marker parses to local time; the time is shown in UTC.
                        DateTime dateUtc = DateTime.Parse(finalProps["acquisitionDate"], null, DateTimeStyles.AdjustToUniversal);
                        // Removing the sub-second ticks (TicksPerSecond is 10,000,000) turns
                        // 12:30:45.678 into 12:30:45, so TimeOfDay prints without a fraction.
                        DateTime dateZ = dateUtc.AddTicks(-(dateUtc.Ticks % TimeSpan.TicksPerSecond));
                        finalProps.Add("age", days.ToString());
                        finalProps.Add("acquisitionDate_time", dateZ.TimeOfDay.ToString());
                    }
                    catch
                    {
                        // If we're unable to process the acquisiton date, then continue on
                    }

                    return convertDictionary(finalProps);
                }
            }

            return null;
        }

        /// <summary>
        /// Each label in propMappingDict names the raw key it reads from. Every label yields
        /// exactly one row, so the result has the same rows whatever the input holds.
        /// </summary>
        private static List<KeyValuePair<string, string>> convertDictionary(Dictionary<string, string> rawProps)
        {
            Dictionary<string, string> propMappingDict = new Dictionary<string, string>()
            {
                { "Image ID", "featureId" },
                { "Acquisition Date", "acquisitionDate" },
                { "Age Days", "age" },
                { "Acquisition Time UTC", "acquisitionDate_time" },
                { "Image Ingest Date", "createdDate" },
                { "Cloud Cover", "cloudCover" },
                { "Sensor", "source" },
                { "Off Nadir Angle", "offNadirAngle" },
                { "NIIRS", "niirs" },
                { "Ground Sample Distance", "groundSampleDistance" },
                { "Sun Elevation", "sunElevation" },
                { "Sun Azimuth", "sunAzimuth" },
                { "Product Type", "productType" },
                { "Production Level", "spatialAccuracy" },
                { "Data Layer", "dataLayer" },
                { "CRS", "crs" },
                { "Per Pixel X", "resolutionX" },
                { "Per Pixel Y", "resolutionY" },
                { "Archive Catalog ID", "legacyIdentifier" },
                { "Legacy Description", "legacyDescription" },
                { "Is Private", "isPrivate" }
            };
            List<KeyValuePair<string, string>> filteredProperties = new List<KeyValuePair<string, string>>();

            string spatialAccuracy;
            rawProps.TryGetValue("spatialAccuracy", out spatialAccuracy);
            string productType;
            rawProps.TryGetValue("productType", out productType);

            // When spatialAccuracy is missing or empty, Production Level reads processingLevel
            // instead; the entry is removed first because Dictionary.Add throws on an existing
            // key.
            if (string.IsNullOrEmpty(spatialAccuracy))
            {
                propMappingDict.Remove("Production Level");
                propMappingDict.Add("Production Level", "processingLevel");
            }

            // Product Type falls back to bandDescription in the same way when productType is
            // missing or empty.
            if (string.IsNullOrEmpty(productType))
            {
                propMappingDict.Remove("Product Type");
                propMappingDict.Add("Product Type", "bandDescription");
            }

            foreach (var keyValuePair in propMappingDict)
            {
                if (rawProps.TryGetValue(keyValuePair.Value, out string value))
                {
                    filteredProperties.Add(new KeyValuePair<string, string>(keyValuePair.Key, value));
                }
                else
                {
                    // A raw key that is absent still produces its row, with an empty value, rather
                    // than being left out.
                    filteredProperties.Add(new KeyValuePair<string, string>(keyValuePair.Key, ""));
                }
            }
            return filteredProperties;
        }
    }
}
