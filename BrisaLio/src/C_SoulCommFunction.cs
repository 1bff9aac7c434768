/*
 * Declares C_SoulCommFunction, a plain class that is not a MonoBehaviour and has no members.
 */
using UnityEngine;

public class C_SoulCommFunction {
}
