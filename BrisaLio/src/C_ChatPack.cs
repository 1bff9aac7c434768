using UnityEngine;

/*
     * 聊天pack;
     * */
public class C_ChatPack : MonoBehaviour{
}
