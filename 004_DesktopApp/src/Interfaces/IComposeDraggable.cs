/*
 * Contract for compose views that accept dropped file paths, optionally processing embedded items.
 */
namespace DesktopApp.Interfaces
{
	interface IComposeDraggable
	{
		void OnRequestDragDrop(string[] _files, bool _proccessEmbeddeds);
	}
}
