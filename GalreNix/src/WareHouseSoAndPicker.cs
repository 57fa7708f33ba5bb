/*
 * Plain data holder that pairs int quantities and a decimal StockWH with the CustomerId, SoId and
 * ProductId Guids and a ManufactureNo string; it has no logic or defaults beyond the language's
 * own.
 */
using System;

namespace GalreNix
{
    public class WareHouseSoAndPicker
    {
        public WareHouseSoAndPicker()
        {
        }

        public int QTH
        {
            get;set;
        }
        public decimal StockWH
        {
            get;set;
        }
        public int TotalPkdQty
        {
            get;set;
        }
        public int BackOrderQty
        {
            get;set;
        }

        public Guid CustomerId
        {
            get; set;
        }
        public Guid SoId
        {
            get; set;
        }
        public Guid ProductId
        {
            get; set;
        }

        public string ManufactureNo
        {
            get; set;
        }
    }
}
