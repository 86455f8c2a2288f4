/*
 * Finds which named area contains a latitude and longitude, using area outlines read from JSON.
 * Parser turns a "geocodelist" document into a GeocodeList of Geocode entries, each holding
 * polygon sets made of LocationPoint vertices. GeocodeList then rebuilds a Polygon from each
 * polygon set in turn and returns the first entry whose polygon contains the point, or a fallback
 * entry when none does. Lookups need geocodeList filled first, which ParseGeocodeList does. Parser
 * also reads English country messages into CountryNotifications.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using DorlaTor;
using DorlaTor.Model;

namespace DorlaTor
{

    public class GeocodeList
    {
        /// <summary>
        /// Null until assigned, so lookups before parsing throw NullReferenceException;
        /// Parser.ParseGeocodeList sets it directly.
        /// </summary>
        public List<Geocode> geocodeList;






        public List<Geocode> getGeocodeList()
        {
            return geocodeList;
        }


        /// <summary>
        /// Exact, case-sensitive match on Name that stops at the first hit. It returns 0 when
        /// nothing matches or the list is empty, the same value as a match on the first entry.
        /// </summary>
        int getIndexFromCountryName(string countryName)
        {
            int index = 0;
            for (int i = 0; (i < getGeocodeList().Count); i++)
            {
                if (getGeocodeList()[i].Name == countryName)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }



        void setGeocodeList(List<Geocode> geocodeList)
        {
            this.geocodeList = geocodeList;
        }

        /// <summary>
        /// When no polygon contains the point this returns the fallback text from getGeocode, never
        /// null.
        /// </summary>
        public string getCountryName(double latitude, double longitude)
        {
            return getGeocode(latitude, longitude).Name;
        }

        public string getCountryId(double latitude, double longitude)
        {
            return getGeocode(latitude, longitude).Id;
        }

        /// <summary>
        /// Latitude becomes Point.x and longitude Point.y, both narrowed to float. Entries are
        /// tried in list order and, within each, polygon sets in order, so where shapes overlap the
        /// earlier entry wins. Polygons are rebuilt on every call, so each lookup costs time in
        /// proportion to the total vertex count.
        /// </summary>
        Geocode getGeocode(double latitude, double longitude)
        {
            Point point = new Point((float)latitude, (float)longitude);

            for(int i = 0; (i < geocodeList.Count); i++)
            {
                Geocode geocode = geocodeList[i];
                List<PolygonSet> polygonSetList = geocode.GetPolygonSetList();

                for(int j = 0; (j < polygonSetList.Count); j++)
                {
                    PolygonSet polygonSet = polygonSetList[j];
                    List<LocationPoint> polygonList = polygonSet.PolygonList;

                    // A new Builder is needed for each polygon set because a Builder keeps adding
                    // to the sides it already holds. A set with fewer than 3 points makes build
                    // throw.
                    Builder builderPolygon = new Builder();

                    for(int k = 0; (k < polygonList.Count); k++)
                    {
                        LocationPoint locationPoint = polygonList[k];
                        builderPolygon.addVertex(new Point((float)locationPoint.getLatitude(), (float)locationPoint.getLongitude()));
                    }

                        // build joins the last vertex back to the first, so the JSON need not
                        // repeat the first point at the end.
                        Polygon polygon = builderPolygon.build();

                        if (polygon.contains(point))
                        {
                            return geocode;
                        }
                }
            }


            // Reached when no polygon of any entry holds the point, which includes an empty list.
            System.Console.WriteLine("Check: Your latitude and longitude doesn't match anywhere on earth.");

            // The fallback has no Geometry, so calling GetPolygonSetList on it would throw.
            Geocode geocodeNotFound = new Geocode();
            geocodeNotFound.Id = "No match found.";
            geocodeNotFound.Name = "No match found";


            return geocodeNotFound;
        }



        public class Geocode
        {
            public string Id { get; set; }

            public string Name { get; set; }

            public Geometry Geometry { get; set; }

            /// <summary>
            /// Needs Geometry and Coordinates to be set, as Parser does; otherwise it throws
            /// NullReferenceException.
            /// </summary>
            public List<PolygonSet> GetPolygonSetList()
            {
                return Geometry.Coordinates.getPolygonsetList();
            }
        }

        public class Geometry
        {

            public string Type { get; set; }

            public Coordinates Coordinates { get; set; }
        }

        public class Coordinates
        {
            List<PolygonSet> polygonSetList = null;

            public List<PolygonSet> getPolygonsetList()
            {
                return polygonSetList;
            }

            public void setPolygonsetList(List<PolygonSet> polygonSetList)
            {
                this.polygonSetList = polygonSetList;
            }

        }

        public class PolygonSet
        {
            public List<LocationPoint> PolygonList { get; set; }

        }

        public class LocationPoint 
        {
            double latitude;
            double longitude;

            public LocationPoint(double latitude, double longitude)
            {
                this.latitude = latitude;
                this.longitude = longitude;
            }

            public double getLatitude()
            {
                return latitude;
            }

            public void setLatitude(double latitude)
            {
                this.latitude = latitude;
            }

            public double getLongitude()
            {
                return longitude;
            }

            public void setLongitude(double longitude)
            {
                this.longitude = longitude;
            }
        }









    }

    public class Parser
    {
        /// <summary>
        /// Expects
        /// {"geocodelist":[{"id","name","geometry":{"type","coordinates":{"polygonset":[{"polygon":[{"latitude","longitude"}]}]}}}]}.
        /// A missing key yields null, so the ToString call or the foreach throws. A value of the
        /// wrong JSON kind makes a cast throw.
        /// </summary>
        public static GeocodeList ParseGeocodeList(string jsonStr)
        {
            GeocodeList geocodeListResult = new GeocodeList();

            List<GeocodeList.Geocode> geocodeList = new List<GeocodeList.Geocode>();

            JObject obj = JObject.Parse(jsonStr);
            JArray arryGeocodeList = (JArray)obj["geocodelist"];
            foreach (JObject jObjGeocode in arryGeocodeList)
            {
                GeocodeList.Geocode geocode = new GeocodeList.Geocode();
                // ToString keeps the token's text form, so a numeric id becomes its digits.
                geocode.Id = jObjGeocode["id"].ToString();
                geocode.Name = jObjGeocode["name"].ToString();

                geocode.Geometry = ParseGeometry((JObject)jObjGeocode["geometry"]);

                geocodeList.Add(geocode);
            }
            geocodeListResult.geocodeList = geocodeList;
            return geocodeListResult;

        }

        public static GeocodeList.Geometry ParseGeometry(JObject jObj)
        {
            GeocodeList.Geometry geometry = new GeocodeList.Geometry();
            geometry.Type = jObj["type"].ToString();
            // Only "coordinates.polygonset" is read; geometry "type" is stored but nothing here
            // branches on it.
            geometry.Coordinates = ParseCoordinates((JObject)jObj["coordinates"]);
            return geometry;
        }

        public static GeocodeList.Coordinates ParseCoordinates(JObject jObj)
        {
            GeocodeList.Coordinates coordinates = new GeocodeList.Coordinates();
            List<GeocodeList.PolygonSet> polygonSetList = new List<GeocodeList.PolygonSet>();

            JArray polygonsetList = (JArray)jObj["polygonset"];
            foreach (JObject jObjPolygonset in polygonsetList)
            {
                GeocodeList.PolygonSet polygonSet = new GeocodeList.PolygonSet();
                polygonSet.PolygonList = ParsePolygonList(jObjPolygonset);
                polygonSetList.Add(polygonSet);
            }
            coordinates.setPolygonsetList(polygonSetList);

            return coordinates;
        }



        public static List<GeocodeList.LocationPoint> ParsePolygonList(JObject jObj)
        {
            List<GeocodeList.LocationPoint> geocodeMatrixVertices = new List<GeocodeList.LocationPoint>();
            JArray arryPolygonList = (JArray)jObj["polygon"];
            foreach (JObject jObjPolygon in arryPolygonList)
            {
                // Both values go through explicit double conversion, which throws when a key is
                // missing.
                double latitude = (double)jObjPolygon["latitude"];
                double longitude = (double)jObjPolygon["longitude"];
                GeocodeList.LocationPoint locationMatrixPoint = new GeocodeList.LocationPoint(latitude, longitude);
                geocodeMatrixVertices.Add(locationMatrixPoint);
            }
            return geocodeMatrixVertices;
        }

        /// <summary>
        /// Only json["en"].countries is read; each entry gives "msg" and "code", kept in array
        /// order.
        /// </summary>
        public static CountryNotifications ParseCountryNotificationsMessages(JObject json)
        {
            CountryNotifications countryNotifications = new CountryNotifications();

            List<CountryMessage> countryMessages = new List<CountryMessage>();

            JObject jLanguage = (JObject)json["en"];
            JArray arrCountries = (JArray)jLanguage["countries"];
            for (int i = 0; i < arrCountries.Count; i++)
            {
                JObject jObjCountry = (JObject)arrCountries[i];
                CountryMessage countryMessage = new CountryMessage();
                countryMessage.Msg = jObjCountry["msg"].ToString();
                countryMessage.Country = jObjCountry["code"].ToString();
                countryMessages.Add(countryMessage);
            }

            // With MyApp.DEBUG on, a fixed test message for "CZE" is added after the server
            // entries.
            if (MyApp.DEBUG)
            {
                CountryMessage messageDebug = new CountryMessage();
                messageDebug.Msg = "Welcome in Czechia! This is Test message. Enjoy your visit!";
                messageDebug.Country = "CZE";
                countryMessages.Add(messageDebug);
            }

            countryNotifications.CountryMessages = countryMessages;

            return countryNotifications;
        }

    }





}
