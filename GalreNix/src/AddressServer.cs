/*
 * Plain data holder for an address with a string Id. It carries the same text fields and IsDeleted
 * as Address, but has no Editted and no lUpdated. It does not derive from GenericItem and has no
 * by-name accessors. Its constructor starts every string at empty and IsDeleted at zero.
 */
namespace GalreNix
{
    public class AddressServer
    {
        public AddressServer()
        {
            Id = "";
            City = "";
            County = "";
            State = "";
            PostalCode = "";
            Country = "";
            Latitude = "";
            Longitude = "";
            MainAddress = "";
            DeliveryPoint = "";
            Extension1 = "";
            Extension2 = "";
            Identifier = "";
            Name = "";
            Updated = "";
            IsDeleted = 0;
        }

        #region Properties
        /// <summary>
        /// The Id starts empty, and nothing in this class assigns or checks it.
        /// </summary>
        public string Id
        {
            get;
            set;
        }

        public string City
        {
            get;
            set;
        }


        public string County
        {
            get;
            set;
        }

        public string State
        {
            get;
            set;
        }

        public string PostalCode
        {
            get;
            set;
        }
        public string Country
        {
            get;
            set;
        }

        public string Latitude
        {
            get;
            set;
        }

        public string Longitude
        {
            get;
            set;
        }

        public string MainAddress
        {
            get;
            set;
        }

        public string DeliveryPoint
        {
            get;
            set;
        }

        public string Extension1
        {
            get;
            set;
        }

        public string Extension2
        {
            get;
            set;
        }

        public string Identifier
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// The time is kept only as text here; this class has no tick counterpart and no
        /// ConvertDates.
        /// </summary>
        public string Updated
        {
            get;
            set;
        }
        public int IsDeleted
        {
            get;
            set;
        }
        #endregion

    }
}
