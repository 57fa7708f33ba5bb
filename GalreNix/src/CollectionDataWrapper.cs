/*
 * Gives totals for one stop's collection distributions by passing each call to a
 * CollectionDistData built for that stop.
 */
using GalreNix;

namespace GalreNix
{
    public class CollectionDataWrapper
    {
        /// <summary>
        /// This constructor is private, so the null distribution object it leaves cannot be created
        /// from outside the class.
        /// </summary>
        private CollectionDataWrapper()
        {
            m_sStopGUID = "";
            m_cddCollectionDistributions = null;
        }
        
        public CollectionDataWrapper(string sStopGUID)
        {
            m_sStopGUID = sStopGUID;
            m_cddCollectionDistributions = new CollectionDistData(m_sStopGUID);
        }

        /// <summary>
        /// The argument is passed on as a position in the stop's collection list; the result is how
        /// many distributions that collection has.
        /// </summary>
        public int GetCount(int nInvoiceIndex )
        {
            return m_cddCollectionDistributions.GetCollectionCount(nInvoiceIndex);
        }

        public int GetMasterItemCount()
        {
            return m_cddCollectionDistributions.GetTotalDistributionsCount();
        }

        /// <summary>
        /// Adds the Amount of every distribution across all the stop's collections. For example,
        /// amounts 10.25 and 4.75 give 15.0, which the string form shows as "15.00".
        /// </summary>
        public double GetCollectionDistAmountSum()
        {
            int nItemIndex = 0;
            int nDistributionCount = GetMasterItemCount();
            double fTotal = 0.0f;
            

            fTotal = 0.0f;
            for (nItemIndex = 0; nItemIndex < nDistributionCount; ++nItemIndex)
            {
                fTotal += m_cddCollectionDistributions.GetDistributionsAmount(nItemIndex);
            }

            return fTotal;
        }

        public string GetCollectionDistAmountSumAsString()
        {
            return GetCollectionDistAmountSum().ToString("F2");
        }


        private string m_sStopGUID;
        private CollectionDistData m_cddCollectionDistributions;
    }
}
