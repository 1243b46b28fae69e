/*
 * Splits command-line link strings into link text and typed arguments, turns the link text into
 * link objects, and checks whether an email account is connected and authorized for a link's
 * service. Both the parsing and the credential checks go through one shared client manager for
 * logging and account lookups. LogManager supplies NLog-backed loggers named after log types, and
 * ReconfigLogTargets rewrites the file paths of file targets.
 */
using DesktopApp.Services;
using MVVM;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using xClientInterfaces;
using static DesktopApp.App;

namespace DesktopApp.Model
{
	internal static class ClientModelController
	{
		internal static bool ParseCommand(string commandLine, out string linkText, out Dictionary<string, object> args)
		{
			try
			{
				clientManager.Logger?.Info(@"ParseCommand({0})", commandLine);

				linkText = commandLine;
				args = new Dictionary<string, object>();

				if (!string.IsNullOrEmpty(commandLine))
				{
					var baseCommand = new Uri(commandLine);

					var index = commandLine.IndexOf(baseCommand.Host, StringComparison.OrdinalIgnoreCase);
					// When the host is not found (-1) or sits at position 0, the whole command
					// stays as linkText and no arguments are parsed.
					if (index > 0)
					{
						linkText = commandLine.Substring(0, index + baseCommand.Host.Length);

						var queryString = baseCommand.Query;
						if (!string.IsNullOrEmpty(queryString))
						{
							// Query begins with '?', which Substring(1) removes. Pieces without
							// '=' are dropped, and for a repeated key the last one wins, so
							// "a=1&a=2" keeps "a=2". Grouping is case-sensitive, while the switch
							// below compares keys in lower case.
							var parameters = queryString.Substring(1).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
								.Where(p => p.IndexOf('=') >= 0)
								.GroupBy(p => p.Substring(0, p.IndexOf('=')))
								.Select(g => g.Last())
								.ToArray();

							if (parameters != null && parameters.Any())
								args = parameters.ToDictionary(k => k.Substring(0, k.IndexOf('=')), v =>
								{
									var index = v.IndexOf('=');
									var paramType = v.Substring(0, index);
									var paramJson = Uri.UnescapeDataString(v.Substring(index + 1));

									try
									{
										// to, cc and bcc become string arrays split on ';'. bounds
										// becomes a Bounds object, and every other value is parsed
										// as generic JSON. Values that cannot be read as JSON fall
										// back to the unescaped raw text.
										switch (paramType.ToLower())
										{
											case @"to":
											case @"cc":
											case @"bcc":
												return paramJson.Split(';');

											case @"bounds":
												return JsonConvert.DeserializeObject<Bounds>(paramJson);

											default:
												return JsonConvert.DeserializeObject(paramJson);
										}
									}
									catch (JsonReaderException)
									{
										return paramJson;
									}
									catch (Exception x)
									{
										clientManager.Logger?.Warn(@"ParseArg({0}) => error.{1}{2}", v, Environment.NewLine, x.ToString());
										return paramJson;
									}
								});
						}
					}
				}

				return !string.IsNullOrEmpty(linkText);
			}
			catch (Exception x)
			{
				linkText = null;
				args = null;
				clientManager.Logger?.Error(@"ParseCommand({0}) => error.{1}{2}", commandLine, Environment.NewLine, x.ToString());
				return false;
			}
		}

		internal static bool ParseLink(string commandLine, out iStealthLink link, out Dictionary<string, object> args)
		{
			link = null;
			
			// Fails only when ParseCommand fails. On success the client manager builds the link
			// from the host-terminated link text.
			if (!ParseCommand(commandLine, out var linkText, out args))
				return false;

			link = clientManager.ClientManager.CreateLink(linkText);

			return true;
		}

		/// <summary>
		/// Same as the three-argument form, with the parsed arguments discarded.
		/// </summary>
		internal static bool ParseLink(string commandLine, out iStealthLink link) => ParseLink(commandLine, out link, out _);

		/// <summary>
		/// Returns true only when the client is initialized, the named account exists with a
		/// connected receiver, and that account holds an authorized service account for
		/// link.ServiceId. The finally block logs the exit on every return path.
		/// </summary>
		internal static bool CheckActiveCredential(string email, iStealthLink link)
		{
			try
			{
				clientManager.Logger.Debug($@" > CheckActiveCredential({email}: {link})");

				if (clientManager.Client.State != eClientState.INITIALIZED ||
					clientManager.Client.EmailAccounts == null)
					return false;

				var eAccount = clientManager.Client.EmailAccounts.Find(email);
				if (eAccount == null ||
					eAccount.ReceiverState != eEmailConnectionState.CONNECTED)
					return false;

				var id = link.ServiceId;
				var rdAccount = eAccount.RDAccounts.Find(id);
				if (rdAccount == null ||
					rdAccount.State != eRDState.AUTHORIZED)
					return false;

				return true;
			}
			finally
			{
				clientManager.Logger.Debug($@" < CheckActiveCredential({email}: {link})");
			}
		}

		/// <summary>
		/// Picks an account automatically only when settings allow a single email account and
		/// exactly one account exists. email stays null on every false return, and the exit line is
		/// logged only on success.
		/// </summary>
		internal static bool CheckActiveCredentials(iStealthLink link, out string email)
		{
			clientManager.Logger.Info($@" > CheckActiveCredentials({link})");

			email = null;

            // если разрешен выбор только одного аккаунта, то
			var allReportAsArrived = App.GetService<ISettingsService>().SingleEmailAccount;
			if (!allReportAsArrived)
				return false;

            // если клиент в состоянии, где аккаунты вообще недоступны, то выходим
			if (clientManager.Client.State != eClientState.INITIALIZED ||
				clientManager.Client.EmailAccounts == null)
				return false;

            // если аккаунтов не 1, то выходим
            if (clientManager.Client.EmailAccounts.Items.Count() != 1)
				return false;

			var eAccount = clientManager.Client.EmailAccounts.Items.First();
			if (eAccount == null ||
				eAccount.ReceiverState != eEmailConnectionState.CONNECTED)
				return false;

			var id = link.ServiceId;
			var rdAccount = eAccount.RDAccounts.Find(id);
			if (rdAccount == null ||
				rdAccount.State != eRDState.AUTHORIZED)
				return false;

            // авторизуемся под первым аккаунтом
			email = eAccount.Email;

			clientManager.Logger.Info($@" < CheckActiveCredentials({link}) <= {email}");

			return true;
		}

		/// <summary>
		/// Assigned once when the class is first used; all methods here share this instance.
		/// </summary>
		private static readonly eClientManager clientManager = eClientManager.Instance();
	}

	internal class LogManager: iLogManager
	{
		/// <summary>
		/// Creates the NLog logger on first use via ??= and reuses it afterwards.
		/// </summary>
		private class Logger : iLogger
		{
			private readonly string name;
			private NLog.ILogger logger;

			private NLog.ILogger nLogger => logger ??= NLog.LogManager.GetLogger(name);

			public Logger(string name) => this.name = name;

			public void Info(string message, params object[] args) => nLogger.Info(message, args);
			public void Info(string message) => nLogger.Info(message);
			public void Trace(string message, params object[] args) => nLogger.Trace(message, args);
			public void Trace(string message) => nLogger.Trace(message);
			public void Debug(string message, params object[] args) => nLogger.Debug(message, args);
			public void Warn(string message, params object[] args) => nLogger.Warn(message, args);
			public void Error(string message, params object[] args) => nLogger.Error(message, args);
		}

		/// <summary>
		/// Maps UI log types to fixed logger names, and unlisted types get "DummyLogger". Each call
		/// returns a new wrapper.
		/// </summary>
		public static iLogger GetLogger(Enums.eUILogType _type)
		{
			switch (_type)
			{
				case Enums.eUILogType.APP:					return new Logger("App");
				case Enums.eUILogType.MAIN_WINDOW:			return new Logger("MainWindow");
				case Enums.eUILogType.MODEL:				return new Logger("Model");
				case Enums.eUILogType.EMAIL_COMPOSE_CONTROL:return new Logger("EmailComposeControl");
				case Enums.eUILogType.OPEN_VM:				return new Logger("OpenVM");
				case Enums.eUILogType.MAIN_VM:				return new Logger("MainVM");
				default:									return new Logger("DummyLogger");
			}
		}

		/// <summary>
		/// Every type not listed, including the indexed ones, falls through to "RdAccounts".
		/// </summary>
		public iLogger GetLogger(eLogTypes type)
		{
			switch (type)
			{
				case eLogTypes.eLogManager:		return new Logger("Manager");
				case eLogTypes.eLogClient:		return new Logger("Client");
				case eLogTypes.eLogEAccounts:	return new Logger("EAccounts");
				default:							return new Logger("RdAccounts");
			}
		}

		/// <summary>
		/// The index is appended to the logger name, so eLogEAccount with 3 gives "EAccount_3".
		/// </summary>
		public iLogger GetLogger(eLogTypes type, int index)
		{
			switch (type)
			{
				case eLogTypes.eLogEAccount:		return new Logger($"EAccount_{index}");
				case eLogTypes.eLogRdAccounts:	return new Logger($"RdAccounts_{index}");
				case eLogTypes.eLogRdAccount:	return new Logger($"RdAccount_{index}");
				case eLogTypes.eLogRdAuthorization:		return new Logger($"RdAccount_{index}_Authorization");
				case eLogTypes.eLogCryptomailLoader:		return new Logger($"CLoader_{index}");
				case eLogTypes.eLogCryptomailSender:		return new Logger($"CSender_{index}");
				case eLogTypes.eLogAttachUpload:	return new Logger($"CAttachUpload_{index}");

				case eLogTypes.eLogEAAddExecutor:		return new Logger($"CEAAddExecutor_{index}");
				case eLogTypes.eLogRDAddExecutor:		return new Logger($"RdAddExecutor_{index}");

				case eLogTypes.eLogEAChangeSettingsExecutor:	return new Logger($"CEAChangeSettingsExecutor_{index}");
				default:							return new Logger("DummyLogger");
			}
		}

		/// <summary>
		/// Replaces ${basedir} with the app data directory and ${shortdate} with today's date in
		/// yyyy-MM-dd form, then turns '/' into '\'. The date is fixed at call time, and
		/// ReconfigExistingLoggers then applies the new paths to loggers that already exist.
		/// </summary>
		public static void ReconfigLogTargets()
		{
			var addinDataDir = Utils.FilesHelper.GetAppDataDir();
			var addinShortDate = DateTime.Now.ToString(@"yyyy-MM-dd");

			// All is used only to visit every target; the lambda always returns true, so no target
			// stops the walk.
			NLog.LogManager.Configuration.AllTargets.All(t =>
			{
				if (t is NLog.Targets.FileTarget fileTarget)
				{
					// The cast assumes each file target's FileName is a SimpleLayout whose raw
					// text holds the placeholders.
					var fileName = ((NLog.Layouts.SimpleLayout)fileTarget.FileName).Text;
					var replacedFileName = fileName
							.Replace(@"${basedir}", addinDataDir)
							.Replace(@"${shortdate}", addinShortDate)
							.Replace('/', '\\')
						;
					fileTarget.FileName = replacedFileName;
				}
				return true;
			});

			NLog.LogManager.ReconfigExistingLoggers();
		}
	}
}
