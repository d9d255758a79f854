/*
 * Scrolls a three-column NGUI grid so a selected cell stays in view. OnHover, for non-mouse input,
 * measures panel and content height and maps the cell's depth to a scrollbar value; OnClick reuses
 * those measurements.
 */
using UnityEngine;

public class ViewinScrollview : MonoBehaviour {
	UIPanel UP;
	float UPY;
	Transform PT;
	UIGrid UG;
	int YY;
	UIScrollView US;
	float A;
	void OnEnable () {
		PT = transform.parent.parent;
		US = PT.GetComponent<UIScrollView>();
		UP = transform.parent.parent.GetComponent<UIPanel>();
		UG = transform.parent.GetComponent<UIGrid>();

	}
	void OnHover(){
		if (UICamera.currentScheme != UICamera.ControlScheme.Mouse){
			UPY = UP.GetViewSize().y;
			// Rows are rounded up: 7 children give 3 rows.
			float YYY = UG.GetChildList().Count/3f;
			// Content height is rows times cell height plus one cell. With 7 children and 100 px
			// cells it is 400.
			YY = Mathf.CeilToInt(YYY) * Mathf.FloorToInt(UG.cellHeight) + Mathf.FloorToInt(UG.cellHeight);
			if (US.verticalScrollBar != null){
				if (YY != 0){
					A =(Mathf.Abs(transform.localPosition.y)+Mathf.FloorToInt(UG.cellHeight))/YY;
				}
				else{
					A = 0;
				}
				// Acts only when content is taller than the view: A up to 0.35 snaps to the top,
				// and above 0.65 to the bottom. With height 400, cell 100 and y -200, A is 0.75,
				// giving 1.
				if (UPY < YY){
					if (A <= 0.35f){
						US.verticalScrollBar.value = 0;
					}
					else if (A <= 0.65f){
						US.verticalScrollBar.value = A;
					}
					else{
						US.verticalScrollBar.value = 1;
					}
				}
			}
		}
	}
	/// <summary>
	/// UPY and YY come from the last OnHover; before any hover both are 0, so UPY &lt; YY-10 fails
	/// and nothing moves.
	/// </summary>
	void OnClick(){
		if (US.verticalScrollBar != null){
			if (YY != 0){
				A =Mathf.Abs (transform.localPosition.y)/YY;
			}
			else{
				A = 0;
			}
			if (UPY < YY-10){
				if (A <= 0.3f){
					US.verticalScrollBar.value = 0;
				}
				else if (A <= 0.7f){
					US.verticalScrollBar.value = A;
				}
				else{
					US.verticalScrollBar.value = 1;
				}
			}
		}
	}
}
