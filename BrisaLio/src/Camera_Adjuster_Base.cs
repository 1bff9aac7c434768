/*
 * Shared base for the camera fitters. It resolves the camera to change, falling back to one on the
 * same object, and offers setters for its rect, orthographic size, depth and culling mask that
 * subclasses call from their own Adjust.
 */
using UnityEngine;

public abstract class Camera_Adjuster_Base : MonoBehaviour
{
    public bool isStartOnStart = false;
    public Camera beAdjustedCam;

    public Camera adjCam
    {
        get
        {
            if (beAdjustedCam == null)
            {
                beAdjustedCam = GetComponent<Camera>();
            }
            return beAdjustedCam;
        }
        set
        {
            beAdjustedCam = value;
        }
    }
    void OnEnable()
    {
        if (!isStartOnStart)
        {
            return;
        }
        // Adjust is invoked by its string name 0.05 seconds after each enable, so renaming the
        // method would stop this call from finding it.
        Invoke("Adjust", 0.05f);
    }
    protected void AdjustRect(Rect camRect)
    {
        this.adjCam.rect = camRect;
    }
    protected void AdjustSize(float camHalfHeight)
    {
        this.adjCam.orthographicSize = camHalfHeight;
    }
    public void SetDepth(int depth)
    {
        adjCam.depth = depth;
    }
    public void SetCullingLayer(int layer)
    {
        adjCam.cullingMask = layer;
    }

    public abstract void Adjust();


}
