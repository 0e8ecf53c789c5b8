/*
 * These tests feed JSON order text to the plug-in, using the same bag shape as the console
 * example, and read back the string context data. They check three outcomes: a successful
 * translation of text prices into numbers, MarkAsComplete for empty input, and a failed status
 * with no list when one price is not a number.
 */
using System.Globalization;
using AutoMapper;
using EVBERO.CommissionEngine.Plugins.DataManager.HbbOrderHistoryTranslate.OT;
using EVBERO.CommissionEngine.Plugins.DataManager.TranslateOrderHistory.Dtos;
using EVBERO.PluginHost.Common.DataContract;
using Microsoft.Extensions.Logging.Abstractions;
using Newtonsoft.Json;
using Xunit;
using static EVBERO.PluginHost.Common.DataContract.Constant;

namespace EVBERO.CommissionEngine.Plugins.DataManager.HbbOrderHistoryTranslate.Tests
{
    public class PluginTests
    {
        private static async Task<Dictionary<string, string>> RunAsync(string orders)
        {
            // Pins the culture so culture-dependent number parsing and exception messages,
            // including the double.Parse used for the expected text below, match on every machine.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // The plug-in gets a null first argument, a logger that discards output and a mapper
            // configured with no maps.
            var plugin = new Plugin(null, NullLogger<Plugin>.Instance, new MapperConfiguration(config => { }).CreateMapper());
            var bag = new DataBag<object>
            {
                [Previous_Plugin_Input] = new Dictionary<string, object> { [Plugin_Process_Key_ActivationHistory] = orders },
            };
            return (await plugin.RunAsync(bag)).ResultBag.ContextData;
        }

        [Fact]
        public async Task TranslatesTextPricesToNumbers()
        {
            var data = await RunAsync(@"[
                {""OrderID"":""1"",""FDN"":""F1"",""AccountID"":""A1"",""UserID"":""U1"",""PlanName"":""Fibre"",""PlanCode"":""P1"",
                 ""PlanPrice"":""29.99"",""DateTime"":""2026-01-02T03:04:05"",""BillAccountNo"":""B1""},
                {""OrderID"":""2"",""PlanPrice"":""10""}]");

            Assert.Equal(Plugin_Process_Status_Success, data[Plugin_Process_Status]);
            var orders = JsonConvert.DeserializeObject<List<TranslateHbbOrderHistory>>(data[Plugin_Process_Key_TranslateActivations]);
            // The second order supplies only OrderID and PlanPrice, so its price text "10" must
            // still translate to the number 10.
            Assert.Equal(new[] { 29.99, 10 }, orders.Select(order => order.PlanPrice));
            var first = orders[0];
            // Every other field of the first order is expected back unchanged, with DateTime read
            // into a value rather than left as text.
            Assert.Equal(("1", "F1", "A1", "U1", "Fibre", "P1", new DateTime(2026, 1, 2, 3, 4, 5), "B1"),
                (first.OrderID, first.FDN, first.AccountID, first.UserID, first.PlanName, first.PlanCode, first.DateTime.Value, first.BillAccountNo));
        }

        /// <summary>
        /// An empty JSON array and a JSON null both count as no orders and are not treated as a
        /// failure.
        /// </summary>
        [Theory]
        [InlineData("[]")]
        [InlineData("null")]
        public async Task NoOrdersMarkAsComplete(string orders)
        {
            var data = await RunAsync(orders);

            Assert.Equal(Plugin_Process_Status_MarkAsComplete, data[Plugin_Process_Status]);
            // The reason is stored under the FaildReason key even though the status is
            // MarkAsComplete.
            Assert.Equal("Empty Commission Activation Data", data[Plugin_Process_Status_Faild_Reason]);
        }

        [Fact]
        public async Task PriceThatIsNotANumberFailsWithoutList()
        {
            // The first price is valid, but the bad second one must fail the whole run.
            var data = await RunAsync(@"[{""OrderID"":""1"",""PlanPrice"":""29.99""},{""OrderID"":""2"",""PlanPrice"":""abc""}]");

            Assert.Equal(Plugin_Process_Status_Faild, data[Plugin_Process_Status]);
            // The expected reason is whatever message double.Parse gives for the same text, so the
            // check does not depend on wording.
            Assert.Equal(Assert.Throws<FormatException>(() => double.Parse("abc")).Message, data[Plugin_Process_Status_Faild_Reason]);
            Assert.False(data.ContainsKey(Plugin_Process_Key_TranslateActivations));
        }
    }
}
