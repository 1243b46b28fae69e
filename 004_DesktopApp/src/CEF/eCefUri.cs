/*
 * URL constants for the embedded browser: a data-URL prefix for inline HTML, the empty page, fixed
 * dummy addresses for blobs, pages and PDFs, and the built-in PDF viewer extension page. Comparing
 * against these constants keeps every check on one exact string.
 */
namespace DesktopApp.CEF
{
	static class eCefUri
	{
		//https://stackoverflow.com/questions/28811005/specifying-data-mime-type-for-data-url
		//https://en.wikipedia.org/wiki/Data_URI_scheme
		//https://www.ietf.org/rfc/rfc2397.txt
		public const string DATA_HTML_URL = "data:text/html";
		public const string CEF_EMPTY_PAGE_URL = "about:blank";
		public const string CEF_DUMMY_BLOB_URL = "blob:http://mailapp.example/";
		public const string CEF_DUMMY_URL = "http://mailapp.example/dummy.html";//https://chromium.googlesource.com/chromiumos/platform/ec/+/master/test/hello_cxx/main.cc
		public const string CEF_PDF_DUMMY_URL = "http://mailapp.example/pdf_viewer.pdf";
		public const string CEF_PDF_EXTENSION_URL = "chrome-extension://mhjfbmdgcfjbbpaeojofohoefgiehjai/index.html";
	}
}
