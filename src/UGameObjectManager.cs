using UnityEngine;

/// <summary>
/// Caches the scene objects named after the GOBJECT_TYPE values, looked up once in Initialize and
/// returned by type.
/// </summary>
public class UGameObjectManager {

	private GameObject[]	m_GameObejctList;

	public UGameObjectManager() {
		// Five slots, indexed by the enum's integer value.
		m_GameObejctList = new GameObject[ 5 ];
	}

	~UGameObjectManager() {
		m_GameObejctList = null;
	}

	public void Initialize(){
		GameObject go = null;
		// Walks from HitLBase while the value is below 5. A missing object is logged and leaves
		// its slot null, so GetGameObject returns null for that type.
		for ( GOBJECT_TYPE goType = GOBJECT_TYPE.HitLBase; (int)goType < 5; goType++  )
		{
			go = GameObject.Find( goType.ToString() );
			if ( (Object)go != null ){
				m_GameObejctList[(int)goType] = GameObject.Find( goType.ToString() );		
			}else{
				Debug.LogError( " UGameObjectManager ERROR!! Object Can not Found!! Name : " + goType.ToString() );
			}
		}
	}

	public GameObject GetGameObject( GOBJECT_TYPE gotype ) { return m_GameObejctList[(int)gotype]; }

}
