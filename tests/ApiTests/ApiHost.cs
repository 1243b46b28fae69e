using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using xClientInterfaces;

namespace ApiTests
{
    /// <summary>Collects what the wrapper logs, as the app's log manager does.</summary>
    public sealed class TestLogManager : iLogManager
    {
        public readonly List<string> Lines = new List<string>();

        private sealed class Logger : iLogger
        {
            private readonly TestLogManager owner;
            public Logger(TestLogManager owner) { this.owner = owner; }
            private void Add(string message, object[] args)
            {
                lock (owner.Lines) owner.Lines.Add(args == null || args.Length == 0 ? message : string.Format(message, args));
            }
            public void Info(string message, params object[] args) => Add(message, args);
            public void Info(string message) => Add(message, null);
            public void Trace(string message, params object[] args) => Add(message, args);
            public void Trace(string message) => Add(message, null);
            public void Debug(string message, params object[] args) => Add(message, args);
            public void Warn(string message, params object[] args) => Add(message, args);
            public void Error(string message, params object[] args) => Add(message, args);
        }

        public iLogger GetLogger(eLogTypes type, int index) => new Logger(this);
        public iLogger GetLogger(eLogTypes type) => new Logger(this);
    }

    /// <summary>A client over a data folder, made the way the app makes it: by reflection.</summary>
    public sealed class ApiHost : IDisposable
    {
        public static readonly TestLogManager Log = new TestLogManager();

        public ApiHost(string folder = null)
        {
            Folder = folder ?? Path.Combine(Path.GetTempPath(), "api-tests", Guid.NewGuid().ToString("N"));
            Manager = NewManager();
            CreateResult = Manager.CreateClient(Path.Combine(Folder, "data"), Path.Combine(Folder, "logs"), out eLibraryInitResult init);
            InitResult = init;
            Pump();
        }

        public static iClientManager NewManager()
        {
            Type type = Assembly.Load("client_with_email_wrap").GetType("xClientWithEmailAPI.eClientManager");
            return (iClientManager)Activator.CreateInstance(type, new Version(1, 0), Log);
        }

        public string Folder { get; }
        public iClientManager Manager { get; }
        public iClient Client => Manager.Client;
        public eClientCreateResult CreateResult { get; }
        public eLibraryInitResult InitResult { get; }

        /// <summary>Runs the client's update pump a few times, as the app's timer does.</summary>
        public void Pump(int times = 3)
        {
            for (int i = 0; i < times; i++) Client?.Update();
        }

        /// <summary>Adds an IMAP/SMTP account with its settings and waits for the add to end.</summary>
        public iEmailAccount AddAccount(string email, string password = "secret")
        {
            Client.EmailAccounts.AddSimple(eEmailServiceType.SMTP_IMAP, email, email, password, false, string.Empty);
            iEAAddExecutor executor = null;
            // The app takes the add executor from the event's sender.
            Client.EmailAccounts.AddingStateChange += (s, e) => executor = (iEAAddExecutor)s;
            Pump();
            executor.SetupIMAPSettings(Manager.CreateEmailConnectionSettings("imap.example.org", 993, eConnectionEncryption.SSL_OR_TLS), email);
            Pump();
            executor.SetupSMTPSettings(Manager.CreateEmailConnectionSettings("smtp.example.org", 465, eConnectionEncryption.SSL_OR_TLS), false);
            Pump();
            return Client.EmailAccounts.Find(email);
        }

        /// <summary>
        /// Adds an RD account at the service to the email account and authorizes it: a new user sets
        /// the password, a known one gives it.
        /// </summary>
        public iRDAccount AddAuthorizedRD(iEmailAccount account, string service = "service.example", string password = "pw")
        {
            account.RDAccounts.GetAddExecutor(service).Start();
            Pump();
            iRDAccount rd = account.RDAccounts.Find(service);
            iRDAuthorizationExecutor authorization = rd.GetAuthorizingExecutor();
            authorization.Start();
            Pump();
            if (authorization.State == eRDAuthorizationState.WAIT_AUTH_SET) authorization.SetupPassword(password);
            else authorization.CheckPassword(password);
            Pump();
            return rd;
        }

        public void Dispose()
        {
            Manager.DestroyClient();
            Pump();
            Manager.Dispose();
        }
    }
}
