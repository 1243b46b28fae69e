using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Linq;
using xClientInterfaces;

using static DesktopApp.Extensions.eEmailExtension;

namespace DesktopApp.Services
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum WebResponceTypeEnum
    {
        CheckVersion,
        AccountLogin,
        ServiceList,
        ObtainedLink,
        FailRecipients,
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum WebResponceResultEnum
    {
        OK,
        FAIL,
    }

    internal interface IWebMessage
    {
        WebResponceTypeEnum Type { get; }
        WebResponceResultEnum Result { get; }
    }

    internal class WebMessage : IWebMessage
    {
        public WebResponceTypeEnum Type { get; }
        public WebResponceResultEnum Result => GetResult();

        protected WebMessage(WebResponceTypeEnum type)
        {
            Type = type;
        }

        protected virtual WebResponceResultEnum GetResult() => WebResponceResultEnum.OK;
    }

    internal class WebMessageCheckVersion : WebMessage
    {
        public Version Version { get; }

        public WebMessageCheckVersion(Version version) :
            base(WebResponceTypeEnum.CheckVersion)
        {
            Version = version;
        }

        protected override WebResponceResultEnum GetResult() =>
            Version == null ? WebResponceResultEnum.FAIL : base.GetResult();
    }

    internal class WebMessageFailRecipients : WebMessage
    {
        [JsonRequired]
        private IEnumerable<AddressInfo> FailedRecipients { get; }

        public WebMessageFailRecipients(IEnumerable<AddressInfo> failedRecipients) :
            base(WebResponceTypeEnum.FailRecipients)
        {
            FailedRecipients = failedRecipients.ToList();
        }
    }

    internal class WebMessageObtainedLink : WebMessage
    {
        private iStealthLink link;
        public string Subject { get; }
        public DateTime Sent { get; }
        public string Link => link?.Value;

        public WebMessageObtainedLink(string subject, DateTime sent, iStealthLink link) :
            base(WebResponceTypeEnum.ObtainedLink)
        {
            Subject = subject;
            Sent = sent;
            this.link = link;
        }

        protected override WebResponceResultEnum GetResult() =>
            link == null || !link.IsValid ? WebResponceResultEnum.FAIL : base.GetResult();
    }

    internal class WebMessageAccount : WebMessage
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public eRDAccountType AccountType { get; set; }
        public string Account { get; set; }
        public string Service { get; set; }

        public WebMessageAccount() :
            base(WebResponceTypeEnum.AccountLogin) { }

        protected override WebResponceResultEnum GetResult()
        {
            if (!Account.IsValidAddress())
                return WebResponceResultEnum.FAIL;

            if (string.IsNullOrEmpty(Service))
                return WebResponceResultEnum.FAIL;

            return base.GetResult();
        }
    }

    internal class WebMessageServices : WebMessage
    {
        public string[] Services { get; }

        public WebMessageServices(IEnumerable<string> services) :
            base(WebResponceTypeEnum.ServiceList)
        {
            Services = services.ToArray();
        }

        protected override WebResponceResultEnum GetResult() =>
            Services == null ? WebResponceResultEnum.FAIL : base.GetResult();
    }
}
