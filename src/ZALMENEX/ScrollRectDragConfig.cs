namespace ZALMENEX
{
	public static class ScrollRectDragConfig
	{
		/// <summary>
		/// Name of the list object whose ScrollRect the ScrollRectDrag buttons pass their drags to.
		/// </summary>
		public const string CONTAINER_NAME = "MapScrollView";
	}
}
