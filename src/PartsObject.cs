/*
 * Holds a fixed-size array of part GameObjects. Initilaize must run before the other methods use
 * the array. SetObject stores a part and re-resolves its skinned materials' shaders, SetActive
 * toggles each part and its LevelOfDetail, and Destroy destroys the stored parts and drops the
 * array.
 */
using UnityEngine;
using System;

public class PartsObject
{
	GameObject [] m_Object = null;
	
	public PartsObject()
	{}
	
	public void Initilaize(int objectSize)
	{
		m_Object = new GameObject[objectSize];
	}
	
	public void Destroy()
	{
		foreach(var _go in m_Object)
		{
			if(_go != null)
			{
				UnityEngine.Object.Destroy(_go);
			}
		}
		
		m_Object = null;
	}
	
	public void SetObject(int idx, GameObject go)
	{
		m_Object[idx] = go;
		
		SkinnedMeshRenderer [] ret = m_Object[idx].GetComponentsInChildren<SkinnedMeshRenderer>();
		
		if(ret != null)
		{
			for(int i = 0; i < ret.Length; ++i)
			{
				for(int j = 0; j < ret[i].materials.Length; j++)
				{
					// Replaces each material's shader with the one that Shader.Find returns for
					// the same name.
					ret[i].materials[j].shader = Shader.Find(ret[i].materials[j].shader.name);
				}
			}
		}
	}
	
	public void SetTexture(string name, Texture texture)
	{
		for(int i = 0; i < m_Object.Length; i++)
		{
			if(m_Object[i] != null && m_Object[i].name == name)
			{
				SkinnedMeshRenderer temp = m_Object[i].GetComponent<SkinnedMeshRenderer>();
				temp.materials[i].SetTexture("_MainTex", texture);
			}
		}
	}
	
	public void SetActive(bool bActive)
	{
		LevelOfDetail lod = null;
		
		for(int i = 0; i < m_Object.Length; i++)
		{
			if(m_Object[i] != null)
			{
				lod = m_Object[i].GetComponent<LevelOfDetail>();
				
				if(lod != null)
				{
					// LevelOfDetail is updated before the object itself is activated or
					// deactivated.
					lod.SetEnable(bActive);
				}
				
				m_Object[i].SetActive(bActive);	
			}
		}
	}
}
