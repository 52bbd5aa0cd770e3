// Stands in for NGUI's UIDrawCall as the fork has it: a draw call object with its renderer (mRen) and
// material (mmat), and the fork's LateUpdateList, whose members get LastUpdate() once a frame, in the
// LateUpdate step while a UITexture is drawn (the list holds the game's MonoBehaviourEx objects).
// Nothing is rendered.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
	/// <summary>
	/// Fork: behaviours whose LastUpdate() the draw calls run each frame.
	/// </summary>
	public static List<MonoBehaviour> LateUpdateList = new List<MonoBehaviour>();

	public Renderer mRen;
	public Material mmat;

	static int mLastFrame = -1;

	internal static UIDrawCall Create(UITexture tex)
	{
		GameObject go = new GameObject("_UIDrawCall [" + tex.name + "]");
		UIDrawCall dc = go.AddComponent<UIDrawCall>();
		dc.mRen = go.AddComponent<MeshRenderer>();
		dc.mmat = new Material(tex.material);
		return dc;
	}

	internal static void RunLateUpdateList()
	{
		if (mLastFrame == Time.frameCount)
			return;
		mLastFrame = Time.frameCount;
		foreach (MonoBehaviour mb in LateUpdateList.ToArray())
		{
			if (mb == null || !mb.enabled)
				continue;
			MethodInfo m = mb.GetType().GetMethod("LastUpdate", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if (m != null)
				m.Invoke(mb, null);
		}
	}
}
