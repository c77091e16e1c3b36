using UnityEngine;

/// <summary>
/// The other half of the panel. The m... fields are references the view serializes (the binding the
/// generator maps in the editor), so Awake finds them set.
/// </summary>
public partial class DragToControlPanel
{
	/// <summary>
	/// Show activates the panel, which brings the panel and the hint image back to full opacity.
	/// </summary>
	private void OnEnable()
	{
		mDragToControlPanel_CanvasGroup.alpha = 1f;
		mImage_Image.color = Color.white;
	}

	/// <summary>
	/// Runs when Hide's panel fade ends: the panel goes inactive until the next Show.
	/// </summary>
	private static void OnHideFinished()
	{
		if( instance == null )
			return;
		instance.ccDragToControlPanel.SetActive( false );
	}
}
