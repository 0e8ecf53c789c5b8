// Stand-in for the plug-in host's contract and persistence interface, which are not published:
// only what the plug-in uses, holding values and no logic.
using EVBERO.PluginHost.Common.DataContract.Adapter;

namespace EVBERO.PluginHost.Common.DataContract
{
    public class DataBag<T> : Dictionary<string, dynamic>
    {
    }

    public static class Constant
    {
        public const string Previous_Plugin_Input = "PreviousPluginInput";
        public const string Plugin_Process_Key_ActivationHistory = "ActivationHistory";
        public const string Plugin_Process_Key_TranslateActivations = "TranslateActivations";
        public const string Plugin_Process_Status = "Status";
        public const string Plugin_Process_Status_Success = "Success";
        public const string Plugin_Process_Status_MarkAsComplete = "MarkAsComplete";
        public const string Plugin_Process_Status_Faild = "Faild";
        public const string Plugin_Process_Status_Faild_Reason = "FaildReason";
    }
}

namespace EVBERO.PluginHost.Common.DataContract.Adapter
{
    public class AdapterResult
    {
        public ResultBag ResultBag { get; } = new ResultBag();
    }

    public class ResultBag
    {
        public Dictionary<string, string> ContextData { get; } = new Dictionary<string, string>();
    }
}

namespace EVBERO.PluginHost.Common.DataContract.Plugin
{
    public interface IBasePluginAsync
    {
        int PluginID { get; set; }

        Task<AdapterResult> RunAsync(DataBag<object> AdapterDataBag);
    }
}

namespace EVBERO.CommissionEngine.Persistence.Interfaces.OT.Tables.Data
{
    public interface IUnitOfWork
    {
    }
}
