namespace GalreNix
{
    /// <summary>
    /// The route state as a page or view model sees it: the current route, stop and customer,
    /// the order being worked on, the cash sale, the tax in force and the scanner's camera. Pages
    /// make their own RouteModel, but every one reads and writes the single RouteModelMaster kept
    /// in MainLib.mg_rmMasterRoute, so the state is shared for the whole session.
    /// </summary>
    public class RouteModel
    {
        private RouteModelMaster m_rmMaster;

        public RouteModel()
        {
            m_rmMaster = MainLib.mg_rmMasterRoute;
        }

        public string m_sSelectCustomerGUID { get => m_rmMaster.m_sSelectCustomerGUID; set => m_rmMaster.m_sSelectCustomerGUID = value; }
        public string m_sMDCalcOrderGUID { get => m_rmMaster.m_sMDCalcOrderGUID; set => m_rmMaster.m_sMDCalcOrderGUID = value; }
        public string m_sCurrentRouteId { get => m_rmMaster.m_sCurrentRouteId; set => m_rmMaster.m_sCurrentRouteId = value; }
        public string m_sCurrentStopId { get => m_rmMaster.m_sCurrentStopId; set => m_rmMaster.m_sCurrentStopId = value; }
        public bool m_bNoMoreItems { get => m_rmMaster.m_bNoMoreItems; set => m_rmMaster.m_bNoMoreItems = value; }
        public bool m_bScrollToSelected { get => m_rmMaster.m_bScrollToSelected; set => m_rmMaster.m_bScrollToSelected = value; }
        public int m_nListItemSelected { get => m_rmMaster.m_nListItemSelected; set => m_rmMaster.m_nListItemSelected = value; }
        public string m_sSelectOrderGuideSQL { get => m_rmMaster.m_sSelectOrderGuideSQL; set => m_rmMaster.m_sSelectOrderGuideSQL = value; }

        public bool m_bCashSale { get => m_rmMaster.m_bCashSale; set => m_rmMaster.m_bCashSale = value; }
        public string m_sCashSaleCustomerName { get => m_rmMaster.m_sCashSaleCustomerName; set => m_rmMaster.m_sCashSaleCustomerName = value; }
        public string m_sCashSaleStreetAddress { get => m_rmMaster.m_sCashSaleStreetAddress; set => m_rmMaster.m_sCashSaleStreetAddress = value; }
        public string m_sCashSaleCity { get => m_rmMaster.m_sCashSaleCity; set => m_rmMaster.m_sCashSaleCity = value; }
        public string m_sCashSaleState { get => m_rmMaster.m_sCashSaleState; set => m_rmMaster.m_sCashSaleState = value; }
        public string m_sCashSalePhone { get => m_rmMaster.m_sCashSalePhone; set => m_rmMaster.m_sCashSalePhone = value; }
        public string m_sCashSalePostalCode { get => m_rmMaster.m_sCashSalePostalCode; set => m_rmMaster.m_sCashSalePostalCode = value; }
        public string m_sCashSaleTaxGUID { get => m_rmMaster.m_sCashSaleTaxGUID; set => m_rmMaster.m_sCashSaleTaxGUID = value; }
        public string m_sCashSaleSalesCallGUID { get => m_rmMaster.m_sCashSaleSalesCallGUID; set => m_rmMaster.m_sCashSaleSalesCallGUID = value; }

        public double m_dbTaxRate { get => m_rmMaster.m_dbTaxRate; set => m_rmMaster.m_dbTaxRate = value; }
        public string m_sTaxProductId { get => m_rmMaster.m_sTaxProductId; set => m_rmMaster.m_sTaxProductId = value; }

        public string m_sCameraListingSelected { get => m_rmMaster.m_sCameraListingSelected; set => m_rmMaster.m_sCameraListingSelected = value; }

        /// <summary>
        /// Puts the tax code sTaxCodeGUID in force for the route: its rate and Id become the ones
        /// the order uses. The code must be in the local CustomerTaxCodes table.
        /// </summary>
        public void SetupTaxSchedules(string sTaxCodeGUID)
        {
            CustomerTaxCodes taxCode = MainDefinitions.CustomerTaxCodesDB.GetItem(sTaxCodeGUID);

            m_dbTaxRate = taxCode.Rate;
            m_sTaxProductId = taxCode.Id;
        }
    }
}
