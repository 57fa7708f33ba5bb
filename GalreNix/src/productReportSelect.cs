/*
 * Holds a single ProductTypeId result, which starts as an empty string.
 */
namespace GalreNix
{
    public class productReportSelect
    {
        public productReportSelect()
        {
            ProductTypeId = "";
        }
        public string ProductTypeId { set; get; }
    }
}
