/*
 * Reads order history JSON from standard input and hands it to the plug-in as the previous
 * plug-in's ActivationHistory input. It then prints every key and value of the returned context
 * data, one pair per line.
 */
using AutoMapper;
using EVBERO.CommissionEngine.Plugins.DataManager.HbbOrderHistoryTranslate.OT;
using EVBERO.PluginHost.Common.DataContract;
using Microsoft.Extensions.Logging.Abstractions;
using static EVBERO.PluginHost.Common.DataContract.Constant;

var plugin = new Plugin(null, NullLogger<Plugin>.Instance, new MapperConfiguration(config => { }).CreateMapper());
var bag = new DataBag<object>
{
    [Previous_Plugin_Input] = new Dictionary<string, object> { [Plugin_Process_Key_ActivationHistory] = Console.In.ReadToEnd() },
};
var result = await plugin.RunAsync(bag);
foreach (var (key, value) in result.ResultBag.ContextData)
{
    Console.WriteLine($"{key}: {value}");
}
