/*
 * Shows the current dialogue speaker as a 3D model or a head camera. The string overload loads a
 * prefab from Resources, instantiates it under spawnPoint, prepares it as an NPC or as a player,
 * and activates its HeadCamera child. For a player name it uses the career digit before the first
 * underscore. The GameObject overload instead reuses a head camera that already exists and
 * destroys any spawned model. Both overloads track lastNPCGo and lastHeadCam so the previous
 * speaker is removed, and OnEnable and OnDisable toggle these with the component. GetNPCPrefab
 * must run before SetPlayer, because it sets the playerCareerId that SetPlayer reads.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 看到的没有动作的npc icon
/// </summary>
public class Talk_3DNPCIcon : MonoBehaviour {
    /// <summary>
    /// Parent for spawned speaker models; each model is reset to its local origin, rotation and
    /// unit scale under it.
    /// </summary>
    public GameObject spawnPoint;
    public Transform iconAcTr;
    /// <summary>
    /// Model instantiated by this component, which owns it: it is destroyed when the speaker
    /// changes and in OnDestroy.
    /// </summary>
    GameObject lastNPCGo;
    string lastNPCName;
    /// <summary>
    /// Camera object currently shown. It is only deactivated here, never destroyed, since it may
    /// belong to another scene object.
    /// </summary>
    GameObject lastHeadCam;
    public bool isDebug {
        get {
            return Const.isDebug;
        }
    }
    void OnDestroy()
    {
        // The spawned model belongs to this component, so it is destroyed together with it.
        if (lastNPCGo != null) GameObject.Destroy(lastNPCGo);
    }
    void OnDisable()
    {
        // Hides both the model and the camera so the speaker display disappears along with this
        // component.
        if (lastNPCGo != null) lastNPCGo.SetActive(false);
        if (lastHeadCam != null) lastHeadCam.SetActive(false);

    }
    void OnEnable()
    {
        // Only the model is reactivated; the head camera stays off until a Set3dSpeakerIcon call
        // turns it on through AdjustheadCam.
        if (lastNPCGo != null) lastNPCGo.SetActive(true);
    }
    /// <summary>
    /// Shows a head camera that already exists, for example the player's own, instead of spawning a
    /// model.
    /// </summary>
    internal void Set3dSpeakerIcon(GameObject headCam)
    {
        if (lastNPCGo != null) {
            GameObject.Destroy(lastNPCGo);
        }

        // A camera that is being reused is left alone, so it is not switched off and straight back
        // on.
        if (lastHeadCam != null && lastHeadCam != headCam
            && lastHeadCam.activeSelf)
        {
            lastHeadCam.SetActive(false);
        }
        AdjustheadCam(headCam);
        // Recorded so the next speaker change or OnDisable can deactivate it.
        lastHeadCam = headCam;
        //setOffset
        if (headCam.camera != null)
        {
            // Narrower screens get a wider view: 1024x768 gives about 1.33, below 1.4, so fov is
            // 80; 1920x1080 gives about 1.78, so fov is 60.
            if ((float)Screen.width / (float)Screen.height < 1.4f)
            {
                headCam.camera.fov = 80;
            }
            else
            {
                headCam.camera.fov = 60;
            }
            // Only the viewport size changes, to a quarter of the screen width and 45% of its
            // height; the rect's x and y stay as they were.
            Rect rect = headCam.camera.rect;
            rect.width = 0.25f;
            rect.height = 0.45f;
            headCam.camera.rect = rect;
        }
    }
    /// <summary>
    /// Set by GetNPCPrefab from a player name's prefix and read by SetPlayer; prefixes other than
    /// 1, 2 and 4 leave the previous value in place.
    /// </summary>
    int playerCareerId;
    /// <summary>
    /// 加载对话时显示的3dUI
    /// </summary>
    /// <param name="npcName"></param>
    public void Set3dSpeakerIcon(string npcName)
    {
        if (isDebug) Debug.Log("当前说话的是："+npcName);
        // The same speaker with a live model needs no rebuild, so the current model and camera are
        // kept.
        if (npcName == this.lastNPCName && lastNPCGo != null) return;
        {
            //切换icon形象
            if (lastNPCGo != null)
            {
                GameObject.Destroy(lastNPCGo);
            }
            //关闭上一个npc的头部镜头（如果有的话）
            if (lastHeadCam != null && lastHeadCam.activeSelf)
            {
                // Deactivated rather than destroyed, because the camera may belong to a scene
                // object.
                lastHeadCam.SetActive(false);
            }
            // For player names this call also sets playerCareerId, which SetPlayer reads below.
            GameObject npcPrefab = GetNPCPrefab(npcName);
            if (npcPrefab == null)
            {
                Debug.LogError("找不到资源,npcName:" + npcName);
                // The old model has already been destroyed at this point, so no speaker is shown.
                return;
            }
            lastNPCGo = Instantiate(npcPrefab) as GameObject;
            // Same "NPC" test as in GetNPCPrefab, so the setup matches the folder the prefab was
            // loaded from.
            if (npcName.Contains("NPC"))
            {
                //对npc做处理
                SetNPC(lastNPCGo);
            }
            else {
                //对玩家做处理
                SetPlayer(lastNPCGo);
            }
            // The model is parented first and its local transform reset afterwards, so it sits
            // exactly at spawnPoint whatever transform the prefab carries.
            lastNPCGo.transform.parent = this.spawnPoint.transform;
            lastNPCGo.transform.localPosition = Vector3.zero;
            lastNPCGo.transform.localRotation = Quaternion.identity;
            lastNPCGo.transform.localScale = Vector3.one;
            //寻找头部镜头
            var headCam = lastNPCGo.transform.FindChild("HeadCamera").gameObject;
            if (headCam == null)
            {
                Debug.LogError("prefab name 为：" + lastNPCGo.name + " ，上没有找到HeadCamera");
            }
            // lastHeadCam is not set on this path; this camera is a child of lastNPCGo and is
            // removed when that model is destroyed.
            AdjustheadCam(headCam);
            // Unlike the GameObject overload, the viewport rect is left as the prefab defines it;
            // only the field of view follows the aspect ratio.
            if (headCam.camera != null)
            {
                if ((float)Screen.width / (float)Screen.height < 1.4f)
                {
                    headCam.camera.fov = 80;
                }
                else
                {
                    headCam.camera.fov = 60;
                }
            }
        }
    }
    static Dictionary<string, int> ju;
    /// <summary>
    /// Activates the camera object, adds a Camera_Adjuster_AccordingTransform on first use and
    /// reuses it afterwards, then calls SetDepth(4) on it.
    /// </summary>
    private void AdjustheadCam(GameObject camGo)
    {
        camGo.SetActive(true);
        var tool = camGo.GetComponent<Camera_Adjuster_AccordingTransform>();
        if (tool == null)
        {
            tool = camGo.AddComponent<Camera_Adjuster_AccordingTransform>();
        }
        tool.SetDepth(4);
    }
    /// <summary>
    /// Chooses an animator controller by playerCareerId: 1, 2 and 4 each load their own controller,
    /// and any other value logs an error and keeps the prefab's controller. The animator then gets
    /// state 0 and plays "stand02".
    /// </summary>
    private void SetPlayer(GameObject playerGO)
    {
        RuntimeAnimatorController ac = null;
        var animator = playerGO.GetComponentInChildren<Animator>();
        if (animator == null)
        {
            Debug.LogError("没有找到animtor");
        }
        if (playerCareerId == 1)
        {
            ac = Resources.Load("Prefabs/Actor/AnimatorController/City_CK_Controller") as RuntimeAnimatorController;
        }
        else if (playerCareerId == 2)
        {
            ac = Resources.Load("Prefabs/Actor/AnimatorController/City_XSS_Controller") as RuntimeAnimatorController;
        }
        else if (playerCareerId == 4)
        {
            ac = Resources.Load("Prefabs/Actor/AnimatorController/City_MX_Controller") as RuntimeAnimatorController;
        }
        if (ac != null)
        {
            animator.runtimeAnimatorController = ac;
        }
        else {
            Debug.LogError("animator controller is null");
        }
        animator.SetInteger("state", 0);
        animator.Play("stand02");
    }

    /// <summary>
    /// The Unity bool test skips both null and destroyed objects; the model is then marked as a
    /// talk head through its Z_Npc_Manager.
    /// </summary>
    void SetNPC(GameObject npc_go)
    {
        if (npc_go)
        {
            //npc表现作出相应变化（表现不在有表情动作等）..
            Z_Npc_Manager npcManager = npc_go.GetComponent<Z_Npc_Manager>();
            npcManager.isTalkHead = true;
        }
    }

    /// <summary>
    /// 如果对话者是玩家就显示主角.若是NPC就找NPC
    /// </summary>
    /// <param name="npcName"></param>
    GameObject GetNPCPrefab(string npcName)
    {
        // Matching is case-sensitive. "NPC_01" loads "Prefabs/Actor/NPC/NPC_01". A name such as
        // "2_abc" splits to the prefix "2" and loads "Prefabs/Actor/Players/Xingshushi" with
        // playerCareerId 2.
        if (npcName.Contains("NPC"))
        {
            //取NPC的立绘资源
            return Resources.Load("Prefabs/Actor/NPC/" + npcName) as GameObject;
        }
        else
        {
            //取主角的立绘资源
            string scareer_id = npcName.Split('_')[0];
            string res = string.Empty;
            switch (scareer_id)
            {
                case "1":
                    res = "Chikuang";
                    playerCareerId = 1;
                    break;
                case "2":
                    res = "Xingshushi";
                    playerCareerId = 2;
                    break;
                case "3":
                    res = "";
                    break;
                case "4":
                    res = "Moxia";
                    playerCareerId = 4;
                    break;
                // Unlisted prefixes keep res empty and leave playerCareerId unchanged.
                default:
                    break;
            }
            return Resources.Load("Prefabs/Actor/Players/" + res) as GameObject;
        }
    }
}
