/*
 * Wraps native e-mail objects so that native callbacks reach managed subscribers as .NET events.
 * Each RaiseEvent overload first writes the event to a lazily created logger and then invokes the
 * matching event with the wrapper as sender. The add executor also records the account's address
 * once its state reaches Completed. The account sorts connection events into SMTP and IMAP
 * streams. Disposal runs managed cleanup, then releases every native handle through nested
 * try/finally blocks, so a failure in one release still lets the rest run.
 */
using System;
using System.Runtime.ExceptionServices;
using std;
using xClientInterfaces;
using System.Data.SqlTypes;
using System.Xml.XPath;
using System.Diagnostics.Tracing;




namespace xClientWithEmailAPI {
using std;










internal partial class eEAAddExecutor : iEAAddExecutor, iListener<EAAddStateChangeEventArgs>, IDisposable
{

/// <summary>
/// Shared by all executors, so each one gets the next logger id the first time it logs: the first
/// gets 0, the second 1, and so on.
/// </summary>
private static int loggerCount;

private string email;

private readonly ExecutorAddHandle mspAddExecutor;

private readonly AddHandlerHandle mspAddHandler;

private iLogger logger;

private bool isDisposed;

public event EventHandler<EAAddStateChangeEventArgs> StateChange= delegate {};



protected void raise_StateChange(object value0, xClientInterfaces.EAAddStateChangeEventArgs value1) { StateChange(value0, value1); }



public virtual string Email




{
get




{
// Stays null until a Completed state change has been raised.
return email;
}
}


public unsafe ExecutorAddNative* Executor




{
get




{
// Raw native pointer taken from the handle; it must not be used after Dispose releases
// mspAddExecutor.
return mspAddExecutor.getref();
}
}


private iLogger Logger
{
get
{
// The logger and its id are fixed on first use, not at construction.
if (logger == null)
{
iLogManager logManager = eClientManager.GetLogManager();
int loggerId = loggerCount;
loggerCount = loggerCount + 1;
logger = logManager.GetLogger(eLogTypes.eLogEAAddExecutor, loggerId);
}
return logger;
}
}


public virtual void RaiseEvent(EAAddStateChangeEventArgs e)




{
iLogger logger = this.Logger;
object[] array = new object[4]
{
((e.CurrState)),
((e.PrevState)),
((e.Error)),
e.Email
};
// Alignments such as {0,-14} left-align each value in a field at least 14 characters wide, so
// successive log lines line up.
logger.Info(" + StateChange(curr:{0,-14}, prev:{1,-14}, error:{2,-14}, email:{3, -14})", array);
// Only a Completed state updates the address; earlier states leave it untouched even if they carry
// one.
if ((e.CurrState) == eEAAddExecutorState.SUCCESS)
{
email = e.Email;
}
var valueOrDefault = this.StateChange;
if (valueOrDefault != null)
{
valueOrDefault(this, e);
}
}


/// <summary>
/// Lets the finally blocks below also run when a native release raises a corrupted-state exception
/// such as an access violation.
/// </summary>
[HandleProcessCorruptedStateExceptions]
protected virtual void Dispose(bool disposing)
{
// A false argument does no work, so nothing is released from a finalizer.
if (disposing)
{
try
{
DisposeManaged();
}
finally
{
try
{
// The handler is released before the executor it belongs to.
mspAddHandler.Dispose();
}
finally
{
mspAddExecutor.Dispose();
}
}
}
}


public void Dispose()
{
Dispose(true);
GC.SuppressFinalize(this);
}
}







internal partial class eEmailAccount : iEmailAccount, iListener<ConnectionStateEventArgs>, iListener<AddressCacheChangeEventArgs>, iListener<RDAccountsRefreshedEventArgs>, IDisposable
{

/// <summary>
/// Counted separately from the executor's counter, so account and executor logger ids each start at
/// 0.
/// </summary>
private static int loggerCount;

private readonly NativeAccount mspAccount;

private readonly NativeRDRefreshHandler mspRDRefreshHandler;

private readonly NativeAddressCacheHandler mspAddressChacheChangeHandler;

private readonly NativeMailHandler mspImapHandler;

private readonly NativeMailHandler mspSmtpHandler;

private eRDAccounts rdAccounts;

private eEAChangeSettingsExecutorSimpleAuth changeSettingsExecutor;

private bool isDisposed;

private iLogger logger;

public virtual event EventHandler SetupSettingsComplete= delegate {};



protected virtual void raise_SetupSettingsComplete(object value0, System.EventArgs value1) { SetupSettingsComplete(value0, value1); }


public virtual event EventHandler<EAConnectionStateChangeEventArgs> SmtpConnectionStateChange= delegate {};



protected virtual void raise_SmtpConnectionStateChange(object value0, EAConnectionStateChangeEventArgs value1) { SmtpConnectionStateChange(value0, value1); }


public virtual event EventHandler<EAConnectionStateChangeEventArgs> ImapConnectionStateChange= delegate {};



protected virtual void raise_ImapConnectionStateChange(object value0, EAConnectionStateChangeEventArgs value1) { ImapConnectionStateChange(value0, value1); }


public virtual event EventHandler<EA_ChangeSettingsStateChangeEventHandlerArgs> ChangeSettingsStateChange= delegate {};



protected virtual void raise_ChangeSettingsStateChange(object value0, EA_ChangeSettingsStateChangeEventHandlerArgs value1) { ChangeSettingsStateChange(value0, value1); }


public virtual event EventHandler AddressCacheChange= delegate {};



protected virtual void raise_AddressCacheChange(object value0, System.EventArgs value1) { AddressCacheChange(value0, value1); }


public virtual event EventHandler RDAccountsRefreshed= delegate {};



protected virtual void raise_RDAccountsRefreshed(object value0, System.EventArgs value1) { RDAccountsRefreshed(value0, value1); }



public virtual iRDAccounts RDAccounts




{
get




{
return rdAccounts;
}
}


private iLogger Logger
{
get
{
if (logger == null)
{
iLogManager logManager = eClientManager.GetLogManager();
int loggerId = loggerCount;
loggerCount = loggerCount + 1;
logger = logManager.GetLogger(eLogTypes.eLogEAccount, loggerId);
}
return logger;
}
}


public override string ToString()




{
object[] array = new object[4]
{
Email,
Status,
ReceiverState,
SenderState
};
return string.Format("{{Email:'{0}', Status:{1}, IMAPState:{2}, SMTPState:{3}}}", array);
}

public virtual void RaiseEvent(RDAccountsRefreshedEventArgs e)




{
iLogger logger = this.Logger;
object[] array = new object[0];
string format = " + RDAccountsRefreshed()";
logger.Info(format, array);
raise_RDAccountsRefreshed(this, e);
}

public virtual void RaiseEvent(AddressCacheChangeEventArgs e)




{
iLogger logger = this.Logger;
object[] array = new object[1]
{
FormatAddressCache(EmailAddressesCache)
};
logger.Info(" + AddressCacheChange({0})", array);
raise_AddressCacheChange(this, e);
}

public virtual void RaiseEvent(ConnectionStateEventArgs e)




{
// Only SMTP and IMAP are handled; any other service type is neither logged nor raised.
switch (e.ServiceType)
{
case ServiceTypeEnum.Smtp:
{
iLogger logger = this.Logger;
object[] array = new object[4]
{
((e.CurrState)),
((e.PrevState)),
((e.Error)),
((e.ConnectionType))
};
logger.Info(" + SmtpConnectionStateChange(curr:{0,-12}, prev:{1,-12}, error:{2}, type:{3})", array);
raise_SmtpConnectionStateChange(this, e);
break;
}

case ServiceTypeEnum.Imap:
{
iLogger logger2 = this.Logger;
object[] array2 = new object[4]
{
((e.CurrState)),
((e.PrevState)),
((e.Error)),
((e.ConnectionType))
};
logger2.Info(" + ImapConnectionStateChange(curr:{0,-12}, prev:{1,-12}, error:{2}, type:{3})", array2);
raise_ImapConnectionStateChange(this, e);
break;
}
}
}

public void RaiseSetupSettingsComplete(EventArgs e)
{
iLogger logger = this.Logger;
object[] array = new object[0];
logger.Info(" + SetupSettingsComplete()", array);
raise_SetupSettingsComplete(this, e);
}

private void OnChangeSettingsStateChange(object sender, EA_ChangeSettingsStateChangeEventHandlerArgs e)
{
iLogger logger = this.Logger;
object[] array = new object[3]
{
((e.CurrState)),
((e.PrevState)),
((e.Error))
};
logger.Info(" + OnChangeSettingsStateChange(curr:{0,-40}, prev:{1,-20}, error:{2})", array);
// Re-raised with the account as sender, whatever sender was passed in.
raise_ChangeSettingsStateChange(this, e);
}

[HandleProcessCorruptedStateExceptions]
protected virtual void Dispose(bool disposing)
{
if (disposing)
{
try
{
DisposeManaged();
}
finally
{
try
{
// Releases run in a fixed order: SMTP, IMAP, address cache, remote-account refresh, then the
// account itself last. Each one sits in its own finally, so every later release still runs if an
// earlier one throws.
mspSmtpHandler.Dispose();
}
finally
{
try
{
mspImapHandler.Dispose();
}
finally
{
try
{
mspAddressChacheChangeHandler.Dispose();
}
finally
{
try
{
mspRDRefreshHandler.Dispose();
}
finally
{
mspAccount.Dispose();
}
}
}
}
}
}
}

public void Dispose()
{
Dispose(true);
GC.SuppressFinalize(this);
}
}
}
