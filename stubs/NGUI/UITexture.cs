// Stands in for NGUI's UITexture (with the fork's mainTexture_noUpdate and drawCall): it keeps its
// texture and has a material; its draw call (made when first asked for) holds a copy of the material, as
// NGUI's panel gives it, and the textures' LateUpdate runs the draw calls' LateUpdateList. Nothing is
// rendered.
using UnityEngine;

public class UITexture : UIWidget
{
	Texture mTexture;
	Material mMat;
	UIDrawCall mDrawCall;

	public Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}

	/// <summary>
	/// Fork: sets the texture without marking the widget for a rebuild.
	/// </summary>
	public Texture mainTexture_noUpdate
	{
		set { mTexture = value; }
	}

	/// <summary>
	/// The widget's material: one of NGUI's texture shader, made when first asked for.
	/// </summary>
	public Material material
	{
		get
		{
			if (mMat == null)
				mMat = new Material(Shader.Find("Unlit/Transparent Colored"));
			return mMat;
		}
	}

	/// <summary>
	/// Fork: the draw call that renders this texture.
	/// </summary>
	public UIDrawCall drawCall
	{
		get
		{
			if (mDrawCall == null)
				mDrawCall = UIDrawCall.Create(this);
			return mDrawCall;
		}
	}

	void LateUpdate()
	{
		UIDrawCall.RunLateUpdateList();
	}

	void OnDestroy()
	{
		if (mDrawCall != null)
			Object.Destroy(mDrawCall.gameObject);
	}
}
