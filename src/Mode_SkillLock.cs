using UnityEngine;
using XInputDotNetPure;

// 스킬을 모두 사용할 수 없도록 막기 위하여 만든 모드
// 첫 출시때는 사용하지 않습니다.
public class Mode_SkillLock : MonoBehaviour {

    void Start()
    {
    }

    void Update()
    {
    }
}
