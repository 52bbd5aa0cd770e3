/*
 * A grid subclass for a horizontal strip inside a UIDraggablePanel that snaps to the child nearest
 * the clip centre, lays children out again from a chosen start index so the strip can wrap
 * endlessly, and scales, fades and offsets each child's "Logo" by its distance from the centre.
 * Every method locates the panel with FindInParents and measures against clipRange.x, the centre
 * of the view. The layout methods depend on the base grid's mStarted, cellWidth and hideInactive.
 */
using UnityEngine;

internal class UIGrid_3D : UIGrid{
	
	public float m_MinScale = 0.5f;									// 最小缩放系数
	public float m_MinAlpha = 0.2f;									// 最小透明度系数
	/// <summary>
	/// The horizontal offset of the Logo at the edge of the view or beyond it; UpdateAnimation
	/// shrinks it towards 0 at the centre.
	/// </summary>
	public float m_MinPosDistance = 80f;							// 最小
	
	/// <summary>
	/// Set by CheckMoveAmount and the parameterless Reposition.
	/// </summary>
	int m_CurIndex = 0;
	
	public delegate void SelectChange(int idx,UIDragPanelContents item);
	public SelectChange onSelectChange = null;
	
	/// <summary>
	/// Predicts where the panel's momentum will leave the view centre and finds the child whose x
	/// is closest to that point. It then springs the panel so that this child lands on the centre.
	/// </summary>
	public void CheckMoveAmount()
	{
		UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		if (drag == null) return;
		
		
		// Subtracting the transformed origin removes the translation, so value is the momentum in
		// the panel's local space.
		Vector3 v1 = drag.transform.InverseTransformPoint(drag.currentMomentum);
		Vector3 v2 = drag.transform.InverseTransformPoint(Vector3.zero);
		Vector3 value = v1 - v2;
		
		float pos = drag.panel.clipRange.x - value.x;
		
		float deltx = float.MaxValue;
		
		float delta;
		for (int i = 0, imax = transform.childCount; i < imax; i++){
			Transform t = transform.GetChild(i);
			delta = pos - t.localPosition.x;
			if(Mathf.Abs(deltx) > Mathf.Abs(delta)){
				deltx = delta;
				m_CurIndex = i;
				// This fires each time a nearer child is found, so one call can raise several
				// callbacks.
				if(onSelectChange != null)
					onSelectChange(m_CurIndex,t.GetComponent<UIDragPanelContents>());
			}
		}
		
		// The momentum is extended by the gap to the nearest child, so the spring target lines up
		// with that child.
		value.x += deltx;
	
		SpringPanel.Begin(drag.gameObject, drag.transform.localPosition + value, 13f);
	}
	
	public void CheckReposition()
	{
		UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		if(drag == null) return;
		
		Vector3 v1 = drag.transform.InverseTransformPoint(drag.currentMomentum);
		Vector3 v2 = drag.transform.InverseTransformPoint(Vector3.zero);
		Vector3 value = v1 - v2;
		
		float pos = drag.panel.clipRange.x - value.x;
		
		float deltx = float.MaxValue;
		
		float delta;
		int index = 0;
		for (int i = 0, imax = transform.childCount; i < imax; i++){
			Transform t = transform.GetChild(i);
			delta = pos - t.localPosition.x;
			if(Mathf.Abs(deltx) > Mathf.Abs(delta)){
				deltx = delta;
				index = i;
				UIDragPanelContents idrag = t.GetComponent<UIDragPanelContents>();
				if(idrag != null && onSelectChange != null)
					onSelectChange(index,idrag);
			}
		}
		
		
		// The centre is within half a view, less half a cell, of the strip's start. For example,
		// with z=400 and cellWidth=100 the threshold is 150. When moving right, the strip is
		// rebuilt starting cnt = 200/100+2 = 4 children past the nearest one.
		if(drag.panel.clipRange.x < drag.panel.clipRange.z / 2f - cellWidth / 2.0f)
		{
			if(value.x > 0)
			{
				int cnt = (int)(drag.panel.clipRange.z / 2f / cellWidth) + 2;
				
				value.x = -((transform.childCount - (cnt - 2)) * cellWidth - cellWidth * cnt 
				            	+ drag.panel.clipRange.x - (drag.panel.clipRange.z / 2f- cellWidth / 2.0f));
				
				Reposition(index + cnt,value);
			}
		}else if(drag.panel.clipRange.x > transform.childCount * cellWidth - (drag.panel.clipRange.z / 2.0f + cellWidth / 2.0f))
		{
			// At the far end, the rebuild starts 2 children before the nearest one, or 1 child
			// when z/2/cellWidth has a fractional part above 0.5. For example, z=400 gives 2.0, so
			// cnt is 2.
			if(value.x < 0){
				int cnt = 2;
				if(drag.panel.clipRange.z / 2f / cellWidth % 1f > 0.5f)
					cnt = 1;
				
				value.x = -(drag.panel.clipRange.z % cellWidth + drag.panel.clipRange.x - (transform.childCount * cellWidth - (drag.panel.clipRange.z / 2.0f + cellWidth / 2.0f)));
				
				Reposition(index - cnt,value);
			}
		}
		
		
		
	}
	
	
	/// <summary>
	/// Places every child in sequence starting from index and wrapping past the last child. For
	/// example, with 5 children and index 3 the order is 3,4,0,1,2 at x=0, cellWidth, and so on.
	/// The panel is then reset and moved by pos.
	/// </summary>
	public void Reposition(int index,Vector3 pos)
	{
		if (!mStarted){
			// Before the grid has started, the base layout runs later instead and the index and
			// pos are dropped.
			repositionNow = true;
		}else{
			// Each check adjusts the index by one childCount only.
			if(index < 0)
				index = transform.childCount + index;
			if(index >= transform.childCount){
				index -= transform.childCount;
			}
			
			Transform myTrans = transform;
			int x = 0;
			int y = 0;
			for (int i = 0; i < myTrans.childCount; i++){
				Transform t = myTrans.GetChild(index);
				// A skipped inactive child still advances index, so the next pass reads the next child.
				if (!NGUITools.GetActive(t.gameObject) && hideInactive){
					index = (index + 1) % myTrans.childCount;
					continue;
				}
	
				float depth = t.localPosition.z;
				t.localPosition = (arrangement == Arrangement.Horizontal) ?
					new Vector3(cellWidth * x, -cellHeight * y, depth) :
					new Vector3(cellWidth * y, -cellHeight * x, depth);
	
				if (++x >= maxPerLine && maxPerLine > 0){
					x = 0;
					++y;
				}
				
				index++;
				if(index >= myTrans.childCount){
					index = 0;
				}
	
				
			}
			
			 
			UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
			if (drag != null){
				drag.ResetPosition();
				drag.MoveRelative(pos);
			}
		}
	}
	
	public void UpdateAnimation()
	{
		
		
		UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		if(drag == null) return;
		
		Vector3 originScale = new Vector3(1,1,1);
		
		float halfWidth = drag.panel.clipRange.z / 2f;
		
		for(int i = 0,cnt = transform.childCount; i < cnt; ++i)
		{
			Transform t = transform.GetChild(i);
			float Y = GetAbsCentorToDistance(t.localPosition.x);
			if(Y < halfWidth)
			{
				// t goes from 0 at the view edge to 1 at the centre. For example, with
				// halfWidth=200 and Y=100, t is 0.5, which gives scale 0.75, alpha 0.6 and an
				// offset of 40 with the default fields.
				float scale = Mathf.Lerp(m_MinScale, 1f, (halfWidth - Y) / halfWidth);
				float alpha = Mathf.Lerp(m_MinAlpha, 1f, (halfWidth - Y) / halfWidth);
				float localPos = Mathf.Lerp(m_MinPosDistance, 0f, (halfWidth - Y) / halfWidth);
				
				//当控件坐标大于裁剪坐标，控件在右侧
				if(t.localPosition.x > drag.panel.clipRange.x)
				{
					// The offset pushes the Logo towards the centre: negative on the right side,
					// positive on the left.
					t.Find("Logo").localPosition = new Vector3(-localPos,0);
				}else{
					t.Find("Logo").localPosition = new Vector3(localPos,0);
				}
				
				t.Find("Logo").localScale = originScale * scale;
				t.Find("Logo").GetComponent<UIWidget>().alpha = alpha;
				
			}else{
				// Children at or beyond half the view width keep the minimum scale, alpha and
				// offset.
				t.Find("Logo").localScale = originScale * m_MinScale;
				t.Find("Logo").GetComponent<UIWidget>().alpha = m_MinAlpha;
				
				if(t.localPosition.x > drag.panel.clipRange.x)
				{
					t.Find("Logo").localPosition = new Vector3(- m_MinPosDistance,0,0);
				}else{
					t.Find("Logo").localPosition = new Vector3(m_MinPosDistance,0,0);
				}
			}
			
		}
	}
	
	
	/// <summary>
	/// Returns the absolute horizontal distance from pos to clipRange.x.
	/// </summary>
	float GetAbsCentorToDistance(float pos)
	{
		UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		float Y = 0;
		if(pos > drag.panel.clipRange.x)
		{
			Y = pos - drag.panel.clipRange.x;
		}else 
		{
			Y = drag.panel.clipRange.x - pos;
		}
		
		return Y;
	}
	
	
	public override void Reposition(){
		base.Reposition();
		if(mStarted == false) return;
		
		UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		if(drag == null)
			return;
		
		// Selects the middle child; with 7 children that is index 3.
		m_CurIndex = transform.childCount / 2;
		
		Transform item = transform.GetChild(m_CurIndex);
		if(onSelectChange != null){
			onSelectChange(m_CurIndex,item.GetComponent<UIDragPanelContents>());
		}
		
		// Moves the panel so that the middle child's x sits on the view centre.
		Vector3 vect = new Vector3(drag.panel.clipRange.x - item.localPosition.x,0,0) ;
		
		drag.MoveRelative(vect);
	}
}
