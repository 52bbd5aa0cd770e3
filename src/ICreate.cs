using UnityEngine;

public class ICreate
{
	public ICreate()
	{
		
	}
	
	/// <summary>
	/// Finds the parent by name and instantiates the prefab loaded from Resources under it; a
	/// missing prefab or a missing component T fails here.
	/// </summary>
	public static T Create<T>(string parent, string resName) where T : MonoBehaviour 
	{
		GameObject go = NGUITools.AddChild(
			  GameObject.Find(parent),
			  Resources.Load( resName ) as GameObject 
			) as GameObject;
		
		return go.GetComponent<T>();
	}
	
	/// <summary>
	/// Same as above with the parent passed directly.
	/// </summary>
	public static T Create<T>(GameObject parent, string resName) where T : MonoBehaviour 
	{
		GameObject go = NGUITools.AddChild(
			  parent,
			  Resources.Load( resName ) as GameObject 
			) as GameObject;
		
		return go.GetComponent<T>();
	}
}
