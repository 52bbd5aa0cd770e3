/*
 * CheckInView is true only when this object projects strictly inside the screen bounds and lies in
 * front of the LOD camera, meaning its local z is positive.
 */
using UnityEngine;

public class CameraView : MonoBehaviour
{
	bool CheckInView()
	{
		Camera lodCamera = GlobalData.g_LODObject.camera;
		Vector3 pos = gameObject.transform.position;
		Vector3 v2 = lodCamera.transform.InverseTransformPoint(pos);
		Vector3 v1 = lodCamera.WorldToScreenPoint(pos);
		if (v1.x > 0f && v1.x < Screen.width &&
			v1.y > 0f && v1.y < Screen.height &&
			v2.z > 0f)
		{
			return true;
		}

		return false;
	}
	
	void Update()
	{
	}
}
