// Stand-in for WPF's System.Windows.MessageBox, used by the tests only (WPF does not run on Linux).
// It shows nothing: it keeps the text and caption it was last asked to show, for a test to read.
namespace System.Windows
{
	public static class MessageBox
	{
		public static string LastText;
		public static string LastCaption;
		/// <summary>
		/// Returns nothing here, while WPF's Show returns a MessageBoxResult.
		/// </summary>
		public static void Show(string text, string caption)
		{
			LastText=text;
			LastCaption=caption;
		}
	}
}
