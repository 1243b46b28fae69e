// Stand-in for the native mail, crypto and secure-delivery core (which can't be had): the client.
// It keeps its state in core.xml under the client's data folder, runs the state machines with
// xClientInterfaces' states, and calls the wrapper's listeners from Update(), which the app pumps.
// No mail protocol, crypto or server is rebuilt here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using xClientInterfaces;

namespace xClientWithEmail
{
    /// <summary>A listener's registration; disposing it detaches the listener.</summary>
    public sealed class Subscription : IDisposable
    {
        private Action remove;
        public Subscription(Action remove) { this.remove = remove; }
        public void Dispose() { remove?.Invoke(); remove = null; }
    }

    /// <summary>The wrapper's listeners of one kind of notification, called from the client's Update().</summary>
    public sealed class Listeners<T>
    {
        private readonly CoreClient client;
        private readonly List<Action<T>> items = new List<Action<T>>();

        public Listeners(CoreClient client) { this.client = client; }

        public Subscription Add(Action<T> listener)
        {
            items.Add(listener);
            return new Subscription(() => items.Remove(listener));
        }

        public void Raise(T args)
        {
            client.Post(() => { foreach (var listener in items.ToArray()) listener(args); });
        }
    }

    public sealed partial class CoreClient : IDisposable
    {
        private const string StoreFile = "core.xml";
        private readonly Queue<Action> queue = new Queue<Action>();
        private CoreSignIn signIn;

        public string WorkPath { get; }
        public StoreData Data { get; }
        public eClientState State { get; private set; }
        public Listeners<ClientStateChangeEventArgs> StateListeners { get; }
        public CoreEmailAccounts EmailAccounts { get; }
        public CoreCryptomail Cryptomail { get; }
        public DateTime LastUIActive { get; private set; } = DateTime.UtcNow;

        /// <summary>The OAuth2 sign-in stand-in, started at the first OAuth2 add.</summary>
        public CoreSignIn SignIn => signIn ?? (signIn = new CoreSignIn());

        private CoreClient(string workPath, StoreData data)
        {
            WorkPath = workPath;
            Data = data;
            State = eClientState.INITIALIZING_START;
            StateListeners = new Listeners<ClientStateChangeEventArgs>(this);
            EmailAccounts = new CoreEmailAccounts(this);
            Cryptomail = new CoreCryptomail(this);
            Post(() => SetState(eClientState.INITIALIZED));
        }

        /// <summary>Opens the client's store in workPath; null when it can't be read.</summary>
        public static CoreClient Create(string workPath)
        {
            string file = Path.Combine(workPath, StoreFile);
            try
            {
                StoreData data = new StoreData();
                if (File.Exists(file))
                {
                    using (var stream = File.OpenRead(file))
                    {
                        data = (StoreData)new XmlSerializer(typeof(StoreData)).Deserialize(stream);
                    }
                }
                return new CoreClient(workPath, data);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void Save()
        {
            string file = Path.Combine(WorkPath, StoreFile);
            using (var stream = File.Create(file))
            {
                new XmlSerializer(typeof(StoreData)).Serialize(stream, Data);
            }
        }

        public void Post(Action action)
        {
            lock (queue) queue.Enqueue(action);
        }

        /// <summary>Runs what is due, including what that posts in turn.</summary>
        public void Update()
        {
            for (int i = 0; i < 10000; i++)
            {
                Action action;
                lock (queue)
                {
                    if (queue.Count == 0) break;
                    action = queue.Dequeue();
                }
                action();
            }
            OnUpdate();
        }

        partial void OnUpdate();

        public void UpdateUIActive() => LastUIActive = DateTime.UtcNow;

        public void SetState(eClientState state)
        {
            eClientState prev = State;
            State = state;
            StateListeners.Raise(new ClientStateChangeEventArgs(state, prev));
        }

        public void Suspend()
        {
            SetState(eClientState.SUSPENDING);
            Post(() => SetState(eClientState.SUSPENDED));
        }

        public void Resume() => SetState(eClientState.INITIALIZED);

        public void SetupSettings(bool useExtraLock, eDropAuthorizationTimeout timeout)
        {
            Data.UseExtraLock = useExtraLock;
            Data.DropAuthorizationTimeout = timeout;
            Save();
        }

        public void SetupCrashReportSettings(sCrashReportSettings settings)
        {
            Data.CrashReportEnabled = settings.Enabled;
            Data.CrashReportOnlyWithWifi = settings.OnlyWithWifi;
            Data.CrashReportSendAutomatically = settings.SendAutomatically;
            Save();
        }

        /// <summary>
        /// Takes the dump away from the dump folder into the reports under the data folder, its info
        /// beside it; sending them on is a server's job.
        /// </summary>
        public void ReportCrash(sCrashReportInfo info)
        {
            string folder = Path.Combine(WorkPath, "crash-reports");
            Directory.CreateDirectory(folder);
            string report = Path.Combine(folder, DateTime.UtcNow.Ticks + "-" + Path.GetFileName(info.PathToDump));
            File.WriteAllText(report + ".txt", info.ToString());
            if (File.Exists(info.PathToDump)) File.Move(info.PathToDump, report);
        }

        /// <summary>Starts closing: CLOSING_START, CLOSING_PROCESS, then CLOSED at the next Update().</summary>
        public bool Close()
        {
            if (State >= eClientState.CLOSING_START) return false;
            SetState(eClientState.CLOSING_START);
            Post(() =>
            {
                SetState(eClientState.CLOSING_PROCESS);
                SetState(eClientState.CLOSED);
            });
            return true;
        }

        public void Dispose()
        {
            signIn?.Dispose();
        }
    }

    /// <summary>What the core keeps under the data folder.</summary>
    public partial class StoreData
    {
        public bool UseExtraLock;
        public eDropAuthorizationTimeout DropAuthorizationTimeout;
        public bool CrashReportEnabled;
        public bool CrashReportOnlyWithWifi;
        public bool CrashReportSendAutomatically;
        public List<EmailAccountData> EmailAccounts = new List<EmailAccountData>();
    }
}
