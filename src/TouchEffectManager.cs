using UnityEngine;

// 각 Dialog에 부착되는 이펙트 매니저 (UIEffectManager) 와는 별개로,  터치 효과에 특화된 이펙트만 관리함
// - 이펙트 타겟이 UI가 아닐 수 있으므로 위치설정이 가능해야 함
public class TouchEffectManager : MonoBehaviour {
    public void PlayEffect(EffectId effectId, GameObject effectOwner,  Vector3 position)
    {
        PlayEffect_SetAndRegisterEffect(EffectManager.CreateEffect(effectId, effectOwner, true), effectOwner, position);
    }

    private void PlayEffect_SetAndRegisterEffect(GameObject effect, GameObject effectOwner, Vector3 position)
    {
        if (effect == null)
            return;

        // Setting the parent afterwards keeps this world position, so touch points outside the
        // interface still work.
        effect.transform.position = position;

        // UI Panel 속하면 패널 밑의 Queue를 따르도록 조절
        UIPanel uiPanel = NGUITools.FindInParents<UIPanel>(effectOwner);
        NGUISetRenderQueue setQueue = effect.gameObject.AddComponent<NGUISetRenderQueue>();
        // The offset of 200 keeps the effect drawn in front of its owner's panel.
        setQueue.SetRenderQueue(uiPanel, 200);

        // TouchEffectManager에 등록
        RegisterEffect(effect);
    }

    private void RegisterEffect(GameObject effectGo)
    {
        // RemoveAllEffect only finds effects under this manager that carry a DestoryEffectTimer,
        // so both the reparenting and the timer are required.
        effectGo.transform.parent = transform;

        // 직접 삭제 (몇초뒤에 사용되지 않는 경우가 종종 발견되어 안정성을 위해 도입)
        if (effectGo.GetComponent<DestoryEffectTimer>() == null)
            effectGo.AddComponent<DestoryEffectTimer>();
    }

    // Panel이 Destory 될때는 이펙트도 즉시 삭제해야 함.
    public void RemoveAllEffect()
    {
        // Inactive children are skipped here, so disabled effects stay until their timer runs.
        DestoryEffectTimer[] effects = transform.gameObject.GetComponentsInChildren<DestoryEffectTimer>();
        foreach (DestoryEffectTimer effect in effects)
        {
            UtilFunc.Destroy(effect.transform.gameObject);
        }
    }
}
