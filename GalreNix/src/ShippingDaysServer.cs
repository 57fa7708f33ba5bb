/*
 * Holds a plain property-bag counterpart of ShippingDays that adds Id and drops the tick columns,
 * Identifier, Editted and AddField registration. The constructor sets every string to empty, every
 * flag to false and IsDeleted to 0, so no property starts null.
 */
using Xamarin.Forms;
using SQLite;
using Newtonsoft.Json;

namespace GalreNix
{
	public class ShippingDaysServer
	{
		public ShippingDaysServer()
		{
			Id = "";
			AccountId = "";
			Sn = false;
			Mn = false;
			Ts = false;
			Wd = false;
			Th = false;
			Fr = false;
			St = false;
			Effective = "";
			Expires = "";
			RenewalCode = "";
			Updated = "";
			IsDeleted = 0;
		}

        /// <summary>
        /// Id has no matching property on ShippingDays.
        /// </summary>
        public string Id { get; set; }
        public string AccountId { get; set; }
        public bool Sn { get; set; }
        public bool Mn { get; set; }
        public bool Ts { get; set; }
        public bool Wd { get; set; }
        public bool Th { get; set; }
        public bool Fr { get; set; }
        public bool St { get; set; }
        public string Effective { get; set; }
        public string Expires { get; set; }
        public string RenewalCode { get; set; }
        public string Updated { get; set; }
        public int IsDeleted { get; set; }
	}
}
