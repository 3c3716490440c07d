// Plain stand-in for WSE 2.0 (Microsoft.Web.Services2), which no package registry here serves.
// It keeps the security tokens and elements that the caller adds, but signs nothing and adds no
// security header: the call goes out as plain SOAP through SoapHttpClientProtocol.
// Only the members that the project calls.
using System.Collections;
using System.Web.Services.Protocols;

namespace Microsoft.Web.Services2
{
    public class WebServicesClientProtocol : SoapHttpClientProtocol
    {
        private readonly SoapContext _requestSoapContext = new SoapContext();

        public SoapContext RequestSoapContext
        {
            get { return _requestSoapContext; }
        }
    }

    public class SoapContext
    {
        private readonly Security.Security _security = new Security.Security();

        public Security.Security Security
        {
            get { return _security; }
        }
    }
}

namespace Microsoft.Web.Services2.Security
{
    public class Security
    {
        public readonly ArrayList Tokens = new ArrayList();
        public readonly ArrayList Elements = new ArrayList();
    }

    [System.Flags]
    public enum SignatureOptions
    {
        IncludeSoapBody = 1
    }

    public class MessageSignature
    {
        public readonly Tokens.UsernameToken Token;
        public SignatureOptions SignatureOptions;

        public MessageSignature(Tokens.UsernameToken token)
        {
            Token = token;
        }
    }
}

namespace Microsoft.Web.Services2.Security.Tokens
{
    public enum PasswordOption
    {
        SendNone
    }

    public class UsernameToken
    {
        public readonly string Username;
        public readonly string Password;
        public readonly PasswordOption PasswordOption;

        public UsernameToken(string username, string password, PasswordOption passwordOption)
        {
            Username = username;
            Password = password;
            PasswordOption = passwordOption;
        }
    }
}
