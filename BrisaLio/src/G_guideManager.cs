/*
 * Places edge-of-screen arrows that point toward portals, enemies or other players beyond the left
 * or right side of the view. The static create methods instantiate the guide prefab under the
 * guide root, caching screen metrics on first use. They configure one instance per target or, for
 * enemies and portals, one fixed guide at each screen edge. Every tenth frame, Update hides the
 * arrow while the scene is loading or a trailer has control, and otherwise picks the player
 * handler or the enemy-and-portal handler by type. Those handlers convert targets to screen space,
 * compare them against the edge plus a margin, and swap the visible body through changeActive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class G_guideManager : MonoBehaviour
{
    private const string guidePanelPath = "Prefabs/UI/Guide/guidePanel";
    /// <summary>
    /// Margin in UI units; discernScreen holds the same margin in screen pixels.
    /// </summary>
    private const float discernDistance = 50;

    /// <summary>
    /// Shared by all guides and computed once, while screenHalfWidth is still zero.
    /// </summary>
    private static float screenHalfHight;
    private static float screenHalfWidth;
    private static float discernScreen;

    public enum GuideType
    {
        enemyNormal,
        enemyBoss,
        portal,
        player
    };

    public GameObject enemyNormalBody;
    public GameObject enemyBossBody;
    public GameObject portalBody;
    public GameObject playerBody;
    public UILabel playerName;
    public UISprite playerGuideIcon;
    private List<G_ConveyManager> portalList = new List<G_ConveyManager>();
    private Transform checkTargetObj;

    private GuideType type;
    private int direction; //0红 1蓝
    private GameObject currentBody;
    private bool isLeftGuide;


    public static GameObject createBase(Transform targetObj, GuideType type, int direction, string showTxt)
    {
        // Half height is the UI camera's orthographic size and half width follows the aspect
        // ratio; the margin is then scaled to pixels, so size 320 on 1280x720 gives a half width
        // of about 568.9 and discernScreen = 50 * 1280 / 2 / 568.9, about 56.3 pixels.
        if (screenHalfWidth == 0.0f)
        {
            screenHalfHight = G_PanelRoot.instance.uiCamera.orthographicSize;
            screenHalfWidth = screenHalfHight * Screen.width / Screen.height;
            discernScreen = discernDistance * Screen.width / 2 / screenHalfWidth; ;
        }

        GameObject go = Instantiate(Resources.Load(guidePanelPath)) as GameObject;
        go.transform.parent = G_PanelRoot.instance.guideRoot;
        go.transform.localPosition = new Vector3(0, 0, 200);
        G_guideManager gm = go.GetComponent<G_guideManager>();
        gm.checkTargetObj = targetObj;
        gm.type = type;
        gm.direction = direction;
        gm.playerName.text = showTxt;

        gm.changeActive(false);
        // init picks the body and, for players, the side colour; visibility is left to Update.
        gm.init();
        return go;
    }


    public static void createPortalGuide(Transform targetObj)
    {
        createBase(targetObj, GuideType.portal, 1, string.Empty);
    }
    

    public static void createEnemyGuide(Z_Collider_Manager cm)
    {
        // Spirit types starting with 103, 104 or 105 count as bosses, the same rule
        // enemyAndPortalHandler uses.
        string spiritType = (cm.obj as Z_Enemy_MonoManager).enemy_manager.info_data.getSpirit_type();
        if (spiritType.StartsWith("103") || spiritType.StartsWith("104") || spiritType.StartsWith("105"))
        {
            GameObject go = createBase(cm.transform, GuideType.enemyBoss, 1, string.Empty);
        }
        else
        {
            GameObject go = createBase(cm.transform, GuideType.enemyNormal, 1, string.Empty);
        }
    }

    public static void createPlayerGuide(Transform targetObj, string playerName, int direction)
    {
        createBase(targetObj, GuideType.player, direction, playerName);
    }

    /// <summary>
    /// Creates a guide pinned to each screen edge; their type is never set, so it stays at the
    /// default enemyNormal and Update sends them to enemyAndPortalHandler, which also chooses their
    /// initially unset currentBody.
    /// </summary>
    public static void createGuideForEnemyAndPortal()
    {
        if (screenHalfWidth == 0.0f)
        {
            screenHalfHight = G_PanelRoot.instance.uiCamera.orthographicSize;
            screenHalfWidth = screenHalfHight * Screen.width / Screen.height;
            discernScreen = discernDistance * Screen.width / 2 / screenHalfWidth;
        }

        UnityEngine.GameObject fab = Resources.Load(guidePanelPath) as UnityEngine.GameObject;

        UnityEngine.GameObject leftGo = Instantiate(fab) as UnityEngine.GameObject;
        leftGo.transform.parent = G_PanelRoot.instance.guideRoot;
        leftGo.transform.localPosition = new Vector3(-screenHalfWidth, 0, 200);
        G_guideManager leftGm = leftGo.GetComponent<G_guideManager>();
        leftGm.setIsLeftGuide(true);

        UnityEngine.GameObject rightGo = Instantiate(fab) as UnityEngine.GameObject;
        rightGo.transform.parent = G_PanelRoot.instance.guideRoot;
        rightGo.transform.localPosition = new Vector3(screenHalfWidth, 0, 200);
        G_guideManager rightGm = rightGo.GetComponent<G_guideManager>();
        rightGm.setIsLeftGuide(false);
    }

    void Update()
    {
        // Visibility is re-evaluated only on every tenth frame.
        if (Time.frameCount % 10 != 0)
            return;

        if (!G_GameDataCentre.isCompleteEnterScene || G_GameDataCentre.Trailer_Data.IsControlingTrailer)
        {
            changeActive(false);
            return;
        }

        if (type == GuideType.player)
        {
            playerGuideHandler();
        }
        else
        {
            enemyAndPortalHandler();
        }
    }

    private void enemyAndPortalHandler()
    {
        bool showPortal = false;
        bool showBoss = false;
        bool showNormal = false;

        float minX = 0;
        float maxX = Screen.width;

        // Portals are added to the local list whenever the counts differ but never removed;
        // entries that become null are skipped in the loop below.
        if (portalList.Count != G_GameDataCentre.portalList.Count)
        {
            for (int i = 0; i < G_GameDataCentre.portalList.Count; i++)
            {
                GameObject tempObj = G_GameDataCentre.portalList[i];
                G_ConveyManager convey = tempObj.GetComponent<G_ConveyManager>();
                if (!portalList.Contains(convey))
                {
                    portalList.Add(convey);
                }
            }
        }

        int portalCount = portalList.Count;
        for (int i = 0; i < portalCount; i++)
        {
            G_ConveyManager convey = portalList[i];
            if (null != convey && convey.isShow && convey.gameObject.activeSelf)
            {
                Vector3 targetPosForScreen = Camera.main.WorldToScreenPoint(convey.transform.position);
                if (isLeftGuide)
                {
                    // A target counts as off-screen only when it lies at least discernScreen
                    // pixels beyond the edge on this guide's side.
                    showPortal = (targetPosForScreen.x <= minX - discernScreen);
                }
                else
                {
                    showPortal = (targetPosForScreen.x >= maxX + discernScreen);
                }
            }
            // The first portal found beyond the edge ends the search, so one such portal is enough
            // to show the portal arrow.
            if (showPortal)
            {
                break;
            }
        }

        // Enemies are checked only when no portal arrow is due and the level is not a teaching
        // level.
        if (!showPortal && !(G_GameDataCentre.IsTeachLevel()))
        {
            ArrayList enemyList = RENLETEC_WorldManager.getInstance().GetEnemyList();
            int enemyCount = enemyList.Count;
            for (int i = 0; i < enemyCount; i++)
            {
                RENLETEC_ActorControl enemy = (RENLETEC_ActorControl)enemyList[i];
                if (enemy.myTransform == null || enemy.isDead())
                    continue;

                Vector3 targetPosForScreen = Camera.main.WorldToScreenPoint(enemy.myTransform.position);
                string spritetype = enemy.enemy_InfoData.getSpirit_type();
                // Only spirit types starting with 1 take part; the scan stops at the first boss
                // found beyond the edge, while normal enemies accumulate with OR.
                if (spritetype.StartsWith("1"))
                {
                    if (spritetype.StartsWith("103") || spritetype.StartsWith("104") || spritetype.StartsWith("105"))
                    {
                        if (isLeftGuide)
                        {
                            showBoss = (targetPosForScreen.x <= minX - discernScreen);
                        }
                        else
                        {
                            showBoss = (targetPosForScreen.x >= maxX + discernScreen);
                        }
                    }
                    else
                    {
                        if (isLeftGuide)
                        {
                            showNormal = (showNormal || (targetPosForScreen.x <= minX - discernScreen));
                        }
                        else
                        {
                            showNormal = (showNormal || (targetPosForScreen.x >= maxX + discernScreen));
                        }
                    }
                }
                if (showBoss)
                {
                    break;
                }
            }
        }

        // Priority is portal, then boss, then normal enemy; the old body is hidden before
        // switching so the previous body does not stay visible.
        if (showPortal)
        {
            if (currentBody != portalBody)
            {
                changeActive(false);
                currentBody = portalBody;
            }
            changeActive(true);
        }
        else if (showBoss)
        {
            if (currentBody != enemyBossBody)
            {
                changeActive(false);
                currentBody = enemyBossBody;
            }
            changeActive(true);
        }
        else if (showNormal)
        {
            if (currentBody != enemyNormalBody)
            {
                changeActive(false);
                currentBody = enemyNormalBody;
            }
            changeActive(true);
        }
        else
        {
            changeActive(false);
        }

        // The left guide keeps a negative x scale and the right one a positive scale, mirroring
        // the arrow toward its edge.
        Vector3 scale = transform.localScale;
        if (isLeftGuide)
        {
            if (scale.x > 0)
                transform.localScale = new Vector3(-1 * scale.x, scale.y, scale.z);
        }
        else
        {
            if (scale.x < 0)
                transform.localScale = new Vector3(-1 * scale.x, scale.y, scale.z);
        }
    }

    private void playerGuideHandler()
    {
        // A destroyed target destroys this guide too.
        if (null == checkTargetObj)
        {
            changeActive(false);
            Destroy(gameObject);
            return;
        }
        if (checkTargetObj.gameObject.activeInHierarchy && null != G_GameDataCentre.mainPlayer)
        {
            Vector3 targetPosForScreen = Camera.main.WorldToScreenPoint(checkTargetObj.transform.position);
            Vector3 scale = transform.localScale;
            Vector3 nameScale = playerName.transform.localScale;

            float minX = 0;
            float maxX = Screen.width;

            // The arrow is pinned to the matching edge at the target's height: the edge point at
            // the target's screen y is converted through the UI camera, then raised by
            // discernDistance.
            if (targetPosForScreen.x <= minX - discernScreen)
            {
                changeActive(true);

                // The name label's x scale is negated together with the arrow's each time the side
                // changes.
                if (scale.x > 0)
                {
                    transform.localScale = new Vector3(-1 * scale.x, scale.y, scale.z);
                    playerName.transform.localScale = new Vector3(-1 * nameScale.x, nameScale.y, nameScale.z);
                }

                Vector3 tempPoint = G_PanelRoot.instance.uiCamera.ScreenToWorldPoint(new Vector3(minX, targetPosForScreen.y, targetPosForScreen.z));
                transform.localPosition = new Vector3(-screenHalfWidth, tempPoint.y + discernDistance, transform.localPosition.z);
            }
            else if (targetPosForScreen.x >= maxX + discernScreen)
            {
                changeActive(true);

                if (scale.x < 0)
                {
                    transform.localScale = new Vector3(-1 * scale.x, scale.y, scale.z);
                    playerName.transform.localScale = new Vector3(-1 * nameScale.x, nameScale.y, nameScale.z);
                }

                Vector3 tempPoint = G_PanelRoot.instance.uiCamera.ScreenToWorldPoint(new Vector3(maxX, targetPosForScreen.y, targetPosForScreen.z));
                transform.localPosition = new Vector3(screenHalfWidth, tempPoint.y + discernDistance, transform.localPosition.z);
            }
            else
            {
                changeActive(false);
            }
        }
        else
        {
            changeActive(false);
        }
    }

    private static string playerSpriteRed = "icon_guide_player_red";
    private static string playerSpriteBlue = "icon_guide_player_red";

    /// <summary>
    /// enemyNormalBody is the fallback for any type the switch does not list.
    /// </summary>
    public void init()
    {
        currentBody = enemyNormalBody;
        switch (type)
        {
            case GuideType.enemyNormal:
                currentBody = enemyNormalBody;
                break;
            case GuideType.enemyBoss:
                currentBody = enemyBossBody;
                break;
            case GuideType.portal:
                currentBody = portalBody;
                break;
            case GuideType.player:
                currentBody = playerBody;
                // Direction 1 gets a blue-tinted name and playerSpriteBlue; any other value gets
                // red text and playerSpriteRed.
                if (direction == 1)
                {
                    playerName.color = new Color32(0, 160, 255, 255);
                    playerGuideIcon.spriteName = playerSpriteBlue;
                }
                else
                {
                    playerName.color = Color.red;
                    playerGuideIcon.spriteName = playerSpriteRed;
                }
                break;
            default:

                break;
        }

        playerName.pivot = UIWidget.Pivot.Center;
    }

    public void setIsLeftGuide(bool value)
    {
        isLeftGuide = value;
    }

    /// <summary>
    /// 控制探索者指示的显示与隐藏
    /// </summary>
    /// <param name="isActive"></param>
    public void changeActive(bool isActive)
    {
        // SetActive is called only when the state actually changes; with no body chosen yet, the
        // call does nothing.
        if (null != currentBody)
        {
            if (isActive)
            {
                if (!currentBody.activeInHierarchy)
                {
                    currentBody.SetActive(true);
                }
            }
            else
            {
                if (currentBody.activeInHierarchy)
                {
                    currentBody.SetActive(false);
                }
            }
        }

    }
}
