using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geometry;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;

namespace FenbeVo
{
	//ImageStream class holds the functions to update the imagery in the imagery group layer based on the map extent and filters. It connects to the streaming API to get imagery in the users current extent and begins the process of adding new imagery layers.
	public class ImageStream
    {
		public static string apiToken;
		public static string SDKversion = "ArcMapv1.0";
		public const string DefaultTileMatrixSet = "EPSG:3857";
		public static string previousBBOX = "";
		public static List<string> catidsInMyView = new List<string>();
		public static int layerCount = 5;
		//Updates the imagery group layer based on the map extent and if the map extent is within the threshold value
		public static void UpdateLayers(double mapScale)
		{
			//if user is not logged in, no need to do anything
			if (!Ixtalor.LoggedIn)
			{
				return;
			}

			//If zoomed out beyond the threshold do nothing
			if (mapScale > AddinEnv.THRESHOLD_SCALE)
            {
				return;
            }

			IEnvelope env = Utilities.GetMapGeoEnvelope(AddinEnv.Map);

			//Gets the images in the current extent and sees if there are differences and updates accordingly
			GetImagesInExtent((Envelope)env);
		}

		//Gets the images in the current extent and compares them to the currect images in view. If there are different images, new layers will be added.
		public static void GetImagesInExtent(Envelope env)
		{
			//if user is not logged in, no need to do anything
			if (!Ixtalor.LoggedIn)
			{
				return;
			}

			//If zoomed in below threshold, update the current imagery
			//API token is lost after saving, so try getting it from settings
			apiToken = AddinEnv.ApiStreamToken;
			
			// Requests are made only while layerCount is at least 5.
			if (layerCount >= 5)
			{
				// Replacing commas with dots keeps the query parseable under cultures whose
				// decimal separator is a comma. For example, "12,5" becomes "12.5".
				string yMinLimit = env.YMin.ToString().Replace(',', '.');
				string xMinLimit = env.XMin.ToString().Replace(',', '.');
				string yMaxLimit = env.YMax.ToString().Replace(',', '.');
				string xMaxLimit = env.XMax.ToString().Replace(',', '.');
				// The box is sent latitude first, as yMin,xMin,yMax,xMax.
				string bboxString = String.Format("bbox={0},{1},{2},{3}", yMinLimit, xMinLimit, yMaxLimit, xMaxLimit);

				//If the extent did not change, don't make the call
				if (!bboxString.Equals(previousBBOX) || FilterForm.ApplyingFilter)
				{
					FilterForm.ApplyingFilter = false;
					previousBBOX = bboxString;

					//Get feature collection based on extent provided
					string getFeaturesURL = String.Format("{0}/streaming/v1/ogc/wfs?service=WFS" + "&request=GetFeature&version=2.0.0" + "&typename=Dorlavan:FinishedFeature" + "&outputFormat=application/json" + "&dorlavan_api_key={1}" + "&{2}", Ixtalor.BaseURL, apiToken, bboxString);

					HttpRequestMessage httpMessage = new HttpRequestMessage(HttpMethod.Post, getFeaturesURL);
					// The request blocks the calling thread until the service answers.
					HttpResponseMessage response = AddinEnv.httpClient.SendAsync(httpMessage).GetAwaiter().GetResult();
					try
					{
						response.EnsureSuccessStatusCode();
					}
					catch (Exception ex)
					{
						string message1 = "Unable to get images in extent. Error: \n" + ex.Message;
						MessageBox.Show(message1, "Image extent error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					//Deserialize the JSOM
					try
					{
						//Parse data
						string responseInfo = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
						dynamic jsonResponse = JsonConvert.DeserializeObject<dynamic>(responseInfo);

						List<List<string>> eventList = new List<List<string>>();
						foreach (var f in jsonResponse.features)
						{
							// A feature with a missing or unconvertible property is dropped by the
							// empty catch, and the loop continues with the next feature.
							try
							{
								bool filterByImageSource = FilterForm.imagesSelected;
								bool filterByCloudCover = FilterForm.cloudSelected;
								bool filterByNadirAngle = FilterForm.onaSelected;
								bool filterBySunElevation = FilterForm.sunElSelected;
								bool filterByDates = FilterForm.dateSelected;
								bool dataInFilter = true;
								bool sceneInFilterCC = true;
								bool sceneInFilterOA = true;
								bool sceneInFilterSE = true;
								bool dataInDateRange = true;
								// Only features from these three data layers are ever considered.
								// All other data layers are ignored.
								if (f.properties.dataLayer.ToString().Equals("daily_take") || f.properties.dataLayer.ToString().Equals("sw_sites_eo") || f.properties.dataLayer.ToString() == "crisis_event")
								{
									//Filter by cloud cover here
									if (filterByCloudCover)
									{
										int cloudFilter = FilterForm.ccValue;
										decimal maxCC = cloudFilter;
										// The filter value is a percent but cloudCover is compared
										// as a fraction. A value of 30 gives 0.30, so a scene with
										// 0.35 is excluded.
										maxCC = maxCC / 100;
										if (maxCC < Convert.ToDecimal(f.properties.cloudCover))
										{
											sceneInFilterCC = false;
										}
									}
									if (filterByImageSource)
									{
										bool sensorMatch = true;
										List<string> sensorsSelected = FilterForm.satelliteSensors;
										sensorMatch = sensorsSelected.Contains(f.properties.source.ToString());
										if (!sensorMatch)
										{
											dataInFilter = false;
										}
									}
									if (filterByNadirAngle)
									{
										//Filter by minimum off nadir angle
										int minOffNadirFilter = FilterForm.minONA;
										// Angles are rounded away from zero before the check, so
										// 20.5 counts as 21. Both the minimum and the maximum are
										// inclusive.
										if (minOffNadirFilter > Convert.ToInt32(Math.Round(Convert.ToDouble(f.properties.offNadirAngle), MidpointRounding.AwayFromZero)))
										{
											sceneInFilterOA = false;
										}
										//Filter by maxium off nadir angle
										int maxOffNadirFilter = FilterForm.maxONA;
										if (maxOffNadirFilter < Convert.ToInt32(Math.Round(Convert.ToDouble(f.properties.offNadirAngle), MidpointRounding.AwayFromZero)))
										{
											sceneInFilterOA = false;
										}
									}
									if (filterBySunElevation)
									{
										//Filter by sun elevation
										int sunElevationFilter = FilterForm.minSunEl;
										// Math.Round without a mode rounds half to even, so 24.5
										// counts as 24. A scene is kept when the rounded elevation
										// is at least the minimum.
										if (sunElevationFilter > Math.Round(Convert.ToDouble(f.properties.sunElevation)))
										{
											sceneInFilterSE = false;
										}
									}
									if (filterByDates)
									{
										//Filter by date range
										DateTime startDate = FilterForm.startDateFilter;
										DateTime endDate = FilterForm.endDateFilter;

										//This allows the end date to be inclusive		
										DateTime endPlusOneDate = endDate.AddDays(1);

										//Remove any not after the start date
										if (startDate >= Convert.ToDateTime(f.properties.acquisitionDate))
										{
											dataInDateRange = false;
										}
										//Remove any after the end date
										if (endPlusOneDate <= Convert.ToDateTime(f.properties.acquisitionDate))
										{
											dataInDateRange = false;
										}

									}
									if (dataInFilter && sceneInFilterOA && sceneInFilterCC && sceneInFilterSE && dataInDateRange)
									{
										//Make sure that the acquisition date is short date
										string shortAcqDate = ((DateTime)DateTime.Parse(f.properties.acquisitionDate.ToString())).Date.ToString("d", CultureInfo.InvariantCulture);
										// The layer name is built as source-date-legacyIdentifier, with
										// the invariant short date, which holds no hyphen.
										// CompareImages matches existing layer names against this
										// string, so both must use the same format.
										string legID = string.Format("{0}-{1}-{2}", f.properties.source.ToString(), shortAcqDate, f.properties.legacyIdentifier.ToString());
										// The list order is fixed and read by index elsewhere: 0
										// legacyIdentifier, 1 source, 2 short date, 3 layer name,
										// 4 featureId.
										List<string> imageInfoList = new List<string>();
										imageInfoList.Add(f.properties.legacyIdentifier.ToString());
										imageInfoList.Add(f.properties.source.ToString());
										imageInfoList.Add(shortAcqDate);
										imageInfoList.Add(legID);
										imageInfoList.Add(f.properties.featureId.ToString());
										eventList.Add(imageInfoList);
									}
								}
							}
							catch (Exception)
							{
							}
						}
						if (eventList.Count > 0)
						{
							//Get only the top images your filtering for
							List<List<string>> imagesToAdd = eventList.OrderByDescending(x => DateTime.Parse(x[2], CultureInfo.InvariantCulture)).Take(layerCount).ToList();

							//For each of the catalog IDs, add to arcmap
							CompareImages(imagesToAdd);
						}
						else
						{
							MessageBox.Show("Did not find any imagery with the filters you have applied", "Filter error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
					catch (Exception ex)
					{
						string message = "Failed to get imagery from streaming service. Error: \n" +  ex.Message ;
						MessageBox.Show(message, "Dorlavan imagery error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		//Compare the existing imagry to what is currently selected
		private static void CompareImages(List<List<string>> catidsInExtent)
		{
			List<List<string>> imagesToAdd = new List<List<string>>();
			List<string> currentImagesInView = new List<string>();

			//Get map and imagery group layer
			IMxDocument mxDoc = ArcMap.Application.Document as IMxDocument;
			IMap focusMap = mxDoc.FocusMap;
			
			//Get the layers in map
			for (int i = 0; i < focusMap.LayerCount; i++)
			{
				ILayer myLayer = focusMap.get_Layer(i);
				IGroupLayer grpLayer = myLayer as IGroupLayer;
				// The group is found only by this exact name. It must match the name given when
				// the group is created in AddImages.
				if (grpLayer != null && grpLayer.Name == "Dorlavan Imagery")
				{
					//cycle through the sublayers of the composite layer
					ICompositeLayer pCmpLyr = grpLayer as ICompositeLayer;
					for (int j = 0; j < pCmpLyr.Count; j++)
					{
						ILayer subLayer = pCmpLyr.get_Layer(j);
						currentImagesInView.Add(subLayer.Name);
					}
				}
			}
			//Get the catids of the images in my extent
			catidsInMyView.Clear();
			//Create catid list
			foreach (List<string> catidInList in catidsInExtent)
			{
				catidsInMyView.Add(catidInList[3]);
			}

			//Compare using hashset
			var hashedCatIdList = new HashSet<string>(catidsInMyView);
			// SetEquals ignores order and duplicates. The group is rebuilt only when the names of
			// the newest scenes differ from the names of the layers already in the group.
			bool sameImages = hashedCatIdList.SetEquals(currentImagesInView);
			if (!sameImages)
			{
				//Get list of images that are not already in the imagery layer
				foreach (List<string> catIdInExtent in catidsInExtent)
				{
					imagesToAdd.Add(catIdInExtent);
				}
			}
			//Check if any images still need to be added
			if (imagesToAdd.Any())
			{
				//Clear out the imagery layer that already exists, but all of the old ones are outdated - should always be fresh
				for (int i = 0; i < focusMap.LayerCount; i++)
				{
					ILayer myLayer = focusMap.get_Layer(i);
					IGroupLayer grpLayer = myLayer as IGroupLayer;
					if (grpLayer != null && grpLayer.Name == "Dorlavan Imagery")
					{
						// A full refresh: every layer in the group is removed, then all kept
						// scenes are added again, not only the new ones.
						grpLayer.Clear();
					}
				}
				AddImages(imagesToAdd);
			}
		}
		

		//Will add passed in catIDs to new layers/groups.
		private static void AddImages(List<List<string>> catsToAdd)
		{
			//Get map information to add layers
			IMxDocument mxDoc = ArcMap.Application.Document as IMxDocument;
			IMap focusMap = mxDoc.FocusMap;
			IMapLayers pMapLayers = (IMapLayers)focusMap;

			//Check if group layer part exists
			IGroupLayer imageryGroupLayer = null;
			for (int i = 0; i < focusMap.LayerCount; i++)
			{
				ILayer myLayer = focusMap.get_Layer(i);
				IGroupLayer grpLayer = myLayer as IGroupLayer;
				if (grpLayer != null && grpLayer.Name == "Dorlavan Imagery")
				{
					imageryGroupLayer = grpLayer;
					break;
				}
			}

			//Create the group layer if it doesn't exist
			if (imageryGroupLayer == null)
			{
				imageryGroupLayer = new GroupLayerClass();
				imageryGroupLayer.Name = "Dorlavan Imagery";
				// Inserting at index 0 places the group at the top of the table of contents, so it
				// draws above the other layers.
				pMapLayers.InsertLayer(imageryGroupLayer, true, 0);
			}

			//Add the new WMS layers
			foreach (List<string> legIdList in catsToAdd)
			{
				// The identifier is embedded between single quotes in the filter expression handed
				// to the WMS layer.
				string whereStr = "legacyIdentifier='" + legIdList[0] + "'";
				DorlavanLayer ixtalorLayer = new DorlavanLayer(apiToken);
				ixtalorLayer.AddWMSLayer(whereStr, legIdList[3], legIdList[2], imageryGroupLayer);
			}
		}
	}
}
