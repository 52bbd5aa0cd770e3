/*
 * Holds one MESH_ATTRIBUTE value on a GameObject in a public field.
 */
using System;

using UnityEngine;

public class Attribute : MonoBehaviour
{
	public MESH_ATTRIBUTE m_MeshAttrib;
}
