/*
 * Lists eleven pricing methods numbered 1 to 11. The default value 0 matches no member, so an
 * unset field of this type holds no named method.
 */
namespace GalreNix
{
    public enum EnumPricing
    {
        RANGEPRICING = 1,
        VOLUMEPRICING = 2,
        CUSTOMERPRICELIST = 3,
        FAMILYPRICING = 4,
        LISTPRICING = 5,
        PRICELISTPRICING = 6,
        SALESREP = 7,
        CATALOGPRICING = 8,
        CUSTOMERPRICING = 9,
        PORTFOLIOS=10,
        CUSTOMERORDERHISTORY = 11,


    }
}
