using System;

namespace GalreNix
{
    /// <summary>
    /// Holder of the session's route state, made once by the first MainLib and kept in
    /// MainLib.mg_rmMasterRoute. Every RouteModel reads and writes these fields, so a value set
    /// through one RouteModel is seen through every other.
    /// </summary>
    public class RouteModelMaster
    {
        public string m_sSelectCustomerGUID;
        public string m_sMDCalcOrderGUID;
        public string m_sCurrentRouteId;
        public string m_sCurrentStopId;
        public bool m_bNoMoreItems;
        public bool m_bScrollToSelected;
        public int m_nListItemSelected;
        public string m_sSelectOrderGuideSQL;

        public bool m_bCashSale;
        public string m_sCashSaleCustomerName;
        public string m_sCashSaleStreetAddress;
        public string m_sCashSaleCity;
        public string m_sCashSaleState;
        public string m_sCashSalePhone;
        public string m_sCashSalePostalCode;
        public string m_sCashSaleTaxGUID;
        public string m_sCashSaleSalesCallGUID;

        public double m_dbTaxRate;
        public string m_sTaxProductId;

        public string m_sCameraListingSelected;

        public RouteModelMaster()
        {
            m_sSelectCustomerGUID = "";
            m_sMDCalcOrderGUID = "";
            m_sCurrentRouteId = "";
            m_sCurrentStopId = "";
            m_bNoMoreItems = false;
            m_bScrollToSelected = false;
            m_nListItemSelected = 0;
            m_sSelectOrderGuideSQL = "";

            m_bCashSale = false;
            m_sCashSaleCustomerName = "";
            m_sCashSaleStreetAddress = "";
            m_sCashSaleCity = "";
            m_sCashSaleState = "";
            m_sCashSalePhone = "";
            m_sCashSalePostalCode = "";
            m_sCashSaleTaxGUID = "";
            m_sCashSaleSalesCallGUID = "";

            m_dbTaxRate = 0;
            m_sTaxProductId = "";

            // The lens-facing value of the camera chosen on SetupCameraPage ("0" front, "1" back,
            // "2" external). Empty until one is chosen; the scanner then uses the back camera.
            m_sCameraListingSelected = "";
        }
    }
}
