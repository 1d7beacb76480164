/*
 * Gives the shape of the JSON returned by the external IP lookup; each property binds to its exact
 * lowercase JSON name and stays null when the field is absent.
 */
using System.Text.Json.Serialization;

namespace ZaltaVan.Connect.Service.ExternalIp
{
    public class MyIpJson
    {
        [JsonPropertyName("ip")]
        public string? ip { get; set; }

        [JsonPropertyName("country")]
        public string? country { get; set; }

        [JsonPropertyName("country_code")]
        public string? country_code { get; set; }

        [JsonPropertyName("city")]
        public string? city { get; set; }

        [JsonPropertyName("date")]
        public string? date { get; set; }
    }
}
