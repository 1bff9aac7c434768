/*
 * Empty class with no fields, methods or behaviour.
 */
using UnityEngine;

public class Z_Scene_InBattleZone_Manager
{
}
