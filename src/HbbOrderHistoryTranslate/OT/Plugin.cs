/*
 * Reads a JSON array of order-history records from the previous plugin's output in the data bag.
 * It converts each record into the translated shape with a numeric plan price and returns the list
 * re-serialized as JSON in the result's context data, together with a success status. A missing or
 * empty list yields a mark-as-complete status and a reason instead of a payload. Any exception
 * during deserializing or converting yields a failed status carrying the exception message, so the
 * method returns a result rather than throwing.
 */
using AutoMapper;
using EVBERO.CommissionEngine.Persistence.Interfaces.OT.Tables.Data;
using EVBERO.CommissionEngine.Plugins.DataManager.TranslateOrderHistory.Dtos;
using EVBERO.PluginHost.Common.DataContract;
using EVBERO.PluginHost.Common.DataContract.Adapter;
using EVBERO.PluginHost.Common.DataContract.Plugin;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using static EVBERO.PluginHost.Common.DataContract.Constant;

namespace EVBERO.CommissionEngine.Plugins.DataManager.HbbOrderHistoryTranslate.OT
{
    public class Plugin : IBasePluginAsync
    {
        private readonly IUnitOfWork unitOfWork;
        private int _pluginID;


        public int PluginID
        {
            get { return _pluginID; }
            set { _pluginID = value; }
        }

       

        public ILogger _logger { get; }

        // constructor
        public Plugin(IUnitOfWork unitOfWork, ILogger<Plugin> logger, IMapper mapper)
        {

            this.unitOfWork = unitOfWork;
            _logger = logger;
        }


        public async Task<AdapterResult> RunAsync(DataBag<object> AdapterDataBag)
        {

            AdapterResult result = new AdapterResult();
            try
            {

                // The payload is looked up under the previous-plugin-input key and then the
                // activation-history key. A JSON literal null deserializes to null and an empty
                // array to an empty list, and both take the mark-as-complete branch below.
                var commissionActivationHistoryView = (List<CommissionHbbOrderHistoryDto>)JsonConvert.DeserializeObject<List<CommissionHbbOrderHistoryDto>>(AdapterDataBag[Previous_Plugin_Input][Plugin_Process_Key_ActivationHistory]);

                if (commissionActivationHistoryView !=null && commissionActivationHistoryView.Count>0)
                {
                    List<TranslateHbbOrderHistory> lstActivations = new List<TranslateHbbOrderHistory>();

                    foreach (var act in commissionActivationHistoryView)
                    {
                        // Fields are copied one for one, and only PlanPrice changes type.
                        // double.Parse uses the current culture, and a null or non-numeric price
                        // throws, so one bad record makes the whole batch report as failed instead
                        // of being skipped.
                        lstActivations.Add(new TranslateHbbOrderHistory
                        {
                            UserID = act.UserID,
                            AccountID  = act.AccountID,
                            PlanName = act.PlanName,
                            DateTime = act.DateTime, 
                            FDN = act.FDN,
                            PlanCode = act.PlanCode,
                            OrderID = act.OrderID,
                            PlanPrice = double.Parse(act.PlanPrice), 
                            BillAccountNo = act.BillAccountNo,
                        });
                    }

                    await LongRunningOperationAsync();

                    // The whole translated list goes out as one JSON string, with PlanPrice now
                    // written as a number rather than text.
                    var jsonString = JsonConvert.SerializeObject(lstActivations);

                    result.ResultBag.ContextData.Add(Plugin_Process_Key_TranslateActivations, jsonString);
                    result.ResultBag.ContextData.Add(Plugin_Process_Status, Plugin_Process_Status_Success);

                }
                else
                {
                    result.ResultBag.ContextData.Add(Plugin_Process_Status, Plugin_Process_Status_MarkAsComplete);
                    result.ResultBag.ContextData.Add(Plugin_Process_Status_Faild_Reason, "Empty Commission Activation Data");
                }
            }
            catch (Exception ex)
            {

                // Deserialization or price-parsing errors both land here, and the status and
                // reason keys replace any success payload.
                result.ResultBag.ContextData.Add(Plugin_Process_Status, Plugin_Process_Status_Faild);
                result.ResultBag.ContextData.Add(Plugin_Process_Status_Faild_Reason, ex.Message);
            }
            return result;
        }

        public async Task LongRunningOperationAsync()
        {
            // this is just a placeholder to indicate the method is now async    
            await Task.Delay(1);
        }

    }
}
