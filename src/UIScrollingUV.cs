/*
 * Scrolls the shader UV offset of a UITexture over time. While enabled, the component is listed in
 * UIDrawCall.LateUpdateList, whose LastUpdate adds uvAnimationRate per second to uvOffset and
 * writes the offset and Tiling to the draw call's material. ResetData and Refresh set the offset
 * back to OffSet.
 */
using UnityEngine;
[ExecuteInEditMode]
public class UIScrollingUV : MonoBehaviourEx {
    [SerializeField][HideInInspector]
     public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
    [SerializeField][HideInInspector]
    public Vector2 OffSet = new Vector2(0,0);
    [SerializeField][HideInInspector]
    public Vector2 uvOffset = Vector2.zero;
    [SerializeField][HideInInspector]
    public Vector4 Tiling = Vector4.one;
    void Start()
    {
        ResetData();

    }

	void OnDestroy()
	{
		// The component is removed on destroy as well as on disable, so the list never keeps it
		// after either.
		UIDrawCall.LateUpdateList.Remove(this);
	}
	
	void OnEnable()
	{
		UIDrawCall.LateUpdateList.Add(this);
	}
	
	void OnDisable()
	{
		UIDrawCall.LateUpdateList.Remove(this);
	}
	public override void LastUpdate ()
	{
		UITexture texture = GetComponent<UITexture>();
		// The offset only advances while a draw call exists and its renderer is enabled. For
		// example, a rate of (1,0) at 60 fps adds about 0.0167 to x per frame.
		if (texture != null && texture.drawCall != null && texture.drawCall.mRen.enabled)
		{
			{
				uvOffset += uvAnimationRate * Time.deltaTime;
				texture.drawCall.mmat.SetFloat("_TexScrollX", uvOffset.x);
				texture.drawCall.mmat.SetFloat("_TexScrollY", uvOffset.y);
				texture.drawCall.mmat.SetVector("_Tiling",Tiling);
			}
		}
	}

    /// <summary>
    /// Writes to the texture's own material rather than the draw call's, so it works before any
    /// draw call exists.
    /// </summary>
    public void ResetData()
    {
        uvOffset = OffSet;
        UITexture texture = GetComponent<UITexture>();

        if (texture != null)
        {
            texture.material.SetFloat("_TexScrollX", uvOffset.x);

            texture.material.SetFloat("_TexScrollY", uvOffset.y);

			texture.material.SetVector("_Tiling", Tiling);
        }

    } 
 
    void OnWillRenderObject() {
    }

    void LateUpdate()
    {
    }

    public void Refresh()
    {
        UITexture texture = GetComponent<UITexture>();
        uvOffset = OffSet;
        // Unlike ResetData, this pushes values only to a live, enabled draw call's material.
        if(texture != null && texture.drawCall != null && texture.drawCall.mRen.enabled)
        {
            texture.drawCall.mmat.SetFloat("_TexScrollX", uvOffset.x);
            texture.drawCall.mmat.SetFloat("_TexScrollY", uvOffset.y);
			texture.drawCall.mmat.SetVector("_Tiling",Tiling);
        }

    }
 

 
}
