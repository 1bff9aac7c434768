using UnityEngine;
/// <summary>
/// 手机物理按键处理
/// </summary>
public class PhysicalButtonHandler : MonoBehaviour {
	// Update is called once per frame
    void Update()
    {
    }
}
