/*
 * Contract for a disposable, focusable HTML editor. It takes HTML and editing commands. Its
 * content, command-state and paste methods all return void, so results come back through events:
 * content changes, oversized pastes, fetched body content and font-size updates.
 * CancelTryGetInputedBodyContent pairs with TryGetInputedBodyContent.
 */
using System;

using DesktopApp.CEF.Compose;


namespace DesktopApp.Interfaces
{
	interface IEditableBrowser:IDisposable,IFocusable
	{
		event Action<string>													OnContentChanged;
		event Action															OnPasteLTMaxSize;
		event EventHandler<eGetInputedBodyContentArgs>							OnInputedBodyContentGot;
		event Action<int>														OnFormatFontSizeUpdated;

		void ExecCommand(string aCommandName, bool aShowDefaultUI = true, string aValueArgument = null);
		void SetHTML(string _content);

		void TryGetInputedBodyContent();
		void CancelTryGetInputedBodyContent();

		void AddEmbeddedeImageFromFile(string _base64, bool _isFocused);

		void QueryCommandEnabled();
		void ExecPaste(bool _asPlainText, string _text);
	}
}
