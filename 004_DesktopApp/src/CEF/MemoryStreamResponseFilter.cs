using CefSharp;
using System;
using System.IO;

namespace DesktopApp.CEF
{
	/// <summary>
	/// Passes the response through unchanged. For images, it also reports the bytes as base64
	/// together with the URL and MIME type.
	/// </summary>
	internal class MemoryStreamResponseFilter : IResponseFilter
	{
		private Action<string, string, string> action;
		private string url;
		private ResourceType type;
		private string mimeType;
		public MemoryStreamResponseFilter(ResourceType _type, string _mimeType, Action<string, string, string> _stream, string _url)
		{
			this.action = _stream;
			this.url = _url;
			this.type = _type;
			this.mimeType = _mimeType;
		}

		public void Dispose()
		{ }

		public FilterStatus Filter(Stream dataIn, out long dataInRead, Stream dataOut, out long dataOutWritten)
		{
			if (dataIn == null)
			{
				dataInRead = 0;
				dataOutWritten = 0;

				return FilterStatus.Done;
			}

			// Reports all input as read but writes at most what dataOut can hold, so bytes beyond
			// the buffer size are lost. Returning Done ends the filter after a single call.
			dataInRead = dataIn.Length;
			dataOutWritten = Math.Min(dataInRead, dataOut.Length);
			var data = new byte[dataOutWritten];

			int readLen = dataIn.Read(data, 0, (int)dataOutWritten);
			if (this.type == ResourceType.Image) 
			{
				var base64Image = Convert.ToBase64String(data);
				this.action?.Invoke(this.url, this.mimeType, base64Image);
			}
			dataOut.Write(data, 0, readLen);

			return FilterStatus.Done;
		}

		public bool InitFilter()
		{
			return true;
		}
	}
}
