/*
 * Contract for storing and fetching image data in a browser by string id.
 */
using System.Reflection.Emit;



namespace DesktopApp.Interfaces
{
	internal interface IBrowserAutomation
	{
		void PutImage(string _id, string _data);
		string GetImage(string _id);
	}
}
