using UnityEngine;

/// <summary>
/// The red badge on a button: with a count of 0 or less it hides; otherwise it shows the count, or
/// with isTanHao an exclamation mark ("tanhao") that bounces once each time StartTanHaoAni is
/// called, unless isNeedTanHaoAni is off.
/// </summary>
public class G_NumberTipsPanelManager : MonoBehaviour
{
    public GameObject number_go;        // 数字底
    public UILabel number_label;        // 数字
    public GameObject tanhao_go;        // 感叹号
    public bool isNeedTanHaoAni = true;

    private int current_num;
    private bool current_isTanHao;
    private float ani_time = -1;
    private Vector3 tanhao_scale = Vector3.one;
    private const float ANI_LENGTH = 0.6f;

    void Awake()
    {
        if (tanhao_go != null)
        {
            tanhao_scale = tanhao_go.transform.localScale;
        }
    }

    public void refreshNumber(int num, bool isTanHao)
    {
        current_num = num;
        current_isTanHao = isTanHao;
        if (num <= 0)
        {
            SetShow(number_go, false);
            SetShow(tanhao_go, false);
            return;
        }
        if (isTanHao)
        {
            SetShow(number_go, false);
            SetShow(tanhao_go, true);
        }
        else
        {
            SetShow(tanhao_go, false);
            SetShow(number_go, true);
            if (number_label != null)
            {
                number_label.text = num.ToString();
            }
        }
    }

    static void SetShow(GameObject go, bool show)
    {
        if (go != null && go.activeSelf != show)
        {
            go.SetActive(show);
        }
    }

    public void StartTanHaoAni()
    {
        if (!isNeedTanHaoAni || current_num <= 0 || !current_isTanHao || tanhao_go == null)
        {
            return;
        }
        ani_time = 0;
    }

    void Update()
    {
        if (ani_time < 0 || tanhao_go == null)
        {
            return;
        }
        ani_time += Time.deltaTime;
        if (ani_time >= ANI_LENGTH)
        {
            ani_time = -1;
            tanhao_go.transform.localScale = tanhao_scale;
            return;
        }
        // Grows to 1.5 times and back once.
        float rate = 1f + 0.5f * Mathf.Sin(ani_time / ANI_LENGTH * Mathf.PI);
        tanhao_go.transform.localScale = tanhao_scale * rate;
    }
}
