namespace WpfUIHelpers.Fluent
{
	public enum ContentDialogButton
	{
		None,
		Primary,
		Secondary,
		Close
	}
	public enum ContentDialogResult
	{
		None,
		Primary,
		Secondary,
	}
}
