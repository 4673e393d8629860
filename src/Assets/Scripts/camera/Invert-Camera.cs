/*
 * Renders the attached camera upside down, and reverses backface culling only between its
 * pre-render and post-render callbacks.
 */
using System; using Boo.Lang; using UnityEngine; using UnityScript.Lang; 

[System.Serializable]
[RequireComponent(typeof(Camera))]
public class InvertCameraScript : MonoBehaviour
{
    public virtual void OnPreCull()
    {
        this.camera.ResetWorldToCameraMatrix();
        this.camera.ResetProjectionMatrix();
        // Resetting both matrices first keeps the Y flip from compounding every frame, and because
        // negating Y mirrors triangle winding, the culling must be swapped.
        this.camera.projectionMatrix *= Matrix4x4.Scale(new Vector3(1f, -1f, 1f));
    }

    public virtual void OnPreRender()
    {
        GL.SetRevertBackfacing(true);
    }

    public virtual void OnPostRender()
    {
        GL.SetRevertBackfacing(false);
    }

    public virtual void Main()
    {
    }
}
