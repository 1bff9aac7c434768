/*
 * Shows one of five fire objects according to the HP percentage of a target Z_Collider_Manager,
 * refreshing the choice every two seconds rather than every frame. A timer accumulates frame time
 * and raises isUpdate. The same Update then recomputes the percentage, activates the matching
 * object and lowers the flag again.
 */
using UnityEngine;


public class Z_Enemy_Luzi : MonoBehaviour
{

    public GameObject huo01_go;
    public GameObject huo02_go;
    public GameObject huo03_go;
    public GameObject huo04_go;
    public GameObject huo05_go;
    public Z_Collider_Manager target_collider_manager;
    /// <summary>
    /// Public, so setting it from outside forces a refresh on the next frame; it stays raised while
    /// no target is assigned.
    /// </summary>
    public bool isUpdate;
    float update_time;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        update_time += Time.deltaTime;
        // Reset to zero rather than reduced by 2, so any overshoot past two seconds is dropped.
        if (update_time >= 2)
        {
            isUpdate = true;
            update_time = 0;
        }
        if (target_collider_manager != null && isUpdate)
        {
            // Percentage of remaining HP, e.g. 50 of 200 gives 25, which falls in the second band.
            float hpPercent = target_collider_manager.my_hp / target_collider_manager.max_hp * 100f;
            // Bands are tested lowest first and each shows exactly one object; a boundary value
            // such as 19 falls into the next band up.
            if (hpPercent < 19f)
            {
                huo01_go.SetActive(true);
                huo02_go.SetActive(false);
                huo03_go.SetActive(false);
                huo04_go.SetActive(false);
                huo05_go.SetActive(false);
            }
            else if (hpPercent < 39f)
            {
                huo01_go.SetActive(false);
                huo02_go.SetActive(true);
                huo03_go.SetActive(false);
                huo04_go.SetActive(false);
                huo05_go.SetActive(false);
            }
            else if (hpPercent < 59f)
            {
                huo01_go.SetActive(false);
                huo02_go.SetActive(false);
                huo03_go.SetActive(true);
                huo04_go.SetActive(false);
                huo05_go.SetActive(false);
            }
            else if (hpPercent < 79f)
            {
                huo01_go.SetActive(false);
                huo02_go.SetActive(false);
                huo03_go.SetActive(false);
                huo04_go.SetActive(true);
                huo05_go.SetActive(false);
            }
            else if (hpPercent < 99f)
            {
                huo01_go.SetActive(false);
                huo02_go.SetActive(false);
                huo03_go.SetActive(false);
                huo04_go.SetActive(false);
                huo05_go.SetActive(true);
            }
            else
            {
                huo01_go.SetActive(false);
                huo02_go.SetActive(false);
                huo03_go.SetActive(false);
                huo04_go.SetActive(false);
                huo05_go.SetActive(false);
            }
            isUpdate = false;
        }
    }
}
