/*
 * Downloads an XML document over HTTP and maps it through XmlSerializer onto airports, each with
 * an ICAO code and gates that carry a number, type and active flag. The root must be AirportsData,
 * with Airport items inside Airports and Gate items inside Gates. The lists start empty, so absent
 * arrays leave empty lists.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace VALREFEN.ELTAFENAirports
{
    [XmlRoot("AirportsData")]
    public class AirportsContainer
    {
        [XmlArray("Airports")]
        [XmlArrayItem("Airport")]
        public List<Airport> Airports { get; set; } = new List<Airport>();
    }

    public class Airport
    {
        [XmlElement("ICAOCode")]
        public string ICAOCode { get; set; }

        [XmlArray("Gates")]
        [XmlArrayItem("Gate")]
        public List<Gate> Gates { get; set; } = new List<Gate>();
    }

    public class Gate
    {
        [XmlElement("GateNumber")]
        public string GateNumber { get; set; }

        [XmlElement("Type")]
        public string Type { get; set; }

        [XmlElement("IsActive")]
        public bool IsActive { get; set; }
    }

    public class RemoteXmlParser
    {
        /// <summary>
        /// A single client is shared by every download.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient();

        /// <summary>
        /// HTTP failures and malformed XML are not caught here; they reach the awaiting caller.
        /// </summary>
        public static async Task<AirportsContainer> DeserializeRemoteXmlAsync(string url)
        {
            using (var stream = await _httpClient.GetStreamAsync(url))
            {
                var serializer = new XmlSerializer(typeof(AirportsContainer));
                return (AirportsContainer)serializer.Deserialize(stream);
            }
        }

    }
}
