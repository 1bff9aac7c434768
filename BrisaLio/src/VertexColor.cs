/*
 * A component with no fields or behaviour.
 */
using UnityEngine;

public class VertexColor : MonoBehaviour
{
	
}
