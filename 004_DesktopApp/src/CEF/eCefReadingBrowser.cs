/*
 * A browser for reading content that neither scrolls nor accepts drops, routes navigation through
 * eCefReadingRequestHandler, and stores image data by id for browser automation.
 */
namespace DesktopApp.CEF
{
	using CefSharp;
	using CefSharp.Handler;
	using DesktopApp.Interfaces;
	using DesktopApp.Utils;
	using MVVM.Utils;
	using System.Collections.Generic;

	internal class eCefReadingBrowser : eCefBrowserBase, IBrowserAutomation
	{
		private Dictionary<string, string> AccessibilityImages { get; } = new Dictionary<string, string>();

		public eCefReadingBrowser() : base(CefUtils.CEF_EMPTY_PAGE_URL, allowScroll: false, allowDrop: false)
		{
			this.RequestHandler = new eCefReadingRequestHandler();
			this.AllowDrop = false;
		}
		public string GetImage(string _id)
		{
			// An unknown id returns null, because TryGetValue leaves the string at its default.
			this.AccessibilityImages.TryGetValue(_id, out string value);
			return value;
		}
		/// <summary>
		/// Adds or overwrites, so putting the same id twice keeps only the later data.
		/// </summary>
		public void PutImage(string _id, string _data)
		{
			if (this.AccessibilityImages.ContainsKey(_id))
			{
				this.AccessibilityImages[_id] = _data;
			}
			else
			{
				this.AccessibilityImages.Add(_id, _data);
			}
		}
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// The stored images are dropped after the base class has disposed the browser.
			this.AccessibilityImages.Clear();
		}
	}
}
