// Stands in for NGUI's NGUITools helpers that the game calls (AddChild, FindInParents, GetActive,
// PlaySound, RandomRange), plus the component lookup the NGUI stand-ins use among themselves.
using UnityEngine;

public static class NGUITools
{
	static AudioSource mSoundSource;

	/// <summary>
	/// Plays the clip on NGUI's own sound source; returns null when there is nothing to hear.
	/// </summary>
	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
	{
		if (clip == null || volume <= 0.01f)
			return null;
		if (mSoundSource == null)
		{
			GameObject go = new GameObject("NGUI Sound");
			Object.DontDestroyOnLoad(go);
			mSoundSource = go.AddComponent<AudioSource>();
		}
		mSoundSource.clip = clip;
		mSoundSource.volume = volume;
		mSoundSource.Play();
		return mSoundSource;
	}

	/// <summary>
	/// Instantiates the prefab under the parent with a reset local position, rotation and scale.
	/// </summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>
	/// The first T on the object or on one of its parents.
	/// </summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null)
			return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = GetOwn<T>(t.gameObject);
			if (comp != null)
				return comp;
		}
		return null;
	}

	public static bool GetActive(GameObject go)
	{
		return go && go.activeInHierarchy;
	}

	/// <summary>
	/// Both ends included.
	/// </summary>
	public static int RandomRange(int min, int max)
	{
		if (min == max)
			return min;
		return Random.Range(min, max + 1);
	}

	/// <summary>
	/// The T the object holds, or null: unlike GetComponent, it never fills in a placeholder.
	/// </summary>
	internal static T GetOwn<T>(GameObject go) where T : Component
	{
		T[] all = go.GetComponents<T>();
		return all.Length > 0 ? all[0] : null;
	}
}
