/*
 * Abstract MonoBehaviour base that makes subclasses implement LastUpdate.
 */
using UnityEngine;

public abstract class MonoBehaviourEx : MonoBehaviour
{
	public abstract void LastUpdate();
}
