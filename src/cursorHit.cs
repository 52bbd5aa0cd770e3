using UnityEngine;

public class CursorHit : MonoBehaviour
{
    public HeadLookController headLook;         //차후 마우스 정보를 전달할 스크립트
    private float offset = 1.5f;

    /// <summary>
    /// LateUpdate runs after movement, so the gaze target uses this frame's final positions.
    /// </summary>
    private void LateUpdate()
    {
        // Offset changes by one unit per second while the key is held and has no limit.
        if (Input.GetKey(KeyCode.UpArrow)) offset += Time.deltaTime;        //커서를 위로 옮김
        if (Input.GetKey(KeyCode.DownArrow)) offset -= Time.deltaTime;      //아래로 옮김

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);        
        RaycastHit hit;        

        // When the ray hits nothing the cursor keeps its last position, and the gaze target still
        // follows it.
        if (Physics.Raycast(ray, out hit))      //ray가 무언가에 맞았다면
            transform.position = hit.point + offset * Vector3.up;       //offset높이만큼 (커서 높이에 만큼) 올려준다

        headLook.target = transform.position;       //계산된 위치를 headLook의 타겟에 저장한다 - headLook은 대상을 바라보는 스크립트
    }
}
