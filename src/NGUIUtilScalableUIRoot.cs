/*
 * Every frame, including in the editor, turns off the sibling UIRoot's automatic scaling and
 * copies manualHeight onto it.
 */
using UnityEngine;

[ExecuteInEditMode]
public class NGUIUtilScalableUIRoot : MonoBehaviour
{
	private UIRoot uiRoot_ ;

	public int manualWidth = 240;
	public int manualHeight = 900 ;

	void Awake()
	{
		uiRoot_ = GetComponent<UIRoot>();		
	}
	void Update()
	{
		
		if (uiRoot_.automatic)
			uiRoot_.automatic = false ;
		
		uiRoot_.manualHeight = manualHeight ;
	}
}
