/*
 * Holds one order-history record as it arrives in the incoming JSON. Every field is a string
 * except the nullable timestamp, so PlanPrice stays text until the plugin parses it.
 */
namespace EVBERO.CommissionEngine.Plugins.DataManager.TranslateOrderHistory.Dtos
{
    public class CommissionHbbOrderHistoryDto
    {
        public string OrderID { get; set; }
        public string FDN { get; set; }
        public string AccountID { get; set; }
        public string UserID { get; set; }
        public string PlanName { get; set; }
        public string PlanCode { get; set; }
        public string PlanPrice { get; set; }
        public DateTime? DateTime { get; set; }
        public string BillAccountNo { get; set; }

    }
}
