/*
 * Copies a vector's components into plain fields and rebuilds a Vector3 or Vector2 from them;
 * built from a Vector2, z stays 0.
 */
using UnityEngine;
public class G_VectorHandler
{
    float x;
    float y;
    float z;

    public G_VectorHandler(Vector3 v3)
    {
        x = v3.x;
        y = v3.y;
        z = v3.z;
    }

    public G_VectorHandler(Vector2 v2)
    {
        x = v2.x;
        y = v2.y;
    }

    public Vector3 toVector3()
    {
        return new Vector3(x, y, z);
    }
    public Vector2 toVector2()
    {
        return new Vector2(x, y);
    }
}
