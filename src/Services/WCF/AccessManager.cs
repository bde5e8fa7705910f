/*
 * Declares the logon service contract in the Begin/End asynchronous pattern, and a client that
 * forwards each call to its WCF channel. A caller starts Logon or Logout with the Begin method. It
 * later passes the returned IAsyncResult to the matching End method to get the LogonResponse or
 * the logout string, and each End call needs the IAsyncResult of its own Begin.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Account.Services.Logon_Service
{
    /// <summary>The contract of WCF_MFORCE/AccessManager.svc: logging on gives the signature
    /// that the ExtractManager operations want; logging off forgets it.</summary>
    [ServiceContract(Name = "IAccessManager", Namespace = "http://tempuri.org/")]
    public interface IAccessManager
    {
        /// <summary>
        /// With AsyncPattern set, each Begin/End pair is one operation on the wire, named without
        /// the Begin prefix.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginLogon(AccessCredentials credentials, AsyncCallback callback, object asyncState);
        LogonResponse EndLogon(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginLogout(string signature, AsyncCallback callback, object asyncState);
        string EndLogout(IAsyncResult result);
    }

    /// <summary>
    /// Built from a binding and an address given by the caller; it adds nothing to the calls it
    /// forwards.
    /// </summary>
    public class AccessManagerClient : ClientBase<IAccessManager>, IAccessManager
    {
        public AccessManagerClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public IAsyncResult BeginLogon(AccessCredentials credentials, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginLogon(credentials, callback, asyncState);
        }

        public LogonResponse EndLogon(IAsyncResult result)
        {
            return Channel.EndLogon(result);
        }

        public IAsyncResult BeginLogout(string signature, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginLogout(signature, callback, asyncState);
        }

        public string EndLogout(IAsyncResult result)
        {
            return Channel.EndLogout(result);
        }
    }
}
