// Stand-in for the Aliyun SMS SDK (aliyun-net-sdk-core + aliyun-net-sdk-dysmsapi; not served): the members
// the project calls. Instead of sending a text message it appends one line per message (time, phone, sign,
// template, template parameters, out id; tab-separated) to the outbox file named by the environment
// variable LANNOVIK_SMS_OUTBOX (default sms_outbox.txt in the current directory), and answers as the
// service does: Code "OK" with a new BizId and RequestId, or the service's error code for a bad request.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Aliyun.Acs.Core.Exceptions;
using Aliyun.Acs.Core.Profile;

namespace Aliyun.Acs.Core.Http
{
    /// <summary>HTTP method of a request (the stand-in sends nothing; the type keeps this namespace importable).</summary>
    public enum MethodType { GET, POST }
}

namespace Aliyun.Acs.Core.Profile
{
    public interface IClientProfile
    {
        string RegionId { get; }
        string AccessKeyId { get; }
    }

    public class DefaultProfile : IClientProfile
    {
        private DefaultProfile(string regionId, string accessKeyId) { RegionId = regionId; AccessKeyId = accessKeyId; }
        public string RegionId { get; }
        public string AccessKeyId { get; }

        public static DefaultProfile GetProfile(string regionId, string accessKeyId, string accessKeySecret)
            => new DefaultProfile(regionId, accessKeyId);

        /// <summary>Accepted and ignored: the stand-in reaches no endpoint.</summary>
        public static void AddEndpoint(string endpointName, string regionId, string product, string domain) { }
    }
}

namespace Aliyun.Acs.Core.Exceptions
{
    public class ClientException : Exception
    {
        public ClientException(string errorCode, string errorMessage) : base(errorCode + " : " + errorMessage)
        { ErrorCode = errorCode; ErrorMessage = errorMessage; }
        public string ErrorCode { get; }
        public string ErrorMessage { get; }
    }

    public class ServerException : ClientException
    {
        public ServerException(string errorCode, string errorMessage) : base(errorCode, errorMessage) { }
    }
}

namespace Aliyun.Acs.Core
{
    public abstract class AcsResponse
    {
        public string RequestId { get; set; }
    }

    public abstract class AcsRequest<T> where T : AcsResponse
    {
        internal abstract T Answer(IClientProfile profile);
    }

    public interface IAcsClient
    {
        T GetAcsResponse<T>(AcsRequest<T> request) where T : AcsResponse;
    }

    public class DefaultAcsClient : IAcsClient
    {
        private readonly IClientProfile profile;
        public DefaultAcsClient(IClientProfile profile) { this.profile = profile; }

        public T GetAcsResponse<T>(AcsRequest<T> request) where T : AcsResponse
        {
            if (request == null) throw new ClientException("SDK.InvalidRequest", "request is null");
            if (string.IsNullOrEmpty(profile?.AccessKeyId))
                throw new ServerException("InvalidAccessKeyId.NotFound", "Specified access key is not found.");
            return request.Answer(profile);
        }
    }
}

namespace Aliyun.Acs.Dysmsapi.Model.V20170525
{
    using Aliyun.Acs.Core;

    public class SendSmsResponse : AcsResponse
    {
        public string Code { get; set; }
        public string Message { get; set; }
        public string BizId { get; set; }
    }

    public class SendSmsRequest : AcsRequest<SendSmsResponse>
    {
        private static readonly object outboxLock = new object();
        private static readonly Regex phone = new Regex(@"^\+?\d{5,20}$");

        public string PhoneNumbers { get; set; }
        public string SignName { get; set; }
        public string TemplateCode { get; set; }
        public string TemplateParam { get; set; }
        public string OutId { get; set; }

        internal override SendSmsResponse Answer(IClientProfile profile)
        {
            var answer = new SendSmsResponse { RequestId = Guid.NewGuid().ToString().ToUpperInvariant() };
            string[] numbers = (PhoneNumbers ?? "").Split(',');
            foreach (string n in numbers)
                if (!phone.IsMatch(n.Trim()))
                { answer.Code = "isv.MOBILE_NUMBER_ILLEGAL"; answer.Message = "invalid mobile number"; return answer; }
            if (string.IsNullOrWhiteSpace(TemplateCode))
            { answer.Code = "isv.SMS_TEMPLATE_ILLEGAL"; answer.Message = "The specified template is illegal"; return answer; }

            string path = Environment.GetEnvironmentVariable("LANNOVIK_SMS_OUTBOX");
            if (string.IsNullOrEmpty(path)) path = "sms_outbox.txt";
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            var lines = new StringBuilder();
            foreach (string n in numbers)
                lines.Append(string.Join("\t", time, n.Trim(), Clean(SignName), Clean(TemplateCode), Clean(TemplateParam), Clean(OutId)))
                     .Append('\n');
            try { lock (outboxLock) File.AppendAllText(path, lines.ToString(), new UTF8Encoding(false)); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            { throw new ClientException("SDK.ServerUnreachable", "Could not write the outbox " + path + ": " + e.Message); }

            answer.Code = "OK";
            answer.Message = "OK";
            answer.BizId = DateTime.UtcNow.Ticks.ToString() + "^" + Guid.NewGuid().ToString("N").Substring(0, 8);
            return answer;
        }

        private static string Clean(string s) => (s ?? "").Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
    }
}
