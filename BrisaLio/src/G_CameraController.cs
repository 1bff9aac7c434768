using UnityEngine;
using System;

/// <summary>
/// The fight camera: follows the camera player (G_GameDataCentre.cameraPlayer) inside the level's
/// borders at the level's start offset and angle, and plays the camera effects the fight asks for:
/// shaking (the same 8 patterns as the player panel), zoom bursts, slow motion, fixed positions and
/// dynamic borders around an actor.
/// </summary>
public class G_CameraController : MonoBehaviour
{
    public static G_CameraController instance;
    public static Camera mainCamera;

    /// <summary>
    /// How setPosition places the camera: Trace keeps following the camera player, Free leaves it
    /// where it is put.
    /// </summary>
    public enum cameraType
    {
        Trace = 0,
        Free = 1,
    }

    public Vector3 cameraCentre;                //相机看的中心（角色位置）
    private Vector3 camera_offset = new Vector3(0, 10.84f, -20f);   //相机相对看的中心的偏移
    private float camera_angle = 30f;
    private float borderMinX = -100000f;
    private float borderMaxX = 100000f;
    private float borderMinZ = -100000f;
    private float borderMaxZ = 100000f;
    private bool isTrace = true;
    private bool isPause;
    private float moveSpeedX = 0f;              //0 表示立即跟上
    private float moveSpeedZ = 0f;
    private bool isFixedTransform;
    private Vector3 saved_position;
    private Quaternion saved_rotation;

    private bool isDynamicBorder;
    private bool isDynamicBorderReady = true;
    private bool dynamicRegulate;
    private float dynamicLeft;
    private float dynamicRight;
    private RENLETEC_ActorControl dynamicActor;

    private float normal_size;
    private float blow_scale;
    private float blow_in_time;
    private float blow_hold_time;
    private float blow_out_time;
    private float blow_time = -1;

    private DateTime slow_end;
    private bool isSlowMotion;
    private float slow_back_scale = 1f;

    private int virbationCameraCountIndex;
    private float[,,] virbationCamera;
    private int virbationCameraType;
    private bool isVirbationCamera;
    private int virbation_loop_time = 1;
    private Vector3 shake_offset;

    void Awake()
    {
        instance = this;
        mainCamera = GetComponent<Camera>();
        if (mainCamera == null)
        {
            mainCamera = GetComponentInChildren<Camera>();
        }
        if (mainCamera != null)
        {
            normal_size = mainCamera.orthographicSize;
        }
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// Puts the camera on the player at once at the start of a level.
    /// </summary>
    public void initCamera(Vector3 pos, int levelID)
    {
        isTrace = true;
        isPause = false;
        isFixedTransform = false;
        isDynamicBorder = false;
        isDynamicBorderReady = true;
        cameraCentre = ClampCentre(pos);
        ApplyPosition();
    }

    public void setBordersInfo(float minX, float minZ, float maxX, float maxZ, Vector3 initialPos, float angle, Vector3 changeDirection)
    {
        borderMinX = minX;
        borderMinZ = minZ;
        borderMaxX = maxX;
        borderMaxZ = maxZ;
        camera_angle = angle;
        camera_offset = initialPos + changeDirection;
        transform.localEulerAngles = new Vector3(camera_angle, 0, 0);
        cameraCentre = ClampCentre(cameraCentre);
        ApplyPosition();
    }

    public void resetBordersInfo(float minX, float maxX)
    {
        borderMinX = minX;
        borderMaxX = maxX;
    }

    Vector3 ClampCentre(Vector3 pos)
    {
        float minX = borderMinX;
        float maxX = borderMaxX;
        if (isDynamicBorder && dynamicActor != null && dynamicActor.myTransform != null)
        {
            float actor_x = dynamicActor.myTransform.localPosition.x;
            minX = Mathf.Max(minX, actor_x - dynamicLeft);
            maxX = Mathf.Min(maxX, actor_x + dynamicRight);
        }
        if (minX > maxX)
        {
            minX = maxX;
        }
        return new Vector3(Mathf.Clamp(pos.x, minX, maxX), pos.y, Mathf.Clamp(pos.z, borderMinZ, borderMaxZ));
    }

    void ApplyPosition()
    {
        if (isFixedTransform)
        {
            return;
        }
        transform.localPosition = cameraCentre + camera_offset + shake_offset;
    }

    public Vector3 getCurrentPosition()
    {
        return transform.localPosition;
    }

    /// <summary>
    /// Puts the camera on pos. Type Free stops following the camera player; any other type keeps
    /// following it from there.
    /// </summary>
    public void setPosition(Vector3 pos, cameraType type, int subState, int profession)
    {
        setPosition(pos, (int)type, subState, profession);
    }

    public void setPosition(Vector3 pos, int type, int subState, int profession)
    {
        if (type == (int)cameraType.Free)
        {
            isTrace = false;
            isFixedTransform = false;
            transform.localPosition = pos;
            return;
        }
        cameraCentre = ClampCentre(pos);
        ApplyPosition();
    }

    public void tracePlalyer()
    {
        isTrace = true;
    }

    public void unTrace()
    {
        isTrace = false;
    }

    /// <summary>
    /// Follow speed per second on x and z; 0 follows at once.
    /// </summary>
    public void setCameraSpeed(float speedX, float speedZ)
    {
        moveSpeedX = speedX;
        moveSpeedZ = speedZ;
    }

    public void pauseCamera()
    {
        isPause = true;
    }

    public void resumeCamera()
    {
        isPause = false;
    }

    /// <summary>
    /// Moves the camera to playerPos + pos with the given rotation until reset.
    /// </summary>
    public void setCameraPositionAndRotation(Vector3 playerPos, Vector3 rot, Vector3 pos)
    {
        if (!isFixedTransform)
        {
            saved_position = transform.localPosition;
            saved_rotation = transform.localRotation;
        }
        isFixedTransform = true;
        transform.localPosition = playerPos + pos;
        transform.localEulerAngles = rot;
    }

    public void resetCameraPositionAndRotation()
    {
        if (isFixedTransform)
        {
            transform.localPosition = saved_position;
            transform.localRotation = saved_rotation;
        }
        isFixedTransform = false;
        transform.localEulerAngles = new Vector3(camera_angle, 0, 0);
    }

    /// <summary>
    /// The camera keeps within left and right of the actor. With regulate it glides there;
    /// GetOpenDynamicBorder is false until it is inside.
    /// </summary>
    public void OpenDynamicBorder(float left, float right, RENLETEC_ActorControl actor, bool regulate = false)
    {
        dynamicLeft = left;
        dynamicRight = right;
        dynamicActor = actor;
        dynamicRegulate = regulate;
        isDynamicBorder = true;
        isDynamicBorderReady = !regulate;
        if (!regulate)
        {
            cameraCentre = ClampCentre(cameraCentre);
            ApplyPosition();
        }
    }

    public bool GetOpenDynamicBorder()
    {
        return isDynamicBorderReady;
    }

    /// <summary>
    /// Zoom burst: the view shrinks by scale over in_time, holds, then comes back over out_time.
    /// </summary>
    public void blowUpCamera(float scale, float in_time, float hold_time, float out_time)
    {
        if (mainCamera == null)
        {
            return;
        }
        if (blow_time < 0)
        {
            normal_size = mainCamera.orthographicSize;
        }
        blow_scale = scale;
        blow_in_time = in_time;
        blow_hold_time = hold_time;
        blow_out_time = out_time;
        blow_time = 0;
    }

    void UpdateBlowUp()
    {
        if (blow_time < 0 || mainCamera == null)
        {
            return;
        }
        blow_time += Time.deltaTime;
        float rate;
        if (blow_time < blow_in_time)
        {
            rate = blow_time / blow_in_time;
        }
        else if (blow_time < blow_in_time + blow_hold_time)
        {
            rate = 1;
        }
        else if (blow_time < blow_in_time + blow_hold_time + blow_out_time)
        {
            rate = 1 - (blow_time - blow_in_time - blow_hold_time) / blow_out_time;
        }
        else
        {
            rate = 0;
            blow_time = -1;
        }
        mainCamera.orthographicSize = normal_size * (1 - blow_scale * rate);
    }

    /// <summary>
    /// Slows the game to scale for time real seconds, then sets back_scale.
    /// </summary>
    public void startSlowMotion(float time, float scale, float back_scale)
    {
        slow_back_scale = back_scale <= 0 ? 1f : back_scale;
        if (time <= 0)
        {
            resetTimeScale();
            return;
        }
        Time.timeScale = scale;
        slow_end = DateTime.UtcNow.AddSeconds(time);
        isSlowMotion = true;
    }

    public void resetTimeScale()
    {
        isSlowMotion = false;
        Time.timeScale = 1f;
    }

    void UpdateSlowMotion()
    {
        if (isSlowMotion && DateTime.UtcNow >= slow_end)
        {
            isSlowMotion = false;
            Time.timeScale = slow_back_scale;
        }
    }

    public void StartVirbationCamera(int type, int loop_time = 1)
    {
        if (virbationCamera == null)
        {
            InitVirbationCamera();
        }
        virbation_loop_time = loop_time;
        virbationCameraCountIndex = 0;
        isVirbationCamera = true;
        if (type <= 0 || type > virbationCamera.GetLength(0))
        {
            virbationCameraType = UnityEngine.Random.Range(0, virbationCamera.GetLength(0));
        }
        else
        {
            virbationCameraType = type - 1;
        }
    }

    public void EndVirbationCamera()
    {
        isVirbationCamera = false;
        shake_offset = Vector3.zero;
    }

    void VibrationCamera()
    {
        if (!isVirbationCamera)
        {
            return;
        }
        shake_offset = new Vector3(virbationCamera[virbationCameraType, 0, virbationCameraCountIndex],
            virbationCamera[virbationCameraType, 1, virbationCameraCountIndex], 0);
        virbationCameraCountIndex++;
        if (virbationCameraCountIndex > virbationCamera.GetLength(2) - 1)
        {
            virbation_loop_time--;
            if (virbation_loop_time <= 0)
            {
                EndVirbationCamera();
            }
            virbationCameraCountIndex = 0;
        }
    }

    /// <summary>
    /// One follow step; called by the camera player's controller every frame.
    /// </summary>
    public void Update1()
    {
        if (!isTrace || isPause || G_GameDataCentre.cameraPlayer == null)
        {
            ApplyPosition();
            return;
        }
        Vector3 target = ClampCentre(G_GameDataCentre.cameraPlayer.transform.localPosition);
        Vector3 centre = cameraCentre;
        centre.x = Follow(centre.x, target.x, moveSpeedX);
        centre.z = Follow(centre.z, target.z, moveSpeedZ);
        centre.y = target.y;
        cameraCentre = centre;
        if (isDynamicBorder && dynamicRegulate && !isDynamicBorderReady)
        {
            Vector3 inside = ClampCentre(cameraCentre);
            cameraCentre.x = Follow(cameraCentre.x, inside.x, 10f);
            isDynamicBorderReady = Mathf.Abs(cameraCentre.x - inside.x) < 0.01f;
        }
        ApplyPosition();
    }

    static float Follow(float from, float to, float speed)
    {
        if (speed <= 0)
        {
            return to;
        }
        float step = speed * Time.deltaTime;
        if (Mathf.Abs(to - from) <= step)
        {
            return to;
        }
        return from + (to > from ? step : -step);
    }

    void LateUpdate()
    {
        UpdateSlowMotion();
        UpdateBlowUp();
        VibrationCamera();
    }

    public void InitVirbationCamera()
    {
        float num = 6f;
        virbationCamera = new float[8, 2, 20]
        {
        	{
        		{
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f
        		},
        		{
        			0.3f,
        			-0.3f,
        			-0.3f,
        			0.3f,
        			0.2f,
        			-0.2f,
        			-0.2f,
        			0.2f,
        			0.2f,
        			-0.2f,
        			-0.2f,
        			0.2f,
        			0.1f,
        			-0.1f,
        			-0.1f,
        			0.1f,
        			0.1f,
        			-0.1f,
        			-0.1f,
        			0.1f
        		}
        	},
        	{
        		{
        			0.5f,
        			-0.5f,
        			-0.5f,
        			0.5f,
        			0.4f,
        			-0.4f,
        			-0.4f,
        			0.4f,
        			0.3f,
        			-0.3f,
        			-0.3f,
        			0.3f,
        			0.2f,
        			-0.2f,
        			-0.2f,
        			0.2f,
        			0.1f,
        			-0.1f,
        			-0.1f,
        			0.1f
        		},
        		{
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f
        		}
        	},
        	{
        		{
        			0.4f,
        			-0.8f,
        			0.8f,
        			-0.8f,
        			0.8f,
        			-0.8f,
        			0.8f,
        			-0.8f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f
        		},
        		{
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f
        		}
        	},
        	{
        		{
        			1f,
        			-1f,
        			-1f,
        			1f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f
        		},
        		{
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f
        		}
        	},
        	{
        		{
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f
        		},
        		{
        			1f,
        			-1f,
        			-1f,
        			1f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f
        		}
        	},
        	{
        		{
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f
        		},
        		{
        			0.4f,
        			-0.4f,
        			-0.4f,
        			0.4f,
        			0.4f,
        			-0.4f,
        			-0.4f,
        			0.4f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f
        		}
        	},
        	{
        		{
        			0.5f,
        			-0.5f,
        			-0.5f,
        			0.5f,
        			0.4f,
        			-0.4f,
        			-0.4f,
        			0.4f,
        			0.3f,
        			-0.3f,
        			-0.3f,
        			0.3f,
        			0.2f,
        			-0.2f,
        			-0.2f,
        			0.2f,
        			0.1f,
        			-0.1f,
        			-0.1f,
        			0.1f
        		},
        		{
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f
        		}
        	},
        	{
        		{
        			0.1f,
        			-0.1f,
        			-0.1f,
        			0.1f,
        			0.1f,
        			-0.1f,
        			-0.1f,
        			0.1f,
        			0.1f,
        			-0.1f,
        			-0.1f,
        			0.1f,
        			0.1f,
        			-0.1f,
        			-0.1f,
        			0.1f,
        			0.1f,
        			-0.1f,
        			-0.1f,
        			0.1f
        		},
        		{
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f,
        			0f
        		}
        	}
        };
    }
}
