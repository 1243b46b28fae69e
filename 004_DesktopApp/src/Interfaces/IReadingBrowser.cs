/*
 * Disposable, clearable reading view that shows HTML and takes embedded images by id.
 */
using System;

namespace DesktopApp.Interfaces
{
	interface IReadingBrowser:IDisposable,IClearable
	{
		void SetHTML			(string _content);

		void AddEmbeddedImage	(string _id, string _content);
	}
}
