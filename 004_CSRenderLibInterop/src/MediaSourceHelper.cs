namespace CSRenderLibInterop
{

	/// <summary>
	/// Holds the static conversion from a native GDI+ bitmap to a managed bitmap used by the frame
	/// callback.
	/// </summary>
	public class MediaSourceHelper
	{
		public MediaSourceHelper()
		{
		}
	}
}
