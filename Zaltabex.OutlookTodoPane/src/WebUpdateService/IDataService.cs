using System.Xml.Serialization;
using System.ServiceModel;
using System.Threading.Tasks;
using System.CodeDom.Compiler;

namespace Zaltabex.OutlookTodoPane.WebUpdateService
{ 
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName="WebUpdateService.IDataService")]
    public interface IDataService
    {
        [OperationContract(Action="http://tempuri.org/IDataService/DoVersionCheck", ReplyAction="http://tempuri.org/IDataService/DoVersionCheckResponse")]
        string DoVersionCheck(string checkValue, string checkKey);
        
        [OperationContract(Action="http://tempuri.org/IDataService/DoVersionCheck", ReplyAction="http://tempuri.org/IDataService/DoVersionCheckResponse")]
        Task<string> DoVersionCheckAsync(string checkValue, string checkKey);
        
        [OperationContract(Action="http://tempuri.org/IDataService/ActivateTrail", ReplyAction="http://tempuri.org/IDataService/ActivateTrailResponse")]
        string ActivateTrail(string checkValue, string checkKey);
        
        [OperationContract(Action="http://tempuri.org/IDataService/ActivateTrail", ReplyAction="http://tempuri.org/IDataService/ActivateTrailResponse")]
        Task<string> ActivateTrailAsync(string checkValue, string checkKey);
        
        [OperationContract(Action="http://tempuri.org/IDataService/DisableClient", ReplyAction="http://tempuri.org/IDataService/DisableClientResponse")]
        bool DisableClient(string checkValue);
        
        [OperationContract(Action="http://tempuri.org/IDataService/DisableClient", ReplyAction="http://tempuri.org/IDataService/DisableClientResponse")]
        Task<bool> DisableClientAsync(string checkValue);
        
        [OperationContract(Action="http://tempuri.org/IDataService/UpdateCustomer", ReplyAction="http://tempuri.org/IDataService/UpdateCustomerResponse")]
        bool UpdateCustomer(string checkValue);
        
        [OperationContract(Action="http://tempuri.org/IDataService/UpdateCustomer", ReplyAction="http://tempuri.org/IDataService/UpdateCustomerResponse")]
        Task<bool> UpdateCustomerAsync(string checkValue);
        
        [OperationContract(Action="http://tempuri.org/IDataService/CustomerExists", ReplyAction="http://tempuri.org/IDataService/CustomerExistsResponse")]
        bool CustomerExists(string checkValue);
        
        [OperationContract(Action="http://tempuri.org/IDataService/CustomerExists", ReplyAction="http://tempuri.org/IDataService/CustomerExistsResponse")]
        Task<bool> CustomerExistsAsync(string checkValue);
    }
}
