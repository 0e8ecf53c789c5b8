/*
 * Holds one translated order-history record that the plugin builds from the incoming record. It
 * matches that record field for field, except that PlanPrice is a double and serializes as a JSON
 * number.
 */
namespace EVBERO.CommissionEngine.Plugins.DataManager.TranslateOrderHistory.Dtos
{
    public class TranslateHbbOrderHistory
    {
        public string OrderID  { get; set; }
        public string FDN  { get; set; }
        public string AccountID  { get; set; }
        public string UserID  { get; set; }
        public string PlanName  { get; set; }
        public string PlanCode  { get; set; }
        public double PlanPrice  { get; set; }
        public DateTime? DateTime { get; set; }
        public string BillAccountNo { get; set; }
    }
}
