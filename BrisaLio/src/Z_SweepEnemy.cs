/*
 * Component whose only method is an empty Start, so it adds no behaviour.
 */
using UnityEngine;

public class Z_SweepEnemy : MonoBehaviour
{
    private void Start()
    {
    }
}
