/*
 * Passes a resource's response body through unchanged and, for image resources, also collects the
 * same bytes in memory. When the input ends, the collected image is Base64-encoded and handed to
 * the callback with the request URL and MIME type.
 */
using CefSharp;
using System;
using System.IO;

namespace DesktopApp.CEF
{
	internal class MemoryStreamResponseFilter : IResponseFilter
	{
		private Action<string, string, string> action;
		private string url;
		private ResourceType type;
		private string mimeType;
		/// <summary>
		/// This buffer grows for the filter's whole lifetime, and only image responses write into
		/// it.
		/// </summary>
		private MemoryStream imageData = new MemoryStream();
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
			// A null dataIn marks the end of the body: nothing is read or written, the image
			// callback fires once, and the filter finishes.
			if (dataIn == null)
			{
				dataInRead = 0;
				dataOutWritten = 0;

				if (this.type == ResourceType.Image)
				{
					var base64Image = Convert.ToBase64String(this.imageData.ToArray());
					this.action?.Invoke(this.url, this.mimeType, base64Image);
				}

				return FilterStatus.Done;
			}

			// Reads only as much input as dataOut can hold; unread input is passed again on the
			// next call. Returning NeedMoreData keeps the filter running until the input ends.
			long toRead = Math.Min(dataIn.Length, dataOut.Length);
			var data = new byte[toRead];

			int readLen = dataIn.Read(data, 0, (int)toRead);
			dataInRead = readLen;
			dataOutWritten = readLen;
			if (this.type == ResourceType.Image) 
			{
				// The same bytes go both to the buffer and to the output. For example, a 10 KB
				// image passed in chunks ends up whole in imageData before encoding.
				this.imageData.Write(data, 0, readLen);
			}
			dataOut.Write(data, 0, readLen);

			return FilterStatus.NeedMoreData;
		}

		public bool InitFilter()
		{
			return true;
		}
	}
}
