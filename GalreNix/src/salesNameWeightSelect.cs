/*
 * Holds a pair of doubles for sales and weight, both starting at 0.0.
 */
namespace GalreNix
{
    public class salesNameWeightSelect
    {
        public salesNameWeightSelect()
        {
            Sales = 0.0;
            Weight = 0.0;
        }
        public double Sales { set; get; }
        public double Weight { set; get; }
    }
}
