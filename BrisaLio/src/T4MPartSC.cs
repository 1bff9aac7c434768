/*
 * Empty component; attaching it to an object is all it does.
 */
using UnityEngine;

public class T4MPartSC : MonoBehaviour
{

}
