/*
 * Maps one JSON object onto a plain data class through Newtonsoft.Json, binding each property to a
 * camelCase key with its JsonProperty attribute; three of the properties hold nested objects of
 * other mapped types.
 */
using Newtonsoft.Json;

namespace GalreNix.Services.Geotab
{
    public class MileageViolation_ERROR_NOTIFICATION_ITEMS
    {
        [JsonProperty("id")]
        public int Id { get; set; }


        [JsonProperty("notificationBinaryFileId")]
        public string NotificationBinaryFileId { get; set; }

        [JsonProperty("item")]
        public MileageViolation_ERROR_ITEM_VALUES Item { get; set; }


        /// <summary>
        /// A missing key leaves the default, DateTime.MinValue, because the type is not nullable.
        /// </summary>
        [JsonProperty("violationTime")]
        public System.DateTime ViolationTime { get; set; }

        [JsonProperty("verificationItem")]
        public MileageViolation_ERROR_VERIFICATION_ITEM_VALUES VerificationItem { get; set; }


        [JsonProperty("action")]
        public string Action { get; set; }

        [JsonProperty("diagnostic")]
        public MileageViolation_ERROR_DIAGNOSTIC_ITEM_VALUES Diagnostic { get; set; }

        [JsonProperty("speed")]
        public int Speed { get; set; }

        [JsonProperty("documentation")]
        public string Documentation { get; set; }
    }
}
