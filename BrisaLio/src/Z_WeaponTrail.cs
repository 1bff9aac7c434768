using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The blade light (刀光) behind a weapon: Itterate samples a point of the blade with its time
/// (Z_TronTrailSection), UpdateTrail drops the samples older than time seconds and rebuilds the
/// strip mesh between each sample and the point height above it, fading out along its age.
/// StartTrail sets how long samples live, reached over fadeInTime seconds.
/// </summary>
[RequireComponent(typeof(MeshFilter))]
public class Z_WeaponTrail : MonoBehaviour
{
    public float height = 2f;               //刀光宽度（沿刀身）
    public float time = 0f;                 //采样保留的时间
    public Color startColor = Color.white;
    public Color endColor = new Color(1, 1, 1, 0);

    private List<Z_TronTrailSection> sections = new List<Z_TronTrailSection>();
    private Mesh mesh;
    private float timeTransitionSpeed;
    private float desiredTime;

    void Awake()
    {
        MeshFilter filter = GetComponent<MeshFilter>();
        mesh = filter.mesh;
    }

    public void StartTrail(float timeToTweenTo, float fadeInTime)
    {
        desiredTime = timeToTweenTo;
        if (time != desiredTime)
        {
            timeTransitionSpeed = fadeInTime > 0 ? Mathf.Abs(desiredTime - time) / fadeInTime : 0;
            if (timeTransitionSpeed <= 0)
            {
                time = desiredTime;
            }
        }
    }

    /// <summary>
    /// Adds a blade sample taken at itterateTime; the blade points along this object's up.
    /// </summary>
    public void Itterate(float itterateTime, Vector3 point)
    {
        Z_TronTrailSection section = new Z_TronTrailSection(point, itterateTime);
        section.upDir = transform.TransformDirection(Vector3.up);
        sections.Insert(0, section);
    }

    public void UpdateTrail(float currentTime, float deltaTime)
    {
        if (mesh == null)
        {
            return;
        }
        if (time != desiredTime && timeTransitionSpeed > 0)
        {
            time = Mathf.MoveTowards(time, desiredTime, timeTransitionSpeed * deltaTime);
        }
        while (sections.Count > 0 && currentTime > sections[sections.Count - 1].time + time)
        {
            sections.RemoveAt(sections.Count - 1);
        }
        mesh.Clear();
        if (sections.Count < 2)
        {
            return;
        }
        Vector3[] vertices = new Vector3[sections.Count * 2];
        Color[] colors = new Color[sections.Count * 2];
        Vector2[] uv = new Vector2[sections.Count * 2];
        for (int i = 0; i < sections.Count; i++)
        {
            Z_TronTrailSection section = sections[i];
            float u = time > 0 ? Mathf.Clamp01((currentTime - section.time) / time) : 1f;
            Vector3 point = transform.InverseTransformPoint(section.point);
            Vector3 top = transform.InverseTransformPoint(section.point + section.upDir * height);
            vertices[i * 2] = point;
            vertices[i * 2 + 1] = top;
            Color color = Color.Lerp(startColor, endColor, u);
            colors[i * 2] = color;
            colors[i * 2 + 1] = color;
            uv[i * 2] = new Vector2(u, 0);
            uv[i * 2 + 1] = new Vector2(u, 1);
        }
        int[] triangles = new int[(sections.Count - 1) * 6];
        for (int i = 0; i < sections.Count - 1; i++)
        {
            triangles[i * 6] = i * 2;
            triangles[i * 6 + 1] = i * 2 + 1;
            triangles[i * 6 + 2] = i * 2 + 2;
            triangles[i * 6 + 3] = i * 2 + 2;
            triangles[i * 6 + 4] = i * 2 + 1;
            triangles[i * 6 + 5] = i * 2 + 3;
        }
        mesh.vertices = vertices;
        mesh.colors = colors;
        mesh.uv = uv;
        mesh.triangles = triangles;
    }

    public void ClearTrail()
    {
        sections.Clear();
        if (mesh != null)
        {
            mesh.Clear();
        }
    }
}
